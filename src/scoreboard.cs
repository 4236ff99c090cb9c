/*
 * Fills the scoreboard text fields once at Start from the static PlayerStats counters, showing
 * washed and dumped counts beside their totals.
 */
using UnityEngine;
using UnityEngine.UI;

public class scoreboard : MonoBehaviour
{
    public GameObject dishesScore;
    public GameObject dishesTotal;

    public GameObject trashScore;
    public GameObject trashTotal;

    public GameObject picturesScore;

    // Start is called before the first frame update
    void Start()
    {
        dishesScore.GetComponent<Text>().text = PlayerStats.DishesWashed.ToString();
        dishesTotal.GetComponent<Text>().text = PlayerStats.TotalDishes.ToString();
        trashScore.GetComponent<Text>().text = PlayerStats.TrashDumped.ToString();
        trashTotal.GetComponent<Text>().text = PlayerStats.TotalTrash.ToString();

        // The picture line is written only when the stat is exactly 1; otherwise it keeps the text
        // the scene gave it.
        if (PlayerStats.PicturesStraightened == 1)
        {
            picturesScore.GetComponent<Text>().text = "Pictures Straightened       1 / 1";
        }
    }
}
