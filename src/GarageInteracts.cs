/*
 * Drives the garage puzzle as three coroutines: climbing the box, going from the box onto the car,
 * and jumping from the car to the door. Each one hides the player sprite, sets an animator
 * parameter and waits for a done flag set from outside this class (GarageDoor sets doorOpen and
 * tryDone). It then resets the parameter and shows the player again. The onBox and onCar flags
 * carry the cat's position between calls, so the working order is ClimbBox, ClimbCar, then
 * OpenDoor. In any other state OpenDoor plays only the failed try.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.U2D.Animation;

public class GarageInteracts : MonoBehaviour
{
    [Header("Player")]
    [SerializeField] private SpriteRenderer playerSprite;
    [SerializeField] private Transform playerTransform;
    [SerializeField] private InputHandler script;

    [Header("Box")] 
    [SerializeField] private Animator garageBoxAnim;
    [SerializeField] private Transform boxDownPoint;
    [SerializeField] private Transform boxUpPoint;
    [SerializeField] public bool boxDone;
    [SerializeField] public bool onBox;
    [SerializeField] private bool climbingBox;

    [Header("Car")] 
    [SerializeField] private Animator carAnim;
    [SerializeField] public bool carDone;
    [SerializeField] public bool onCar;
    [SerializeField] private bool climbingCar;

    [Header("Door")] 
    [SerializeField] private GarageDoor door;
    [SerializeField] private Animator doorAnim;
    [SerializeField] private Transform doorPoint;
    [SerializeField] public bool jumpDone;
    [SerializeField] public bool doorOpen;
    [SerializeField] public bool tryDone;
    [SerializeField] private bool opening;

    public IEnumerator ClimbBox()
    {
        // The climbingBox guard makes a second call during a climb do nothing, so two coroutines
        // never drive the box at once.
        if (!climbingBox)
        {
            script.interactAnim = true;
            climbingBox = true;
            boxDone = false;
            playerSprite.enabled = false;
            if (!onBox)
            {
                garageBoxAnim.SetInteger("Up", 1);
                script.garageLock = true;
            }
            else
            {
                garageBoxAnim.SetInteger("Down", 1);
            }

            // boxDone is public and was cleared above, so this waits until something outside this
            // class sets it back to true.
            yield return new WaitUntil(() => boxDone);
            garageBoxAnim.SetInteger("Up", 0);
            garageBoxAnim.SetInteger("Down", 0);
            // onBox still holds the state from before this climb, so true here means the cat was
            // on the box and is now placed at the bottom.
            if (onBox)
            {
                playerTransform.transform.position = boxDownPoint.position;
                playerTransform.localScale = new Vector3(1.33f, 1.33f, 1.33f);
                playerSprite.enabled = true;
                onBox = false;
                script.garageLock = false;
                script.interacting = false;
            }
            else
            {
                onBox = true;
                playerTransform.transform.position = boxUpPoint.position;
                playerTransform.localScale = new Vector3(-1.33f, 1.33f, 1.33f);
                playerSprite.enabled = true;
            }

            script.interactAnim = false;
            climbingBox = false;
        }
    }
    public IEnumerator ClimbCar()
    {
        // The car can only be reached from the box, and onBox is cleared because the cat leaves
        // it.
        if (!climbingCar && onBox)
        {
            script.interactAnim = true;
            climbingCar = true;
            onBox = false;
            carDone = false;
            playerSprite.enabled = false;

            carAnim.SetInteger("Car", 1);
            
            yield return new WaitUntil(() => carDone);
            carAnim.SetInteger("Car", 0);
            onCar = true;
            climbingCar = false;
            script.interactAnim = false;
        }
    }

    public IEnumerator OpenDoor()
    {
        // Without being on the car the cat only attempts the door, so the else branch plays the
        // Try animation and the door stays shut.
        if (onCar)
        {   
            onCar = false;
            script.interactAnim = true;
            
            carAnim.SetInteger("Door", 1);

            
            yield return new WaitUntil(() => jumpDone);
            
            // The cat is moved to doorPoint only after jumpDone, and before the door's Open
            // animation starts.
            playerTransform.position = doorPoint.position;
            
            carAnim.SetInteger("Door", 0);
            doorAnim.SetBool("Open", true);
            
            yield return new WaitUntil(() => doorOpen);
            
            playerSprite.enabled = true;

            script.interactAnim = false;
            script.interacting = false;
            script.garageLock = false;
        }
        else
        {
            script.interactAnim = true;
            tryDone = false;
            playerSprite.enabled = false;

            doorAnim.SetInteger("Try", 1);

            yield return new WaitUntil(() => tryDone);

            doorAnim.SetInteger("Try", 0);
            
            playerSprite.enabled = true;

            script.interactAnim = false;
            script.interacting = false;
            script.garageLock = false;

        }
    }

   
}
