/*
 * Marks the key grab done in PCandKey and gives InputHandler the key.
 */
using UnityEngine;

public class Key : MonoBehaviour
{
    public PCandKey script;
    public InputHandler inputHandler;
    public void KeyDone()
    {
        script.keyDone = true;
        script.gotKey = true;
        inputHandler.hasKey = true;
    }
}
