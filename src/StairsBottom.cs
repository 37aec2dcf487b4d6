/*
 * Moves the cat between the ground floor and the second floor. The player's height against the
 * stairs picks the direction, and the zones' tags are swapped between Locked and Unlocked. Floor
 * masks are then shown or hidden after timed delays. UseStairs waits for done, which only
 * AnimationDone sets, before resetting the animator and handing control back.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class StairsBottom : MonoBehaviour
{
    [Header("Animation and Move")] 
    [SerializeField] private Animator stairsAnim;
    [SerializeField] private SpriteRenderer playerSprite;
    [SerializeField] private Transform playerTransform;
    [SerializeField] private Transform downPoint;
    [SerializeField] private Transform upPoint;
    [SerializeField] private InputHandler script;
    [SerializeField] private bool done;

    [Header("Map Zones")] 
    [SerializeField] private GameObject garage;
    [SerializeField] private GameObject garageMask;
    [SerializeField] private GameObject livingRoom;
    [SerializeField] private GameObject livingRoomMask;
    [SerializeField] private GameObject secondFloor;
    [SerializeField] private GameObject secondFloorMask;

    public IEnumerator UseStairs()
    {
        done = false;
        playerSprite.enabled = false;

        bool goingUp;
        // A player level with or below the stairs object goes up; for example, player y 1.0 and
        // stairs y 1.5 picks the upward branch.
        if (playerTransform.position.y <= transform.position.y)
        {
            goingUp = true;
            stairsAnim.SetInteger("Up", 1);
            // The player is teleported right away, and the sprite stays hidden until done is set.
            playerTransform.position = upPoint.position;
            script.currentFloor = 2;
            garage.tag = "Locked";
            livingRoom.tag = "Locked";
            secondFloor.tag = "Unlocked";
            
            // Going up, the second-floor mask appears after 2.5 seconds; going down uses steps of
            // 0.1 and 0.6 seconds instead.
            yield return new WaitForSeconds(2.5f);
            secondFloorMask.SetActive(true);
        }
        else
        {
            goingUp = false;
            stairsAnim.SetInteger("Down", 1);
            playerTransform.position = downPoint.position;
            script.currentFloor = 1;
            garage.tag = "Unlocked";
            livingRoom.tag = "Unlocked";
            secondFloor.tag = "Locked";
            
            yield return  new WaitForSeconds(.1f);
            livingRoomMask.SetActive(true);
            garageMask.SetActive(true);
            yield return new WaitForSeconds(0.6f);
            secondFloorMask.SetActive(false);
        }
        
        yield return new WaitUntil(() => done);

        // Going up, the ground-floor masks are turned off only once done is set.
        if (goingUp)
        {
            garageMask.SetActive(false);
            livingRoomMask.SetActive(false);
        }
        
        stairsAnim.SetInteger("Up", 0);
        stairsAnim.SetInteger("Down", 0);
        // Positive x scale is applied in both directions, so the cat faces the same way after
        // these stairs whichever way it went.
        playerTransform.localScale = new Vector3(1.33f, 1.33f, 1.33f);
        playerSprite.enabled = true;
        script.interacting = false;
        script.interactAnim = false;
    }

    public void AnimationDone()
    {
        done = true;
    }
}
