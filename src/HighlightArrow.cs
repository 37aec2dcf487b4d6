/*
 * Arrows that swap their sprite on hover and, through two public handlers, move the player and
 * camera between the market and street areas, switching which area object is active.
 */
using UnityEngine;
using UnityEngine.U2D.Animation;

public class HighlightArrow : MonoBehaviour //separate from player script to easier vis between scenes. added to all arrows
{
    [SerializeField]
    private SpriteResolver sprite;
    [SerializeField]
    private GameObject street;
    [SerializeField]
    private GameObject market;
    [SerializeField]
    private GameObject player;
    [SerializeField]
    private GameObject mainCamera;
    [SerializeField]
    private Transform streetCorner;
    [SerializeField]
    private Transform marketCorner;
    [SerializeField]
    private InputHandlerStreet script;

    private void OnMouseEnter()
    {
        sprite.SetCategoryAndLabel("Arrow", "On");
    }

    private void OnMouseExit()
    {
        sprite.SetCategoryAndLabel("Arrow", "Off");
    }

    /// <summary>
    /// Clears the street handler's interaction flags first, so clicks are accepted again after the
    /// move.
    /// </summary>
    public void GoToStreet()
    {
        script.interacting = false;
        script.interactAnim = false;
        // Floor 2 makes CameraFollow use its 33.89 right limit, while GoToMarket's floor 1 gives
        // 7.22, which matches the camera x it sets.
        script.currentFloor = 2;
        mainCamera.transform.position = new Vector3(0, 0, -9.67f);
        player.transform.position = streetCorner.position;
        street.SetActive(true);
        market.SetActive(false);
    }

    public void GoToMarket()
    {
        script.interacting = false;
        script.interactAnim = false;
        script.currentFloor = 1;
        mainCamera.transform.position = new Vector3(7.22f, 0, -9.67f);
        player.transform.position = marketCorner.position;
        market.SetActive(true);
        street.SetActive(false);
    }
}
