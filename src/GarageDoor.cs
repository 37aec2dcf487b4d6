/*
 * Signals the garage door's progress to GarageInteracts, whose OpenDoor coroutine waits for the
 * doorOpen or tryDone flags set here.
 */
using UnityEngine;

public class GarageDoor : MonoBehaviour
{
    [SerializeField] private Collider2D doorCollider1;
    [SerializeField] private Collider2D doorCollider2;
    [SerializeField] private Collider2D boxCollider;
    [SerializeField] private Collider2D carCollider;
    [SerializeField] private GameObject livingRoomMask;
    [SerializeField] private GarageInteracts script;

    /// <summary>
    /// Disables both door colliders and the car collider so they no longer block, then shows the
    /// living-room mask.
    /// </summary>
    public void OpenDoor()
    {
        doorCollider1.enabled = false;
        doorCollider2.enabled = false;
        carCollider.enabled = false;
        livingRoomMask.SetActive(true);
    }

    public void AnimationDone()
    {
        script.doorOpen = true;
    }
    

    public void TryDone()
    {
        script.tryDone = true;
    }
}
