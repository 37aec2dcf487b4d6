/*
 * Street copy of the player's collision handling, bound to InputHandlerStreet: touching a Wall or
 * GarageDoor stops movement and pushes the player 0.2 units away along x.
 */
using UnityEngine;
using UnityEngine.UIElements;

public class PlayerBehaviourStreet : MonoBehaviour
{
    [SerializeField] private InputHandlerStreet handler;
    
    private void OnCollisionEnter2D(Collision2D col)
    {
        if (col.gameObject.CompareTag("Wall") || col.gameObject.CompareTag("GarageDoor"))
        {
            handler.moving = false;
            // Equal x takes this first branch, so the player is pushed right; a collider to the
            // right pushes it left.
            if (col.transform.position.x <= transform.position.x)
            {
                transform.position = new Vector2(transform.position.x + 0.2f, transform.position.y);
            } else if (col.transform.position.x >= transform.position.x)
            {
                transform.position = new Vector2(transform.position.x - 0.2f, transform.position.y);
            }

            // Both the click and target positions are overwritten with the pushed position,
            // discarding the last click.
            handler.clickPosition = transform.position;
            handler.targetPosition = transform.position;
        }
    }

    public void UseKey()
    {
        handler.usedKey = true;
    }
}
