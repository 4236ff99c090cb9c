using UnityEngine;

public class openOnClick : MonoBehaviour
{
    public AnimationClip cupboardOpen;
    public AnimationClip cupboardClose;
    Animation anim;
    // Start is called before the first frame update
    void Start()
    {
        // Expects a legacy Animation component on this object.
        anim = GetComponent<Animation>();
    }

    private void OnMouseDown()
    {
        Debug.Log("AA");
        // Sets the default clip of the legacy Animation component.
        anim.clip = cupboardOpen;
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
