/*
 * Makes a clickable menu object. It shows the outline material while the pointer is over it,
 * restores the material captured in Start when the pointer leaves, and on click runs the action
 * chosen by mode.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class startGame : MonoBehaviour
{
    public Material outlineTexture;
    private Material regularTexture;
    public int mode;
    // Start is called before the first frame update
    void Start()
    {
        regularTexture = GetComponent<MeshRenderer>().material;
    }

    void OnMouseOver()
    {
        GetComponent<MeshRenderer>().material = outlineTexture; 
    }

    void OnMouseExit()
    {
        GetComponent<MeshRenderer>().material = regularTexture;
    }

    void OnMouseDown()
    {

        Debug.Log("click");
        // 0 loads the next scene by build index, 1 shows the canvas tagged Options, 2 only logs, 3
        // quits; other values do nothing.
        switch (mode){

            case 0:
                SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex + 1);
                break;

            case 1:
                GameObject.FindGameObjectWithTag("Options").GetComponent<Canvas>().enabled = true;
                Debug.Log("(Options");
                break;
            
            case 2:
                Debug.Log("About");
                break;

            case 3:
                Debug.Log("Quit");
                Application.Quit();
                break;
        }


    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
