using UnityEngine;
using UnityEngine.UI;
using System;
using UnityEngine.SceneManagement;

public class scoreController : MonoBehaviour
{
    public Text scoreText;
    public Text spoonText;

    int scoreCountOld = 0;
    int scoreCountNew = 1; //anders wordt de overschrijding toegevoegd (bij scorecountNew = scorecountOld)
    int handCount = 0;

    float spoonCountNew = 100f;
    float spoonCountOld = 100f;

    GameObject spoonControllerObject;

    /// <summary>
    /// PlayerMove uses this as the energy cost per second of full input.
    /// </summary>
    public float difficulty = 0.3f;

    // Start is called before the first frame update
    void Start()
    {
        spoonControllerObject = GameObject.FindWithTag("Spoons");
    }

    /// <summary>
    /// Clamped at 0 so extra drops never push the hand count negative.
    /// </summary>
    public void setHandCount(int i)
    {
        handCount += i;

        if (handCount < 0)
        {
            handCount = 0;
        }
    }

    public int getHandCount()
    {
        return handCount;
    }

    public void setScore( int scoreSet)
    {
        scoreCountOld = scoreCountOld + scoreSet;
    }

    /// <summary>
    /// spoons is a change, not a new value. Callers pass negative amounts to drain.
    /// </summary>
    public void setSpoons( float spoons)
    {
        spoonCountOld = spoonCountOld + spoons;
    }

    // Update is called once per frame
    void Update()
    {
        if (scoreCountOld != scoreCountNew)
        {
            scoreCountNew = scoreCountOld;

            scoreText.text = scoreCountNew.ToString();
        }

        // The UI updates only when the rounded value changes, e.g. 99.6 to 99.4 shows 100 then 99.
        // spoonCountNew lags until then.
        if (Math.Round(spoonCountOld) != Math.Round(spoonCountNew))
        {
            spoonControllerObject.GetComponent<spoonController>().setSpoons(spoonCountOld);
            spoonCountNew = spoonCountOld;
            spoonText.text = "(" + ((int)spoonCountNew).ToString() + "%)";
        }

        // Checks the lagging value. Game over loads the next scene in build order.
        if (spoonCountNew <= 0)
        {
            Debug.Log("Game Over");

            SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex + 1);
        }
    }
}
