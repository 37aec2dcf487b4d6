/*
 * ClimbStool clears the public done flag and hides the player sprite, then yields a single frame
 * before finishing.
 */
using System.Collections;
using UnityEngine;

public class SmallStool : MonoBehaviour
{
    [SerializeField] private Animator interactAnim;
    [SerializeField] private Transform downPoint;
    [SerializeField] private Transform upPoint;
    [SerializeField] private SpriteRenderer playerSprite;
    [SerializeField] private Transform playerTransform;
    [SerializeField] private InputHandler script;
    [SerializeField] public bool done;

    public IEnumerator ClimbStool()
    {
        done = false;
        playerSprite.enabled = false;
        
        // Yielding null resumes on the next frame, which ends the coroutine.
        yield return null;
    }
    
}
