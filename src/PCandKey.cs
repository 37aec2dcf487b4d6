/*
 * Runs the computer-and-key sequence as coroutines. Before Usable is called, UsePC only plays a
 * begging animation. After that it moves the cat onto or off the PC, raising pcLock on the way up
 * and clearing it on the way down. GrabKey works only while the cat is on the PC and waits for
 * keyDone, which the Key component sets along with the handler's hasKey. BegDone and CatPCDone
 * release the waits, and PCAnimationDone tells the human the PC animation has finished.
 */
using System.Collections;
using UnityEngine;

public class PCandKey : MonoBehaviour
{
    [SerializeField] private HumanControler human;
    [SerializeField] private bool usable;
    [SerializeField] private bool begDone;
    
    [Header("Player")] 
    [SerializeField] private SpriteRenderer playerSprite;
    [SerializeField] private Transform playerTransform;
    [SerializeField] private InputHandler script;
    
    [Header("PC")] 
    [SerializeField] private Animator pcAnim;
    [SerializeField] private Transform DownPoint;
    [SerializeField] private Transform UpPoint;
    [SerializeField] private bool catPCDone;
    [SerializeField] public bool onPC;

    [Header("Key")] 
    [SerializeField] private Animator keyAnim;
    [SerializeField] public bool keyDone;
    [SerializeField] public bool gotKey;
    [SerializeField] public bool grabbingKey;
    public IEnumerator UsePC()
    {

        // Until Usable sets usable, every call takes this begging branch.
        if (!usable)
        {
            begDone = false;
            script.interacting = true;
            script.interactAnim = true;
            catPCDone = false;
            playerSprite.enabled = false;
            
            pcAnim.SetBool("Beg", true);
            yield return new WaitUntil(() => begDone);
            pcAnim.SetBool("Beg", false);
            playerTransform.localScale = new Vector3(-1.33f, 1.33f, 1.33f);
            playerSprite.enabled = true;
            script.interactAnim = false;
            script.interacting = false;
            
        }
        else if (usable && onPC)
        {
            // Climbing down: this branch is reached when the cat is already on the PC.
            script.interacting = true;
            script.interactAnim = true;
            catPCDone = false;
            playerSprite.enabled = false;
            
            pcAnim.SetInteger("Cat Down", 1);
            playerTransform.position = DownPoint.transform.position;
            playerTransform.localScale = new Vector3(1.33f, 1.33f, 1.33f);
            yield return new WaitUntil(() => catPCDone);
            pcAnim.SetInteger("Cat Down", 0);
            onPC = false;
            // The cat's sorting order is 5 on the floor and 2 on the PC, which changes which
            // sprites draw over it.
            playerSprite.sortingOrder = 5;
            playerSprite.enabled = true;
            script.interactAnim = false;
            script.interacting = false;
            script.pcLock = false; 
        }
        else if (usable)
        {
            // pcLock is raised here and cleared only when the cat climbs down.
            script.pcLock = true;
            script.interacting = true;
            script.interactAnim = true;
            catPCDone = false;
            playerSprite.enabled = false;
            onPC = true;
            
            pcAnim.SetInteger("Cat Up", 1);
            playerTransform.position = UpPoint.transform.position;
            playerTransform.localScale = new Vector3(-1.33f, 1.33f, 1.33f);
            
            yield return new WaitUntil(() => catPCDone);
            
            pcAnim.SetInteger("Cat Up", 0);
            playerSprite.sortingOrder = 2;
            playerSprite.enabled = true;
            script.interacting = false;
            script.interactAnim = false;
        }
    }

    public IEnumerator GrabKey()
    {
        // The key can only be grabbed from the PC, and not once gotKey is true.
        if(onPC && !gotKey){
            grabbingKey = true;
            script.interacting = true;
            script.interactAnim = true;
            
            keyDone = false;
            playerSprite.enabled = false;
            
            keyAnim.SetBool("Get", true);
            playerTransform.localScale = new Vector3(1.33f, 1.33f, 1.33f);
        
            yield return new WaitUntil(() => keyDone);
        
            playerSprite.enabled = true;
            // interacting stays true because the cat is still on the PC; climbing down clears it.
            script.interactAnim = false; 
            // grabbingKey is public and stays true for the whole grab, from before the animation
            // starts until keyDone is seen.
            grabbingKey = false;
        }
    }

    public void PCAnimationDone()
    {
        // Sets pcDone on the human rather than a flag in this class.
        human.pcDone = true;
    }

    public void BegDone()
    {
        begDone = true;
    }

    public void Usable()
    {
        usable = true;
    }

    public void CatPCDone()
    {
        catPCDone = true;
    }
}
