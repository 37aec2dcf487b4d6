/*
 * Moves the cat between the second and third floors as the lower stairs do, and also drives a
 * camera animator with matching Up and Down values. The player's height against the stairs picks
 * the direction, and the two zones trade Locked and Unlocked tags. Masks switch after timed
 * delays, and the final reset waits for AnimationDone.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class StairsTop : MonoBehaviour
{
    [Header("Animation and Move")] 
    [SerializeField] private Animator stairsAnim;
    [SerializeField] private Animator cameraAnim;
    [SerializeField] private SpriteRenderer playerSprite;
    [SerializeField] private Transform playerTransform;
    [SerializeField] private Transform downPoint;
    [SerializeField] private Transform upPoint;
    [SerializeField] private InputHandler script;
    [SerializeField] private bool done;

    [Header("Map Zones")] 
    [SerializeField] private GameObject secondFloor;
    [SerializeField] private GameObject secondFloorMask;
    [SerializeField] private GameObject thirdFloor;
    [SerializeField] private GameObject thirdFloorMask;

    public IEnumerator UseStairs()
    {
        done = false;
        playerSprite.enabled = false;

        bool goingUp;
        if (playerTransform.position.y <= transform.position.y)
        {
            goingUp = true;
            stairsAnim.SetInteger("Up", 1);
            // cameraAnim gets the same parameter as the stairs, and both are set back to 0
            // together after done.
            cameraAnim.SetInteger("Up", 1);
            playerTransform.position = upPoint.position;
            script.currentFloor = 3;
            secondFloor.tag = "Locked";
            thirdFloor.tag = "Unlocked";
            
            // Going up, the third-floor mask appears after 2.5 seconds; going down, the
            // second-floor mask appears after 0.1 seconds and the third-floor mask hides 0.4
            // seconds later.
            yield return new WaitForSeconds(2.5f);
            thirdFloorMask.SetActive(true);
        }
        else
        {
            goingUp = false;
            stairsAnim.SetInteger("Down", 1);
            cameraAnim.SetInteger("Down", 1);
            playerTransform.position = downPoint.position;
            script.currentFloor = 2;
            secondFloor.tag = "Unlocked";
            thirdFloor.tag = "Locked";

            yield return new WaitForSeconds(.1f);
            secondFloorMask.SetActive(true);
            yield return new WaitForSeconds(.4f);
            thirdFloorMask.SetActive(false);
        }
        
        yield return new WaitUntil(() => done);
        
        if (goingUp)
        {
            secondFloorMask.SetActive(false);
        }
        
        stairsAnim.SetInteger("Up", 0);
        stairsAnim.SetInteger("Down", 0);
        cameraAnim.SetInteger("Up", 0);
        cameraAnim.SetInteger("Down", 0);
        // Negative x scale mirrors the sprite, so these stairs leave the cat facing the opposite
        // way from the lower stairs.
        playerTransform.localScale = new Vector3(-1.33f, 1.33f, 1.33f);
        playerSprite.enabled = true;
        script.interacting = false;
        script.interactAnim = false;
    }
    public void AnimationDone()
    {
        done = true;
    }
}
