/*
 * Plays the House scene through Play's text commands and checks what each route leaves: the cat's
 * position and facing, the InputHandler flags, which floor zones are tagged Locked or Unlocked,
 * which floor masks are active, Animator parameters and the scene loaded at the end. The step
 * arrays are chained. House runs them in order, and each array's clicks only land on something
 * once the arrays before it have brought the cat to the right floor.
 */
using UnityEngine;
using UnityEngine.U2D.Animation;
using Xunit;

public class HouseTests
{
    // The steps of the house, each from where the one before leaves the cat.
    private static readonly string[] OpenGarage = { "click -14 1.2", "wait 3", "click -10 1.2", "wait 1.5", "click -5 1.2", "wait 2.5" };
    /// <summary>
    /// Clicks the bottom stairs from the Door Point where OpenGarage leaves the cat.
    /// BottomStairsGoUpAndDown shows it then stands at (11, 5) on floor 2.
    /// </summary>
    private static readonly string[] BottomStairsUp = { "click 10 2.5", "wait 6" };
    private static readonly string[] TopStairsUp = { "click -2 7.5", "wait 6" };
    private static readonly string[] FlipSwitch = { "click 5 11.2", "wait 3", "click 5 13.5", "wait 1.5", "click 0 8.5", "wait 1.5" };
    private static readonly string[] TopStairsDown = { "click -2 7.5", "wait 3" };
    private static readonly string[] ClimbPC = { "click 5 6.2", "wait 3.5" };
    private static readonly string[] GrabKeyAndClimbDown = { "click 4 7.8", "wait 1.5", "click 4 7.8", "wait 1", "click 5 6.2", "wait 1.5" };
    private static readonly string[] LadderUp = { "click 12 12.5", "wait 4" };

    /// <summary>
    /// Looked up through Play.Find on every use rather than stored, so each read sees the objects
    /// of the scene the test loaded.
    /// </summary>
    private static InputHandler Handler => Play.Get<InputHandler>("Input Handler");

    private static PCandKey PC => Play.Get<PCandKey>("PC");

    /// <summary>
    /// Loads House with no commands of its own, then runs the step arrays in the order given. Steps
    /// that need a floor must come after the ones that reach it.
    /// </summary>
    private static void House(params string[][] steps)
    {
        Play.Scene("House");
        foreach (var step in steps)
        {
            Play.Commands(step);
        }
    }

    [Fact]
    public void CatWalksOnItsFloorAndOutlinesOnlyItsFloorsZones()
    {
        // With nothing to move it the cat stays at x -17, as
        // LockedZonesAndOtherFloorsInteractablesDoNothing shows. This walk therefore goes right,
        // and the expected x scale is the negative -1.33.
        House(new[] { "click -12 -1.5", "wait 2" });
        Assert.Equal(-12, Play.Position("Player").x);
        Assert.Equal(-1.33f, Play.Find("Player").transform.localScale.x);
        Play.Commands("hover -12 -1.5");
        Assert.Equal("outlined", Play.Get<SpriteRenderer>("Garage").material.name);
        Play.Commands("hover 5 3.5");
        Assert.Equal("naked", Play.Get<SpriteRenderer>("Second Floor").material.name);
        Assert.Equal("naked", Play.Get<SpriteRenderer>("Garage").material.name);
    }

    [Fact]
    public void ShutGarageDoorStopsTheCat()
    {
        House(new[] { "click 0 -1.5", "wait 4" });
        // A range rather than an exact x, because the cat stops where its walk meets the shut
        // door, short of the clicked x 0.
        Assert.InRange(Play.Position("Player").x, -6.2f, -5.9f);
        Assert.False(Handler.moving);
    }

    [Fact]
    public void LockedZonesAndOtherFloorsInteractablesDoNothing()
    {
        // The first click hits the locked Second Floor zone and the second hits the PC on that
        // floor. Neither moves the cat or makes the PC beg.
        House(new[] { "click 5 3.5", "wait 1", "click 5 6.2", "wait 1" });
        Assert.Equal(-17, Play.Position("Player").x);
        Assert.False(Handler.interacting);
        Assert.False(PC.GetComponent<Animator>().GetBool("Beg"));
    }

