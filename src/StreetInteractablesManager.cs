/*
 * Dispatches a clicked object by its tag: the two arrow tags move between market and street, and
 * DoorToHouse starts the house scene through StreetDoor.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class StreetInteractablesManager : MonoBehaviour
{
    [Header("Interactables")] 
    [SerializeField] private HighlightArrow arrow;
    [SerializeField] private HighlightArrow arrow2;
    [SerializeField] private StreetDoor door;
    public void Invoke(GameObject obj)
    {
        Debug.Log("Interactable Invoked");
        // Any other tag matches no case and does nothing beyond the log.
        switch (obj.tag)
        {
            case "MarketToStreet":
                arrow.GoToStreet();
                break;
            case "StreetToMarket":
                arrow2.GoToMarket();
                break;
            case "DoorToHouse":
                door.StartLevel();
                break;
        }
    }
}
