using UnityEngine;

public class menuController : MonoBehaviour
{
    /// <summary>
    /// Unlocks the cursor in Awake so menu buttons are usable after gameplay has locked it.
    /// </summary>
    private void Awake()
    {
        Cursor.lockState = CursorLockMode.None;
    }
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
