/*
 * Toggles a light when the player clicks this switch from less than 3 units away, and turns the
 * switch model to match.
 */
using UnityEngine;

public class lightHandler : MonoBehaviour
{

    public GameObject lightSource;
    public GameObject actualSwitch;

    Transform playerBody;
    int playerDistance = 3;

    /// <summary>
    /// The two switch poses differ only by 180 degrees about Z.
    /// </summary>
    Vector3 lightOff = new Vector3(-90f, 0f, 180f);
    Vector3 lightOn = new Vector3(-90f, 0f, 0f);
    // Start is called before the first frame update
    void Start()
    {
        playerBody = GameObject.FindWithTag("Player").transform;
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void OnMouseDown()
    {
        if (DistanceToPlayer())
        {
            // The light's own active state decides the direction, not a stored flag, so a light
            // switched off elsewhere comes on with the next click.
            if (lightSource.activeSelf)
            {
                actualSwitch.transform.rotation = Quaternion.Euler(lightOff);
                lightSource.SetActive(false);
            }
            else
            {
                actualSwitch.transform.rotation = Quaternion.Euler(lightOn);
                lightSource.SetActive(true);
            }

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
