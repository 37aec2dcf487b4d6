/*
 * Coroutine for the electrical box: a pending used key sends the human to investigate, while a
 * held key plays the player's key animation until the key is reported used, then opens the box
 * sprite.
 */
using UnityEngine;
using System.Collections;

public class Electrical : MonoBehaviour
{
    [SerializeField]
    private Animator playerAnim;
    [SerializeField]
    private Transform point;
    [SerializeField]
    private Transform player;
    [SerializeField]
    private InputHandler script;
    [SerializeField]
    private UnityEngine.U2D.Animation.SpriteResolver resolver;
    [SerializeField]
    private HumanControler human;


    public IEnumerator UseBox()
    {
        script.interacting = false;
        script.interactAnim = false;
        // After a finished key sequence, usedKey is left true, so the next use of the box resets
        // it and alerts the human.
        if(script.usedKey == true)
        {
            script.usedKey = false;
            human.AlertElectrical();
            script.interacting = false;
            script.interactAnim = false;
        }
        if(script.hasKey == true)
        {
            script.interacting = true;
            script.interactAnim = true;
            player.localScale = new Vector3(1.33f, 1.33f, 1.33f);
            playerAnim.SetInteger("Key", 1);
            // Only another component can release this wait, and interacting stays true until it
            // does.
            yield return new WaitUntil(() => script.usedKey == true);
            playerAnim.SetInteger("Key", 0);
            resolver.SetCategoryAndLabel("Box", "Open");
            script.hasKey = false;
            script.interacting = false;
            script.interactAnim = false;
        }
    }
}
