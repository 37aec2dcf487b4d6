/*
 * Animation-event receiver that releases the human's wait on stairsDone after a stairs animation.
 */
using UnityEngine;

public class HumanStairs : MonoBehaviour
{
    [SerializeField]
    private HumanControler script;

    public void AnimationDone()
    {
        script.stairsDone = true;
    }
}
