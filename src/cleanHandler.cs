/*
 * Lets the player clean dishes by clicking this object. Within range, hovering swaps in an outline
 * material and shows a label in the shared text object, and leaving restores both. A click in
 * range calls CleanDishes on the trashHandler of the object tagged Sink.
 */
using UnityEngine;
using UnityEngine.UI;

public class cleanHandler : MonoBehaviour
{
    
    public Material outlineTexture;

    
    GameObject MouseOverHandler;
    Material regularTexture;
    Transform playerBody;
    /// <summary>
    /// The distance check is strict, so a player exactly 3 units away is out of reach.
    /// </summary>
    int playerDistance = 3;
    // Start is called before the first frame update
    void Start()
    {
        MouseOverHandler = GameObject.FindWithTag("object");

        regularTexture = gameObject.GetComponent<MeshRenderer>().material;
        
        

        playerBody = GameObject.FindWithTag("Player").transform;
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void OnMouseOver()
    {
        if (DistanceToPlayer())
        {
            gameObject.GetComponent<MeshRenderer>().material = outlineTexture;

            MouseOverHandler.GetComponent<Text>().text = "Clean Dishes";
        }
        
    }

    private void OnMouseExit()
    {
        // Exit clears the label and material even when the hover was out of range and changed
        // nothing.
        MouseOverHandler.GetComponent<Text>().text = string.Empty;

        gameObject.GetComponent<MeshRenderer>().material = regularTexture;
    }

    private void OnMouseDown()
    {
        if (DistanceToPlayer())
        {
            GameObject.FindWithTag("Sink").GetComponent<trashHandler>().CleanDishes();
        }
    }


    private bool DistanceToPlayer()
    {
        if (Vector3.Distance(transform.position, playerBody.position) < playerDistance)
        {
            return true;
        }
        else
            return false;
    }
}
