using UnityEngine;
using UnityEngine.InputSystem;
using System.Collections;

public class InputHandlerStreet : MonoBehaviour
{
    [Header("Player")]
    [SerializeField]
    private Transform playerSpawn;
    [SerializeField]
    private GameObject player;
    [SerializeField]
    private SpriteRenderer playerSprite;
    [SerializeField]
    private Animator playerAnimator;
    [Header("Walking")]
    [SerializeField]
    public Camera mainCamera;
    [SerializeField]
    private float playerSpeed;
    [SerializeField]
    public Vector2 clickPosition; //Click invoke move coroutine, pega Vector2 e envia pra ele
    [SerializeField]
    public Vector2 targetPosition; //vetor a ser utilizado para direcionar o player
    [Header("Interacting")]
    [SerializeField]
    private StreetInteractablesManager manager; //script onde invoca o interativo
    [SerializeField]
    public bool moving; //Script to analyze if it's walking or not
    [SerializeField]
    public bool interacting;
    [SerializeField]
    public bool interactAnim; //animacao bool, precisa ser publico para interactablemanager poder utilizar
    [SerializeField]
    public int currentFloor; //1 => Rua/Corredor, 2 => sala, 3 => quarto, 4 => terraço.
    [SerializeField]
    private GarageInteracts garage;
    [SerializeField]
    public bool garageLock;
    [SerializeField]
    private SwitchAndStools stools;
    [SerializeField]
    public bool switchLock;
    [SerializeField]
    private PCandKey pc;
    [SerializeField]
    public bool pcLock;
    [SerializeField]
    public bool hasKey;
    [SerializeField]
    public bool usedKey;

    void Start()
    {
        currentFloor = 1;
    }
    void Update()
    {
        if(moving == true && player.transform.position.x != clickPosition.x) //move coroutine
        {
            var step = playerSpeed * Time.deltaTime;
            targetPosition = new Vector2(clickPosition.x, player.transform.position.y);
            player.transform.position = Vector2.MoveTowards(player.transform.position, targetPosition, step);
            playerAnimator.SetInteger("Walking", 1);
            if(targetPosition.x < player.transform.position.x) //The flip of the player
            {
                player.transform.localScale = new Vector3(1.33f, 1.33f, 1.33f);
            }
            else if(targetPosition.x > player.transform.position.x)
            {
                player.transform.localScale = new Vector3(-1.33f, 1.33f, 1.33f);
            }
            else
            {
                player.transform.localScale = player.transform.localScale;
            }
        }
        else
        {
            moving = false;
            playerAnimator.SetInteger("Walking", 0);
        }

    }

    public void OnClick(InputAction.CallbackContext context) //leitura de input
    {
        if (!context.started) 
        {
            return;
        }
        Debug.Log("OnClick");        
        var hit2D = Physics2D.GetRayIntersection(mainCamera.ScreenPointToRay(Mouse.current.position.ReadValue())); //raycast

        if(hit2D.collider != null)
        {
            if (hit2D.collider.gameObject.layer == LayerMask.NameToLayer("Interactable") && interacting == false)
            {
                Debug.Log("Hit Interactable");
                if (currentInteract != null) //caso clique de novo no caminho ele cancela o interaction anterior.
                {
                    StopCoroutine(currentInteract);
                }
                currentInteract = GoToInteractable(hit2D.collider.gameObject);
                StartCoroutine(currentInteract);
            }
            else if(hit2D.collider.gameObject.layer == LayerMask.NameToLayer("Walkable") && hit2D.collider.gameObject.CompareTag("Unlocked") && interacting == false)
            {
                Debug.Log("Walking to click position"); 
                clickPosition = Camera.main.ScreenToWorldPoint(Input.mousePosition); //recebe a posição do click do mouse e envia pra esse Vector2, os outros scripts
                moving = true;                                                                              //utilizam desse Vector2 como referencia da posição
            }                                                                                                     //a ser clicada
        }
        else
        {
            Debug.Log("Hit nothing");
        }
    }

    public IEnumerator GoToInteractable(GameObject target)
    {
        moving = true;
        Vector2 startPoint = target.transform.GetChild(0).transform.position;
        clickPosition = startPoint;
        yield return new WaitUntil(() => player.transform.position.x == startPoint.x);
        moving = false;
        interacting = true;
        interactAnim = true;
        manager.Invoke(target);
        currentInteract = null;
    }   

    private IEnumerator currentInteract; //detects for the last ran coroutine when one is running
}
