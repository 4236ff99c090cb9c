/*
 * Makes a pickable item, which on Start adds itself to the trash or dish total in PlayerStats.
 * Hovering in range outlines it and shows objectName, and clicking stacks it on the stuffHand
 * object and raises the hand count. Touching a trigger tagged floor drops it from the hand and
 * lowers that count. SetClickable turns pickup, hover and the drop count on or off.
 */
using UnityEngine;
using UnityEngine.UI;

public class mouseOver : MonoBehaviour
{
    public bool placed;
    public bool trash = true;
    public bool specialMug;
    public string objectName = string.Empty;

    public Material outlineTexture;

    GameObject MouseOverHandler;
    Material regularTexture;
    GameObject scoreCounter;
    bool clickable = true;

    Transform playerBody;
    Transform stuffHand;

    bool fallen;

    int playerDistance = 3;
    // Start is called before the first frame update
    void Start()
    {
        regularTexture = gameObject.GetComponent<MeshRenderer>().material;

        playerBody = GameObject.FindWithTag("Player").transform;
        MouseOverHandler = GameObject.FindWithTag("object");

        stuffHand = GameObject.FindWithTag("stuffHand").transform;

        scoreCounter = GameObject.FindWithTag("ScoreController");

        // Every instance adds one to exactly one of the two totals when it starts.
        if (trash)
            PlayerStats.TotalTrash++;
        else
            PlayerStats.TotalDishes++;

        

    }

    private void OnTriggerEnter(Collider other)
    {
        // fallen keeps one drop from lowering the count twice; a new pickup clears it.
        if (other.tag == "floor" && fallen == false && clickable == true)
        {
            fallen = true;
            scoreCounter.GetComponent<scoreController>().setHandCount(-1);
            // Unparenting releases the item, so it stops following the hand.
            gameObject.GetComponent<Transform>().parent = null;
        }
    }

    private void OnMouseOver()
    {
        if (DistanceToPlayer() && clickable == true)
        {
            gameObject.GetComponent<MeshRenderer>().material = outlineTexture;

            MouseOverHandler.GetComponent<Text>().text = objectName;
        }
        
    }

    private void OnMouseExit()
    {
        gameObject.GetComponent<MeshRenderer>().material = regularTexture;

        MouseOverHandler.GetComponent<Text>().text = string.Empty;
    }

    private void OnMouseDown()
    {
        // An item already in the hand is not picked up again.
        if (DistanceToPlayer() && clickable == true && transform.parent != stuffHand)
        {
            fallen = false;


            scoreCounter.GetComponent<scoreController>().setHandCount(+1);
            int handCountNow = scoreCounter.GetComponent<scoreController>().getHandCount();

            Vector3 newStuffHand = stuffHand.position;

            // Each item sits 0.3 above the one before. After the increment, the first sits 0.5
            // above the hand and the third 1.1.
            newStuffHand.y = stuffHand.position.y + (0.2f + (0.3f * handCountNow));


            gameObject.GetComponent<Transform>().rotation = Quaternion.Euler(-90, 0, 0);
            gameObject.GetComponent<Transform>().position = newStuffHand;
            // Assigning the parent keeps the world position just set, so the item then moves with
            // the hand.
            gameObject.GetComponent<Transform>().parent = stuffHand;



        }
    }



    public void SetClickable(bool click)
    {
        clickable = click;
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
