/*
 * When a Player-tagged collider enters this trigger, sets the fishmonger animator's Cat flag.
 */
using UnityEngine;

public class Fishmonger : MonoBehaviour
{
    [SerializeField] private Animator fishAnim;
    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.CompareTag("Player"))
        {
            fishAnim.SetBool("Cat", true);
        }
    }
}
