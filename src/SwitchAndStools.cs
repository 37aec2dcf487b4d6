/*
 * Handles climbing onto or off the stool and flipping the light switch, which can only be reached
 * from the stool. Both coroutines hide the player, set an animator parameter and wait for a done
 * flag. StoolDone sets stoolDone, and the Switch component sets switchDone. switchLock is raised
 * on climbing up and cleared only on climbing down, and interacting stays true until the cat steps
 * off.
 */
using System.Collections;
using UnityEngine;

public class SwitchAndStools : MonoBehaviour
{
    [Header("Player")] 
    [SerializeField] private SpriteRenderer playerSprite;
    [SerializeField] private Transform playerTransform;
    [SerializeField] private InputHandler script;
    
    [Header("Stools")] 
    [SerializeField] private Animator stoolAnim;
    [SerializeField] private Transform DownPoint;
    [SerializeField] private Transform UpPoint;
    [SerializeField] private bool stoolDone;
    [SerializeField] public bool onStool;

    [Header("Switch")] 
    [SerializeField] private Animator switchAnim;
    [SerializeField] public bool switchDone;
    [SerializeField] public bool switchFlipped;

    public IEnumerator ClimbStool()
    {
        // onStool is flipped before the wait, so a second call during the animation takes the
        // other branch.
        if (onStool)
        {
            script.interacting = true;
            script.interactAnim = true;
            stoolDone = false;
            playerSprite.enabled = false;
            onStool = false;
            
            stoolAnim.SetInteger("Down", 1);
            // The player is teleported and flipped while the sprite is hidden, before the
            // animation finishes.
            playerTransform.position = DownPoint.transform.position;
            playerTransform.localScale = new Vector3(-1.33f, 1.33f, 1.33f);
            yield return new WaitUntil(() => stoolDone);
            stoolAnim.SetInteger("Down", 0);
            playerSprite.enabled = true;
            script.interactAnim = false;
            script.interacting = false;
            script.switchLock = false; 
        }
        else
        {
            script.switchLock = true;
            script.interacting = true;
            script.interactAnim = true;
            stoolDone = false;
            playerSprite.enabled = false;
            onStool = true;
            
            stoolAnim.SetInteger("Up", 1);
            playerTransform.position = UpPoint.transform.position;
            playerTransform.localScale = new Vector3(1.33f, 1.33f, 1.33f);
            
            yield return new WaitUntil(() => stoolDone);
            
            stoolAnim.SetInteger("Up", 0);
            playerSprite.enabled = true;
            script.interactAnim = false;
        }
    }

    public IEnumerator FlipSwitch()
    {
        // The cat must be on the stool, and once switchFlipped is true the switch can't be flipped
        // again.
        if (onStool && !switchFlipped)
        {
            script.interacting = true;
            script.interactAnim = true;
            switchDone = false;
            playerSprite.enabled = false;
            
            switchAnim.SetInteger("Flip",1);
            playerTransform.localScale = new Vector3(-1.33f, 1.33f, 1.33f);
            
            yield return new WaitUntil(() => switchDone);
            
            playerSprite.enabled = true;
            // interacting is left true after the flip because the cat is still on the stool;
            // climbing down clears it.
            script.interactAnim = false;
        }
        
    }
    public void StoolDone()
    {
        stoolDone = true;
    } 
}
