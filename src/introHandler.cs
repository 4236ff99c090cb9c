/*
 * Steps an intro animation forward one state per left-click and passes the count to the animator's
 * currentState parameter.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class introHandler : MonoBehaviour
{
    public int currentState;
    Animator introAnimator;
    bool lMouseDown;
    public bool endNow;
    // Start is called before the first frame update
    void Start()
    {
        introAnimator = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        // Clicks are counted only while the state is at most 6, so the last accepted click raises
        // it to 7 and later input is ignored.
        if (currentState <= 6)
        {
            if (Input.GetMouseButton(0))
            {
                if (Input.GetKey(KeyCode.Escape))
                {
                    endNow = true;
                }
                // lMouseDown makes a held button count once; the state advances again only after a
                // release and a new press.
                if (lMouseDown == false)
                {
                    lMouseDown = true;
                    currentState++;
                    introAnimator.SetInteger("currentState", currentState);
                }
            }
            else
            {
                if (lMouseDown == true)
                {
                    lMouseDown = false;
                }
            }
        }
    }
}
