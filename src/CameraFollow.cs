/*
 * Moves the camera along x to follow the player, clamped between two limits, only while the player
 * is inside this object's 2D trigger; the right limit is rewritten each frame from the street
 * handler's current floor.
 */
using UnityEngine;

public class CameraFollow : MonoBehaviour
{
    [SerializeField]
    private float leftLimit;
    [SerializeField]
    private float rightLimit;
    [SerializeField]
    private GameObject player;
    [SerializeField]
    private InputHandlerStreet script;
    [SerializeField]
    private bool follow;

    void OnTriggerEnter2D(Collider2D col)
    {
        if(col.gameObject.CompareTag("Player"))
        {
            follow = true;
        }
    }

    void OnTriggerExit2D(Collider2D col)
    {
        if(col.gameObject.CompareTag("Player"))
        {
            follow = false;
        }
    }
    
    void Update()
    {
        if(follow == true)
        {
            transform.position = new Vector3(Mathf.Clamp(player.transform.position.x, leftLimit, rightLimit), transform.position.y, transform.position.z);
        }
        // These limit updates run after the follow step, so a floor change takes effect on the
        // next frame.
        if (script.currentFloor == 1)
        {
            rightLimit = 7.22f;
        }
        if (script.currentFloor == 2)
        {
            rightLimit = 33.89f;
        }
    }
}
