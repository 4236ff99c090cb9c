/*
 * Lets the player straighten a crooked picture once. Until then, hovering swaps in a highlight
 * material and leaving restores the original. A click from under 5 units sets a fixed rotation and
 * records the result in PlayerStats.
 */
using UnityEngine;

public class pictureHandler : MonoBehaviour
{
    public bool isStraight;

    public Material highlightTexture;
    Material defaultTexture;
    Transform playerBody;
    int playerDistance = 5;
    // Start is called before the first frame update
    void Start()
    {
        defaultTexture = gameObject.GetComponent<MeshRenderer>().material;
        playerBody = GameObject.FindWithTag("Player").transform;
    }

    private void OnMouseOver()
    {
        // Hover checks no distance, so the highlight shows from any range even though a click
        // works only within 5 units.
        if (isStraight == false)
        {
            gameObject.GetComponent<MeshRenderer>().material = highlightTexture;
        }
    }

    private void OnMouseExit()
    {
        if (isStraight == false)
        {
            gameObject.GetComponent<MeshRenderer>().material = defaultTexture;
        }
    }

    private void OnMouseDown()
    {
        if (DistanceToPlayer() && isStraight == false)
        {

            gameObject.GetComponent<Transform>().rotation = Quaternion.Euler(0, -180, 90);

            gameObject.GetComponent<MeshRenderer>().material = defaultTexture;

            // The stat is set to 1 rather than incremented, so any number of straightened pictures
            // reads as one.
            PlayerStats.PicturesStraightened = 1;
            isStraight = true;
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
