/*
 * Animation-event receiver that sets the human's ladderDone flag when the ladder climb ends.
 */
using UnityEngine;

public class HumanLadder : MonoBehaviour
{
    [SerializeField]
    private HumanControler human;

    public void HumanLadderDone()
    {
        human.ladderDone = true;
    }
}
