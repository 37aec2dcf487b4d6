/*
 * Plays the Street scene through Play's commands and checks the cat's walk and facing and the wall
 * and empty clicks that stop it. It also checks the hover glow of the arrows and door, the
 * camera's limits, the fishmonger, and the crossing between the Market and Street zones. Each test
 * begins with Play.Scene, which loads Street before its commands, with the cat at x 0.
 */
using UnityEngine;
using UnityEngine.U2D.Animation;
using Xunit;

public class StreetTests
{
    private static InputHandlerStreet Handler => Play.Get<InputHandlerStreet>("Input Handler");

    [Fact]
    public void ClickOnTheGroundWalksTheCatThereFacingItsWay()
    {
        Play.Scene("Street", "click 6 2", "wait 2");
        // From x 0 the walk right to 6 gives x scale -1.33 and the walk back left to 3 gives 1.33,
        // so the sign follows the last direction walked.
        Assert.Equal(6, Play.Position("Player").x);
        Assert.Equal(-1.33f, Play.Find("Player").transform.localScale.x);
        Play.Commands("click 3 2", "wait 1");
        Assert.Equal(3, Play.Position("Player").x);
        Assert.Equal(1.33f, Play.Find("Player").transform.localScale.x);
    }

    [Fact]
    public void WallStopsTheCatAndPushesItBackTheWayItCame()
    {
        Play.Scene("Street", "click 11.8 2", "wait 3");
        // The cat halts short of the wall, between 9.7 and 10, with moving false and clickPosition
        // set to where it stopped. The far wall mirrors this.
        Assert.InRange(Play.Position("Player").x, 9.7f, 10);
        Assert.False(Handler.moving);
        Assert.Equal(Play.Position("Player").x, Handler.clickPosition.x);
        Play.Commands("click -11.8 2", "wait 5");
        Assert.InRange(Play.Position("Player").x, -10, -9.7f);
    }

    [Fact]
    public void ClickOnNothingDoesNotMoveTheCat()
    {
        Play.Scene("Street", "click 5 10", "wait 1");
        Assert.Equal(0, Play.Position("Player").x);
        Assert.False(Handler.moving);
    }

    [Fact]
    public void ArrowsGlowOnHoverAndSwitchMarketAndStreet()
    {
        Play.Scene("Street", "hover 9 2");
        Assert.Equal("On", Play.Get<SpriteResolver>("Arrow To Street").GetLabel());
        Play.Commands("hover 5 2");
        Assert.Equal("Off", Play.Get<SpriteResolver>("Arrow To Street").GetLabel());
        Play.Commands("click 9 2", "wait 2");
        AssertSide(2, "Street", "Market", 0, "Street Corner");
        Play.Commands("click -5 2", "wait 1");
        AssertSide(1, "Market", "Street", 7.22f, "Market Corner");
    }

    // The cat has crossed to the shown zone: its floor, the other zone hidden, the camera and corner.
    private static void AssertSide(int floor, string shown, string hidden, float cameraX, string corner)
    {
        Assert.Equal(floor, Handler.currentFloor);
        Assert.True(Play.Find(shown).activeSelf);
        Assert.False(Play.Find(hidden).activeSelf);
        Assert.Equal(cameraX, Play.Position("Main Camera").x);
        Assert.Equal(Play.Position(corner), Play.Position("Player"));
    }

    [Fact]
    public void CameraFollowsTheCatWithinTheFloorsLimit()
    {
        Play.Scene("Street", "click 5 2", "wait 1.5");
        // The camera's x matches the cat's at 5 but holds at 7.22 when the cat goes further on
        // floor 1. On floor 2, reached through the arrow at x 9, it holds at 33.89.
        Assert.Equal(5, Play.Position("Main Camera").x);
        Play.Commands("click 10 2", "wait 1");
        Assert.Equal(7.22f, Play.Position("Main Camera").x);
        Play.Commands("click 9 2", "wait 1", "click 38 2", "wait 9");
        Assert.Equal(33.89f, Play.Position("Main Camera").x);
    }

    [Fact]
    public void FishmongerNoticesTheCat()
    {
        Play.Scene("Street", "click -4 2", "wait 1");
        // At x -4 the fishmonger's Cat parameter is still false. It turns true only once the cat
        // reaches x -8.
        Assert.False(Play.Get<Animator>("Fishmonger").GetBool("Cat"));
        Play.Commands("click -8 2", "wait 1");
        Assert.True(Play.Get<Animator>("Fishmonger").GetBool("Cat"));
    }

    [Fact]
    public void DoorGlowsOnHoverAndLoadsTheHouse()
    {
        Play.Scene("Street", "click 9 2", "wait 2", "hover 30 2");
        Assert.Equal("outlined", Play.Get<SpriteRenderer>("Door To House").material.name);
        Play.Commands("click 30 2", "wait 7");
        Assert.Equal("House", Game.scene);
    }
}
