/*
 * Animation-event receiver that marks the garage box animation as finished.
 */
using UnityEngine;

public class GarageBox : MonoBehaviour
{
    public GarageInteracts script;

    public void AnimationDone()
    {
        script.boxDone = true;
    }
}
