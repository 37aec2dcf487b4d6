/*
 * Outlines a floor zone on hover only when the input handler's current floor equals this zone's
 * floor number. It restores the starting material on exit or while an interaction animation runs.
 */
using UnityEngine;
using UnityEngine.PlayerLoop;

public class WhatFloor : MonoBehaviour
{
    public int floor;
    [SerializeField] private SpriteRenderer sprite;
    [SerializeField] private Material naked;
    [SerializeField] private Material outlined;
    [SerializeField] private InputHandler script;

    private void Start()
    {
        script = GameObject.Find("Input Handler").GetComponent<InputHandler>();
        sprite = GetComponent<SpriteRenderer>();
        naked = sprite.material;
    }

    private void Update()
    {
        // This is checked every frame, so a highlight left on during an interaction is cleared at
        // once.
        if (script.interactAnim)
        {
            sprite.material = naked;
        }
    }

    void OnMouseEnter()
    {
        if (script.currentFloor == floor)
        {
            sprite.material = outlined;
        }
    }

    void OnMouseExit()
    {
        sprite.material = naked;
    }
}
