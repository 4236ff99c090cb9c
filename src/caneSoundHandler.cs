using UnityEngine;

public class caneSoundHandler : MonoBehaviour
{
    public AudioClip caneSound;
    bool canPlay;
    public AudioSource caneSource;
    // Start is called before the first frame update
    void Start()
    {
        caneSource.clip = caneSound;
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    /// <summary>
    /// Plays at most once per resetSound call. canPlay starts false, so nothing plays before the
    /// first reset.
    /// </summary>
    public void PlaySound()
    {
        if (canPlay == true)
        {
            caneSource.PlayDelayed(0.5f);
            canPlay = false;
        }
    }
    public void resetSound()
    {
        canPlay = true;
    }
}
