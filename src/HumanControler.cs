/*
 * Scripted NPC that walks a fixed route through the house in response to the player's actions.
 * Update slides it along x toward target while walking is true. The two route coroutines set a
 * target, wait for the x to match, then swap between the walking sprite and separate stairs,
 * switch, PC and ladder animators for each leg. Those animations report completion through the
 * public done flags, which the coroutines wait on. The test and test2 flags start the routes from
 * the inspector.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class HumanControler : MonoBehaviour
{
    [Header("Human")]
    [SerializeField]
    private SpriteRenderer humanSprite;
    [SerializeField]
    private Animator humanAnim;
    [SerializeField]
    private float humanSpeed;
    public bool usingPC;
    public bool usingLadder;
    /// <summary>
    /// World point whose x the human walks toward; its y and z are ignored by the movement.
    /// </summary>
    [SerializeField]
    private Vector3 target;
    [SerializeField]
    private bool walking;
    public bool test;
    public bool test2;
    [Header("Transforms")]
    [SerializeField]
    private Transform pcPoint;
    [SerializeField]
    private Transform stairsDown; //aparece do lado oposto quando sobe
    [SerializeField]
    private Transform stairsUp; //desaparece quando sobe, muda a escala quando aparece
    [SerializeField]
    private Transform wallSwitch;
    [SerializeField]
    private Transform ladderDown;
    [SerializeField]
    private Transform ladderUp;
    [SerializeField]
    private Transform elecBox;
    [Header("Interacts")]
    [SerializeField]
    private Animator humanStairs; //happens when go up and when go down
    public bool stairsDone;
    [SerializeField]
    private SwitchAndStools script;
    [SerializeField]
    private Animator switchAnim; //switch flip sprite with animator
    public bool switchDone;
    [SerializeField]
    private Animator pcAnim; //pc turn on sprite with animator
    public bool pcDone;
    [SerializeField]
    private PCandKey pcScript;
    [SerializeField]
    private Animator ladderAnim;
    public bool ladderDone;

    void Start()
    {
        // Setting target to the start position means nothing moves before a route sets a new one.
        target = transform.position;
    }
    void Update()
    {
        if(test == true)
        {
            // The flag is cleared before starting, so the route is launched once per set instead
            // of every frame.
            test = false;
            StartCoroutine(GoFlipSwitch());
        }
        if(test2 == true)
        {
            test2 = false;
            StartCoroutine(GoSeeCar());
        }
        // Only x changes and y stays at the current height, so the routes teleport between floors
        // before walking. MoveTowards lands exactly on target.x once the step covers the gap,
        // which the coroutines' equality waits rely on.
        if (walking == true && transform.position.x != target.x) //human move coroutine, esse /\ for testing
        {
            humanAnim.SetInteger("Walking", 1);
            var step = humanSpeed * Time.deltaTime;
            transform.position = Vector2.MoveTowards(transform.position, new Vector2(target.x, transform.position.y), step);
        }
        // Arrival alone does not reset the animation; only clearing walking sets Walking back to
        // 0.
        if (walking == false)
        {
            humanAnim.SetInteger("Walking", 0);
        }
    }

    /// <summary>
    /// These entry points each start a new coroutine on this component, even if a route is already
    /// running.
    /// </summary>
    public void Alert()
    {
        StartCoroutine(GoFlipSwitch());
    }

    public void AlertElectrical()
    {
        StartCoroutine(GoSeeCar());
    }

    public void EndGame()
    {
      SceneManager.LoadScene("Ending");
    }

    public IEnumerator GoFlipSwitch()
    {
        pcAnim.SetBool("PC OFF", true); //caso seja chamado na pc, e nao na eletrica, terá esse delay
        // pcDone is set outside this class, so the route stalls here until the PC-off animation
        // reports.
        yield return new WaitUntil(() => pcDone == true);
        pcDone = false;
        transform.position = pcPoint.position;
        // Positive x scale here and negative x scale on the stairs mirror the sprite for each
        // direction of travel.
        transform.localScale = new Vector3(1.33f, 1.33f, 1.33f);
        humanSprite.enabled = true;
        target = stairsDown.position;
        walking = true;
        yield return new WaitUntil(() => transform.position.x == target.x);
        walking = false;
        // The walking sprite is hidden while the stairs animator plays the climb, and it is shown
        // again at stairsUp afterwards.
        humanSprite.enabled = false;
        // Cleared before the animation starts, so a stale true from an earlier climb can't skip
        // the wait.
        stairsDone = false;
        transform.position = stairsUp.position;
        transform.localScale = new Vector3(-1.33f, 1.33f, 1.33f);
        humanStairs.SetInteger("Up", 1);
        yield return new WaitUntil(() => stairsDone == true);
        stairsDone = false;
        humanStairs.SetInteger("Up", 0);
        humanSprite.enabled = true;
        target = wallSwitch.position;
        walking = true;
        yield return new WaitUntil(() => transform.position.x == target.x);
        walking = false;
        humanSprite.enabled = false;
        switchAnim.SetInteger("Human", 1); //animation flip switch with human but not player, set animtor after flip done
        // switchDone is raised by the switch animation when the human's flip finishes, then reset
        // for the next run.
        yield return new WaitUntil(() => switchDone == true);
        switchDone = false;
        walking = true;
        humanSprite.enabled = true;
        transform.localScale = new Vector3(1.33f, 1.33f, 1.33f);
        switchAnim.SetInteger("Flip", 0); //switch already flipped by player
        switchAnim.SetInteger("Human", 0);
        target = stairsUp.position;
        yield return new WaitUntil(() => transform.position.x == target.x);
        walking = false;
        humanSprite.enabled = false;
        stairsDone = false;
        transform.position = stairsDown.position;
        transform.localScale = new Vector3(-1.33f, 1.33f, 1.33f);
        humanStairs.SetInteger("Down", 1);
        yield return new WaitUntil(() => stairsDone == true);
        stairsDone = false;
        humanStairs.SetInteger("Down", 0);
        humanSprite.enabled = true;
        target = pcPoint.position;
        walking = true;
        yield return new WaitUntil(() => transform.position.x == target.x);
        walking = false;
        if(pcScript.grabbingKey == true) //if player is using key, wait
        {
            yield return new WaitUntil(() => pcScript.grabbingKey == false);
        }
        if(pcScript.onPC == true) //if player is on the pc, invoke click of the pc once
        {
            // Runs the PC click on this component, and the wait for onPC to go false lets the
            // player's PC session close before the PC turns back on.
            StartCoroutine(pcScript.UsePC());
            yield return new WaitUntil(() => pcScript.onPC == false);
        }
        // Ends with walking true and the sprite hidden at the PC point; x already equals target,
        // so nothing moves.
        walking = true;
        humanSprite.enabled = false;
        pcAnim.SetBool("PC OFF", false);
        // Clears the stools script's switchFlipped flag as the last step, after the PC is back on.
        script.switchFlipped = false;
    }

    /// <summary>
    /// Matches GoFlipSwitch up to the stairs climb, then climbs the ladder and walks to the
    /// electrical box, ending visible, stopped and facing it with the Look animation.
    /// </summary>
    public IEnumerator GoSeeCar()
    {
        pcAnim.SetBool("PC OFF", true); //caso seja chamado na pc, e nao na eletrica, terá esse delay
        yield return new WaitUntil(() => pcDone == true);
        pcDone = false;
        transform.position = pcPoint.position;
        transform.localScale = new Vector3(1.33f, 1.33f, 1.33f);
        humanSprite.enabled = true;
        target = stairsDown.position;
        walking = true;
        yield return new WaitUntil(() => transform.position.x == target.x);
        walking = false;
        humanSprite.enabled = false;
        stairsDone = false;
        transform.position = stairsUp.position;
        transform.localScale = new Vector3(-1.33f, 1.33f, 1.33f);
        humanStairs.SetInteger("Up", 1);
        yield return new WaitUntil(() => stairsDone == true);
        stairsDone = false;
        humanStairs.SetInteger("Up", 0);
        humanSprite.enabled = true;
        target = ladderDown.position;
        walking = true;
        yield return new WaitUntil(() => transform.position.x == target.x);
        walking = false;
        humanSprite.enabled = false;
        ladderAnim.SetInteger("Human Up", 1);
        // The position jumps to the ladder top at once while the ladder animator plays, and the
        // sprite stays hidden until ladderDone.
        transform.position = ladderUp.position;
        transform.localScale = new Vector3(1.33f, 1.33f, 1.33f);
        // ladderDone is not reset in this coroutine, so once set it stays true for later runs.
        yield return new WaitUntil(() => ladderDone == true);
        humanSprite.enabled = true;
        target = elecBox.position;
        walking = true;
        yield return new WaitUntil(() => transform.position.x == target.x);
        walking = false;
        transform.localScale = new Vector3(-1.33f, 1.33f, 1.33f);
        // Look is left true, and nothing in this class resets it.
        humanAnim.SetBool("Look", true);
    }
}
