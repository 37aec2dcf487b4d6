/*
 * Forwards switch events: SwitchAndStools gets switchFlipped and switchDone, and HumanControler
 * gets its switchDone flag and the Alert call.
 */
using UnityEngine;

public class Switch : MonoBehaviour
{
    public SwitchAndStools script;
    public HumanControler human;
    
    public void AnimationDone()
    {
        script.switchFlipped = true;
        script.switchDone = true;
    }
    public void HumanAnimationDone()
    {
        human.switchDone = true;    
    }

    public void AlertHuman()
    {
        human.Alert();
    }
}
