/*
 * Outlines the door to the house on hover, with no floor check, and resets it while the street
 * handler runs an interaction animation. StartLevel loads the House scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class StreetDoor : MonoBehaviour
{
    [SerializeField] private SpriteRenderer sprite;
    [SerializeField] private Material naked;
    [SerializeField] private Material outlined;
    [SerializeField] private InputHandlerStreet script;

    private void Start()
    {
        // The handler is looked up by the object name Input Handler, replacing any value set in
        // the inspector.
        script = GameObject.Find("Input Handler").GetComponent<InputHandlerStreet>();
        sprite = GetComponent<SpriteRenderer>();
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
        sprite.material = outlined;
    }

    void OnMouseExit()
    {
        sprite.material = naked;
    }

    public void StartLevel()
    {
        Debug.Log("Load House");
        SceneManager.LoadScene("House");
    }
}