    [Fact]
    public void BottomStairsGoUpAndDown()
    {
        House(OpenGarage, BottomStairsUp);
        Assert.Equal(2, Handler.currentFloor);
        Assert.Equal(new Vector3(11, 5), Play.Position("Player"));
        Assert.Equal(new[] { "Locked", "Locked", "Unlocked" }, new[] { Play.Find("Garage").tag, Play.Find("Living Room").tag, Play.Find("Second Floor").tag });
        Assert.True(Play.Find("Second Floor Mask").activeSelf);
        Assert.False(Play.Find("Garage Mask").activeSelf || Play.Find("Living Room Mask").activeSelf);
        Assert.False(Handler.interacting);
        // The same stairs point clicked from floor 2 takes the cat down to (9, 0), and the tags
        // and masks swap back. Here 1.5 seconds are enough, against 6 going up.
        Play.Commands("click 10 2.5", "wait 1.5");
        Assert.Equal(1, Handler.currentFloor);
        Assert.Equal(new Vector3(9, 0), Play.Position("Player"));
        Assert.Equal(new[] { "Unlocked", "Unlocked", "Locked" }, new[] { Play.Find("Garage").tag, Play.Find("Living Room").tag, Play.Find("Second Floor").tag });
        Assert.False(Play.Find("Second Floor Mask").activeSelf);
        Assert.True(Play.Find("Garage Mask").activeSelf && Play.Find("Living Room Mask").activeSelf);
    }

    [Fact]
    public void TopStairsGoUpAndDownWithTheCamera()
    {
        House(OpenGarage, BottomStairsUp, new[] { "click -2 7.5", "wait 4" });
        // Up is 1 four seconds into the climb and back to 0 two seconds later, once the cat has
        // reached floor 3.
        Assert.Equal(1, Play.Get<Animator>("Main Camera").GetInteger("Up"));
        Play.Commands("wait 2");
        Assert.Equal(0, Play.Get<Animator>("Main Camera").GetInteger("Up"));
        Assert.Equal(3, Handler.currentFloor);
        Assert.Equal("Unlocked", Play.Find("Third Floor").tag);
        Assert.True(Play.Find("Third Floor Mask").activeSelf);
        Assert.False(Play.Find("Second Floor Mask").activeSelf);
        Play.Commands(TopStairsDown);
        Assert.Equal(2, Handler.currentFloor);
        Assert.Equal("Locked", Play.Find("Third Floor").tag);
        Assert.False(Play.Find("Third Floor Mask").activeSelf);
        Assert.True(Play.Find("Second Floor Mask").activeSelf);
    }

    [Fact]
    public void LadderGoesUpAndDown()
    {
        House(OpenGarage, BottomStairsUp, TopStairsUp, LadderUp);
        Assert.Equal(4, Handler.currentFloor);
        Assert.Equal(new[] { "Locked", "Unlocked" }, new[] { Play.Find("Third Floor").tag, Play.Find("Roof").tag });
        Play.Commands("click 12 12.5", "wait 1.5");
        Assert.Equal(3, Handler.currentFloor);
        Assert.Equal(new[] { "Unlocked", "Locked" }, new[] { Play.Find("Third Floor").tag, Play.Find("Roof").tag });
        Assert.False(Handler.interacting);
    }

    [Fact]
    public void GarageBoxCarAndJumpOpenTheDoor()
    {
        House(OpenGarage);
        Assert.False(Play.Find("Door Collider").GetComponent<Collider2D>().enabled);
        Assert.False(Play.Get<Collider2D>("Car").enabled);
        Assert.True(Play.Find("Living Room Mask").activeSelf);
        Assert.Equal(Play.Position("Door Point"), Play.Position("Player"));
        Assert.False(Handler.garageLock || Handler.interacting);
        // With the door collider off, the walk to x 5 that ShutGarageDoorStopsTheCat sees blocked
        // near -6 now arrives.
        Play.Commands("click 5 -1.5", "wait 2");
        Assert.Equal(5, Play.Position("Player").x);
    }

    [Fact]
    public void GarageDoorWithoutTheCarOnlyTries()
    {
        House(new[] { "click -5 1.2", "wait 4" });
        // The door is clicked before the box and car steps of OpenGarage. Try is back to 0, Open
        // stays false and the door collider stays enabled.
        Assert.Equal(0, Play.Get<Animator>("Garage Door").GetInteger("Try"));
        Assert.False(Play.Get<Animator>("Garage Door").GetBool("Open"));
        Assert.True(Play.Find("Door Collider").GetComponent<Collider2D>().enabled);
        Assert.False(Handler.interacting);
    }

    [Fact]
    public void ClickElsewhereFromTheBoxClimbsDown()
    {
        House(new[] { "click -14 1.2", "wait 3" });
        // Standing on the box at x -14 sets garageLock. A click elsewhere then makes the cat climb
        // down to (-15, 0) instead of walking to the click.
        Assert.True(Handler.garageLock);
        Play.Commands("click -5 1.2", "wait 1.5");
        Assert.False(Play.Get<GarageInteracts>("Garage Box").onBox);
        Assert.False(Handler.garageLock || Handler.interacting);
        Assert.Equal(new Vector3(-15, 0), Play.Position("Player"));
    }

