using UnityEngine;
using UnityEngine.UI;
using UnityEngine.PostProcessing;

/// <summary>
/// Drives camera look, zoom, crouch and right-click free look. The camera pitches while playerBody
/// takes the yaw.
/// </summary>
public class PlayerLook : MonoBehaviour
{
    public float mouseSensitivity;
    public Transform playerBody;

    public PostProcessingProfile hurtProfile;
    PostProcessingProfile regularProfile;

    float fov;


    int crouchCount = 0;

    float xAxisClamp;

    bool isZoom;
    bool ctrlDown;

    bool rMouseDown;

    Vector3 oldCameraRotation;
    float oldXAxisClamp;

    KeyCode crouchCode = KeyCode.LeftControl;

    bool setRotation;

    Vector3 targetRotCam;
    Vector3 targetRotBody;
    // Start is called before the first frame update

    void Start()
    {
        // Keeps the starting profile so it can be restored after crouching.
        regularProfile = GetComponent<PostProcessingBehaviour>().profile;

        // The original field of view is restored when zoom is released.
        fov = GetComponent<Camera>().fieldOfView;
        
    }

    // Update is called once per frame
    void Update()
    {
        // Only rotation stops while paused. Zoom, crouch and right-click handling still run.
        if (!pauseMenu.gameIsPaused)
        RotateCamera();

        if (Input.GetMouseButton(2) || Input.GetKey(KeyCode.E))
        {
            // isZoom limits the field-of-view write to the frame the state changes.
            if (!isZoom)
            {
                GetComponent<Camera>().fieldOfView = 13f;
                isZoom = true;
            }
        }
        else
        {
            if (isZoom)
            {
                GetComponent<Camera>().fieldOfView = fov;
                isZoom = false;
            }
        }

        // Crouching drains 2 energy per second. A 0.016 s frame costs 0.032.
        if (Input.GetKey(crouchCode) || Input.GetKey(KeyCode.LeftShift))
        {
            GameObject.FindWithTag("ScoreController").GetComponent<scoreController>().setSpoons(-2f * Time.deltaTime);


            HandleCrouching(-0.4f);
        }
        else
        {
            HandleCrouching(0.4f);
        }

        // On press, saves the camera rotation and pitch. On release, setRotation makes RotateCamera
        // snap back to them.
        if (Input.GetMouseButton(1))
        {
            if (rMouseDown == false)
            {
                rMouseDown = true;

                oldCameraRotation = targetRotCam;
                oldXAxisClamp = xAxisClamp;

                Debug.Log("Pressed right click.");
            }
        }
        else
        {
            if (rMouseDown)
            {
                Debug.Log("Released right click.");

                setRotation = true;
                rMouseDown = false;
            }
        }
    }

    void RotateCamera()
    {
        float mouseX = Input.GetAxis("Mouse X") * mouseSensitivity;
        float mouseY = Input.GetAxis("Mouse Y") * mouseSensitivity;

        // The snap happens only on the first call after the right button is released, and the
        // pitch tracker goes back with the camera.
        if (setRotation)
        {
            targetRotCam = oldCameraRotation;
            xAxisClamp = oldXAxisClamp;
            setRotation = false;
        }

        else
            targetRotCam = transform.rotation.eulerAngles;

        targetRotBody = playerBody.rotation.eulerAngles;

        int bottomCameraLimit = -20;
        int topCameraLimit = 50;

        // Pitch is tracked separately because Euler x wraps at 0/360. It stays between -20 and 50,
        // with positive meaning down.
        xAxisClamp -= mouseY;

        // While the right button is held, yaw turns only the camera. Otherwise it turns the body.
        if (rMouseDown)
        {
            targetRotCam.x -= mouseY;
            targetRotCam.z = 0f;
            targetRotCam.y += mouseX;
        }
        else
        {
            targetRotCam.x -= mouseY;
            targetRotCam.z = 0f;
            targetRotBody.y += mouseX;
        }


        if (xAxisClamp > topCameraLimit)
        {
            xAxisClamp = topCameraLimit;

            targetRotCam.x = topCameraLimit;
        }
        else if (xAxisClamp < bottomCameraLimit)
        {
            xAxisClamp = bottomCameraLimit;

            // A pitch of -20 is stored as Euler x 340.
            targetRotCam.x = 360 + bottomCameraLimit;
        }

        transform.rotation = Quaternion.Euler(targetRotCam); //the IF statement above prevents the mouse from going over the "floor"

        playerBody.rotation = Quaternion.Euler(targetRotBody);
    }

    /// <summary>
    /// verticalSpeed is in units per second, negative when lowering. crouchCount counts the frames
    /// spent lowering, and each rising frame uses one of them up.
    /// </summary>
    void HandleCrouching(float verticalSpeed)
    {
        // Lowering only happens while the camera is at or above 1.86. Rising is always allowed.
        if (transform.position.y >= 1.86 || verticalSpeed > 0)
        {
            if (verticalSpeed < 0)
            {
                crouchCount++;

                // hurtProfile is shown on every lowering frame, and regularProfile returns on each
                // rising frame.
                GetComponent<PostProcessingBehaviour>().profile = hurtProfile;
            }
            else
            {
                if (crouchCount > 0)
                {
                    GetComponent<PostProcessingBehaviour>().profile = regularProfile;

                    crouchCount--;
                }
            }

            // Rising stops once the saved frames are used up, so the camera returns to about its
            // starting height.
            if (crouchCount > 0)
            {
                Vector3 newPos = transform.position;
                newPos.y += verticalSpeed * Time.deltaTime;

                transform.position = newPos;
            }
        }
    }
}
