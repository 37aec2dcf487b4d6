/*
 * Dispatches interactions in the house: once the input handler has walked the player to an object,
 * Invoke picks a coroutine from the object's tag and starts it on this component.
 */
using UnityEngine;

public class HouseInteractablesManager : MonoBehaviour
{
    [SerializeField]
    private InputHandler script;
    [Header("Interactables")]
    [SerializeField]
    private StairsBottom stairsBottom;
    [SerializeField]
    private StairsTop stairsTop;
    [SerializeField]
    private GameObject bathDoor;
    [SerializeField]
    private GameObject roomDoor;
    [SerializeField]
    private GarageDoor garageDoor;
    [SerializeField]
    private GarageInteracts garage;
    [SerializeField]
    private Car car;
    [SerializeField]
    private SwitchAndStools roofStools;
    [SerializeField]
    private Ladder ladder;
    [SerializeField]
    private PCandKey pc;
    [SerializeField]
    private Electrical elec;

    [Header("Puzzle Steps")]
    public bool onGarageBox;
    public bool onCar;
    public bool garageBoxOpen;

    /// <summary>
    /// The two door tags and any unlisted tag start nothing, so the caller's interacting and
    /// interactAnim flags are left set.
    /// </summary>
    public void Invoke(GameObject obj)
    {
        Debug.Log("Interactable Invoked");
        // Each interactable's Unity tag must match one of these strings exactly.
        switch (obj.tag)
        {
            case "BottomStairs":
                // These coroutines run on this manager, so deactivating its GameObject stops every
                // sequence it started.
                StartCoroutine(stairsBottom.UseStairs());
                break;
            case "TopStairs":
                StartCoroutine(stairsTop.UseStairs());
                break;
            case "BathDoor":
                break;
            case "RoomDoor":
                break;
            case "GarageBox":
                StartCoroutine(garage.ClimbBox());
                break;
            // InputHandler's walk-to-interactable path skips Car-tagged hits, and while the garage
            // lock is on it starts ClimbCar directly, bypassing this case.
            case "Car":
                StartCoroutine(garage.ClimbCar());
                break;
            case "GarageDoor":
                StartCoroutine(garage.OpenDoor());
                //door sequence
                break;
            case "RoofStool":
                StartCoroutine(roofStools.ClimbStool());
                break;
            case "Ladder":
                StartCoroutine(ladder.UseLadder());
                break;
            case "PC":
                StartCoroutine(pc.UsePC());
                break;
            case "Electrical":
                StartCoroutine(elec.UseBox());
                break;
        }
    }
}
