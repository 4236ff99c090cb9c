using UnityEngine;

public class skipOpening : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // enable cursor if not enabled
        if(Cursor.visible == false){
            // Hides this opening canvas when the cursor was hidden, e.g. on returning from the
            // game.
            gameObject.GetComponent<Canvas>().enabled = false;
            Cursor.visible = true;
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Escape dismisses the opening overlay.
        if(Input.GetKeyDown(KeyCode.Escape)){
            gameObject.GetComponent<Canvas>().enabled = false;
        }
    }
}
