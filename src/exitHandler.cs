using UnityEngine;
using UnityEngine.SceneManagement;

public class exitHandler : MonoBehaviour
{
    // Update is called once per frame
    void Update()
    {
        // GetKey is true on every frame Escape is held, and each such frame loads build index 0.
        if (Input.GetKey(KeyCode.Escape))
        {
            Debug.Log("ESC");
            SceneManager.LoadScene(0);
        }
    }
}
