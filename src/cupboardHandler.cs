/*
 * Opens or closes a cupboard by toggling the isOpen animator flag on its hinge. A click counts
 * only when the player is closer than playerDistance, which is 4 by default and can be set per
 * cupboard.
 */
using UnityEngine;

public class cupboardHandler : MonoBehaviour
{
    Transform playerBody;

    Animator cupboardAnimator;

    public GameObject cupboardHinge;
    public int playerDistance = 4;

    // Start is called before the first frame update
    void Start()
    {
        playerBody = GameObject.FindWithTag("Player").transform;

        cupboardAnimator = cupboardHinge.GetComponent<Animator>();
    }

    private void OnMouseDown()
    {
        if (DistanceToPlayer())
        {
            // Writing the inverse of the current flag makes each click flip the state.
            cupboardAnimator.SetBool("isOpen", !cupboardAnimator.GetBool("isOpen"));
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
