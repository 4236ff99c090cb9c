using UnityEngine;

public class PlayerMove : MonoBehaviour
{
    CharacterController charControl;
    public float walkSpeed;

    public GameObject mainCamera;

    Animator cane;

    GameObject scoreCounter;

    public bool isMoving;
    // Start is called before the first frame update
    void Start()
    {
        scoreCounter = GameObject.FindWithTag("ScoreController");
        cane = GameObject.FindWithTag("Cane").GetComponent<Animator>();
    }
    /// <summary>
    /// Reads the CharacterController in Awake, before any Start uses it.
    /// </summary>
    private void Awake()
    {
        charControl = GetComponent<CharacterController>();
    }


    void Update()
    {
        MovePlayer();
    }

    void MovePlayer()
    {
        
        float moveHorizontal = Input.GetAxis("Horizontal");
        float moveVertical = Input.GetAxis("Vertical");

        // Moving whenever either axis is not 0, so opposite inputs such as (1, -1) count as moving.
        if ((moveHorizontal != 0 || moveVertical != 0) && isMoving == false)
        {
            cane.SetBool("isMoving", true);
            isMoving = true;
        }

        else if (moveHorizontal == 0 && moveVertical == 0 && isMoving == true)
        {
            cane.SetBool("isMoving", false);
            isMoving = false;
        }

        float modifier = 0f;
        AnimatorStateInfo stateInfo = cane.GetCurrentAnimatorStateInfo(0);

        // Moves at full speed only in the "walkCycle_cane2" state and at 0.2 in other states. The
        // cane sound plays once per visit to another state.
        if (stateInfo.IsName("walkCycle_cane2"))
        {
            GameObject.FindWithTag("Cane").GetComponent<caneSoundHandler>().resetSound();
            modifier = 1f;
        }

        else
        {
            GameObject.FindWithTag("Cane").GetComponent<caneSoundHandler>().PlaySound();

            modifier = 0.2f;
        }

        Vector3 moveDirectionX = transform.right * moveHorizontal * walkSpeed * modifier;
        Vector3 moveDirectionZ = transform.forward * moveVertical * walkSpeed * modifier;
        // SimpleMove takes velocity in units per second and applies gravity.
        charControl.SimpleMove(moveDirectionX);
        charControl.SimpleMove(moveDirectionZ);


        // Energy cost per second is (|h|+|v|) × difficulty × modifier, scaled by the frame time.
        // Full forward at difficulty 0.3 and full speed costs 0.3 a second, and nothing while paused.
        float spoonLoss = Mathf.Abs(moveHorizontal) + Mathf.Abs(moveVertical);

        float manualDifficulty = scoreCounter.GetComponent<scoreController>().difficulty * Time.deltaTime;

        scoreCounter.GetComponent<scoreController>().setSpoons((spoonLoss * manualDifficulty * -1f) * modifier);
    }
}
