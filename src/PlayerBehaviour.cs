/*
 * Pushes the player 0.2 units along x away from any Wall or GarageDoor it collides with and stops
 * the handler's movement. UseKey marks the key as used.
 */
using UnityEngine;
using UnityEngine.UIElements;

public class PlayerBehaviour : MonoBehaviour
{
    [SerializeField] private InputHandler handler;
    
    private void OnCollisionEnter2D(Collision2D col)
    {
        if (col.gameObject.CompareTag("Wall") || col.gameObject.CompareTag("GarageDoor"))
        {
            handler.moving = false;
            // Example: a wall at x 3 and the player at x 2 takes the second branch, and the player
            // moves to 1.8; equal x pushes right.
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
