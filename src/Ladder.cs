/*
 * Moves the cat between the third floor and the roof, choosing the direction from the player's
 * height against the ladder and swapping the two zones' Locked and Unlocked tags. Unlike the
 * stairs there are no masks or timed waits, and UseLadder waits only for AnimationDone to set
 * done.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Ladder : MonoBehaviour
{
    [Header("Animation and Move")] 
    [SerializeField] private Animator ladderAnim;
    [SerializeField] private SpriteRenderer playerSprite;
    [SerializeField] private Transform playerTransform;
    [SerializeField] private Transform downPoint;
    [SerializeField] private Transform upPoint;
    [SerializeField] private InputHandler script;
    [SerializeField] private bool done;

    [Header("Map Zones")] 
    [SerializeField] private GameObject thirdFloor;
    [SerializeField] private GameObject roof;

    public IEnumerator UseLadder()
    {
        done = false;
        playerSprite.enabled = false;

        bool goingUp;
        // Equal heights count as below, so a player exactly level with the ladder climbs up.
        if (playerTransform.position.y <= transform.position.y)
        {
            goingUp = true;
            ladderAnim.SetInteger("Up", 1);
            playerTransform.position = upPoint.position;
            script.currentFloor = 4;
            thirdFloor.tag = "Locked";
            roof.tag = "Unlocked";
        }
        else
        {
            goingUp = false;
            ladderAnim.SetInteger("Down", 1);
            playerTransform.position = downPoint.position;
            script.currentFloor = 3;
            thirdFloor.tag = "Unlocked";
            roof.tag = "Locked";
        }
        
        // done is cleared at the start, so only a call to AnimationDone after that releases this
        // wait.
        yield return new WaitUntil(() => done);
        
        ladderAnim.SetInteger("Up", 0);
        ladderAnim.SetInteger("Down", 0);
        // Facing depends on direction: positive x scale after going up, mirrored after going down.
        if (goingUp)
        {
            playerTransform.localScale = new Vector3(1.33f, 1.33f, 1.33f);
        }
        else
        {
            playerTransform.localScale = new Vector3(-1.33f, 1.33f, 1.33f);
        }
        
        playerSprite.enabled = true;
        script.interacting = false;
        script.interactAnim = false;
    }
    
    public void AnimationDone()
    {
        done = true;
    }
}
