/*
 * Animation-event receivers that set the garage script's car and jump completion flags.
 */
using UnityEngine;

public class Car : MonoBehaviour
{
    public GarageInteracts script;

    public void AnimationDone()
    {
        script.carDone = true;
    }

    public void JumpDone()
    {
        script.jumpDone = true;
    }
}