    [Fact]
    public void SwitchSendsTheHumanToFlipItBack()
    {
        House(OpenGarage, BottomStairsUp, TopStairsUp, new[] { "click 5 13.5", "wait 1.5" });
        // Clicking the switch alone leaves Flip at 0; the full FlipSwitch route is needed. Fifteen
        // seconds after it the human is back at PC Point and the switch is reset.
        Assert.Equal(0, Play.Get<Animator>("Switch").GetInteger("Flip"));
        Play.Commands(FlipSwitch);
        Assert.True(Play.Get<SpriteRenderer>("Human").enabled);
        Assert.True(Play.Get<SwitchAndStools>("Roof Stool").switchFlipped);
        Assert.False(Handler.switchLock || Handler.interacting);
        Play.Commands("wait 15");
        Assert.Equal(Play.Position("PC Point"), Play.Position("Human"));
        Assert.False(Play.Get<SwitchAndStools>("Roof Stool").switchFlipped);
        Assert.False(Play.Get<Animator>("PC").GetBool("PC OFF"));
    }

    [Fact]
    public void PCBegsUntilTheHumanLeavesThenTheKeyIsGrabbedOnce()
    {
        House(OpenGarage, BottomStairsUp, new[] { "click 5 6.2", "wait 1.5" });
        Assert.True(PC.GetComponent<Animator>().GetBool("Beg"));
        Play.Commands("wait 1");
        // One second after the beg the PC has stopped begging and released the cat. The key
        // clicked then is not taken.
        Assert.False(PC.GetComponent<Animator>().GetBool("Beg") || PC.onPC || Handler.interacting);
        Play.Commands("click 4 7.8", "wait 1.5");
        Assert.False(Handler.hasKey);
        Play.Commands(TopStairsUp);
        Play.Commands(FlipSwitch);
        Play.Commands(TopStairsDown);
        Play.Commands(ClimbPC);
        // After FlipSwitch and ClimbPC the cat stays on the PC with pcLock set, until
        // GrabKeyAndClimbDown takes the key and climbs down.
        Assert.True(PC.onPC && Handler.pcLock);
        Play.Commands(GrabKeyAndClimbDown);
        Assert.True(Handler.hasKey && PC.gotKey);
        Assert.False(PC.onPC || PC.grabbingKey || Handler.pcLock || Handler.interacting);
        Play.Commands("wait 8");
        Assert.Equal(Play.Position("PC Point"), Play.Position("Human"));
        Assert.False(Play.Get<Animator>("PC").GetBool("PC OFF"));
    }

    [Fact]
    public void HumanBackAtThePCMakesTheCatGetOff()
    {
        // The cat stays on the PC for ten seconds without taking the key. It ends off the PC at
        // (6, 5) with every lock cleared.
        House(OpenGarage, BottomStairsUp, TopStairsUp, FlipSwitch, TopStairsDown, ClimbPC, new[] { "wait 10" });
        Assert.False(PC.onPC || Handler.pcLock || Handler.interacting);
        Assert.Equal(new Vector3(6, 5), Play.Position("Player"));
    }

    [Fact]
    public void ElectricalBoxOpensWithTheKeyAndSendsTheHumanToLook()
    {
        // The longest route: the key is taken, six seconds pass, then the cat goes up to the roof
        // and clicks the electrical box. Its label becomes Open and hasKey goes back to false.
        House(OpenGarage, BottomStairsUp, TopStairsUp, FlipSwitch, TopStairsDown, ClimbPC, GrabKeyAndClimbDown, new[] { "wait 6" }, TopStairsUp, LadderUp, new[] { "click 3 16.2", "wait 3.5" });
        Assert.Equal("Open", Play.Get<SpriteResolver>("Electrical").GetLabel());
        Assert.False(Handler.hasKey || Handler.interacting);
        // The second click leaves Game.scene at House for now. Ending is expected only after
        // twenty more seconds.
        Play.Commands("click 3 16.2", "wait 1");
        Assert.Equal("House", Game.scene);
        Play.Commands("wait 20");
        Assert.Equal("Ending", Game.scene);
    }

    [Fact]
    public void ElectricalBoxWithoutTheKeyLeavesTheCatFree()
    {
        House(OpenGarage, BottomStairsUp, TopStairsUp, LadderUp, new[] { "click 3 16.2", "wait 3" });
        // Without the key the box gets no label and the cat is not held, so the next click walks
        // it to x 10.
        Assert.False(Handler.interacting || Handler.interactAnim);
        Assert.Null(Play.Get<SpriteResolver>("Electrical").GetLabel());
        Play.Commands("click 10 13.5", "wait 2");
        Assert.Equal(10, Play.Position("Player").x);
    }
}
