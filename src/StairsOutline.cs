/*
 * Puts the outlined material on the stairs on hover, but only while the input handler's current
 * floor equals floor1 or floor2. It drops back to the starting material on exit or during any
 * interaction animation.
 */
using UnityEngine;

public class StairsOutline : MonoBehaviour
{
    [SerializeField] private float floor1;
    [SerializeField] private float floor2;
    [SerializeField] private SpriteRenderer sprite;
    [SerializeField] private Material naked;
    [SerializeField] private Material outlined;
    [SerializeField] private InputHandler script;

    private void Start()
    {
        script = GameObject.Find("Input Handler").GetComponent<InputHandler>();
        sprite = GetComponent<SpriteRenderer>();
        // The material found at start is kept as the plain one to restore later.
        naked = sprite.material;
    }

    private void Update()
    {
        if (script.interactAnim)
        {
            sprite.material = naked;
        }
    }

    void OnMouseEnter()
    {
        if (script.currentFloor == floor1 || script.currentFloor == floor2)
        {
            sprite.material = outlined;
        }
    }

    void OnMouseExit()
    {
        sprite.material = naked;
    }
}
