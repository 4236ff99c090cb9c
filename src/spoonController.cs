using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Drives the five-icon energy meter from a value, each icon covering 20 and shown in halves of 10.
/// </summary>
public class spoonController : MonoBehaviour
{
    public Sprite fullSpoon;
    public Sprite halfSpoon;
    public Sprite noSpoon;
    public GameObject spoonN1;
    public GameObject spoonN2;
    public GameObject spoonN3;
    public GameObject spoonN4;
    public GameObject spoonN5;
    GameObject scoreCounter;
    // 0:empty, 1:half, 2:full
    int spoon1 = 2;
    int spoon2 = 2;
    int spoon3 = 2;
    int spoon4 = 2;
    int spoon5 = 2;



    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void setSpoons(float spoons){
        
        // Danger stays on once set; nothing here turns it off.
        if(spoons < 10f){
            this.GetComponent<Animator>().SetBool("danger",true);
        } 
        
        // setPoint is the icon index holding the boundary; icons below are full, above are empty.
        // It comes from nearest, so both agree. Example: 70 gives nearest 7 and setPoint 4, so
        // icons 1-3 full, 4 half, 5 empty; 90 gives icons 1-4 full, 5 half.
        int nearest = (int)(Mathf.Round(spoons)/10f);
        float setPoint = Mathf.Ceil(nearest/2f);
        for(int i=1;i<6;i++){
            if(setPoint < i){
                setSpoon(i,0);
            }else if(setPoint > i){
                setSpoon(i,2);
            } else if(nearest%2 == 0){
                setSpoon(i,2);
            }else{
                setSpoon(i,1);
            }           
        }
    }

    
    private void setSpoon(int spoon, int setting){
        Sprite tempsprite;
        if(setting == 0){
            tempsprite = noSpoon;
        } else if(setting ==1){
            tempsprite = halfSpoon;
        } else{
            tempsprite = fullSpoon;
        }
        // Spoon numbers outside 1 to 5 are ignored.
        switch (spoon){
            case 1:
                spoon1 = setting;
                setSprite(spoonN1,tempsprite);
                break;        
            case 2:
                spoon2 = setting;
                setSprite(spoonN2,tempsprite);
                break;        
            case 3:
                spoon3 = setting;
                setSprite(spoonN3,tempsprite);
                break;        
            case 4:
                spoon4 = setting;
                setSprite(spoonN4,tempsprite);
                break;        
            case 5:
                spoon5 = setting;
                setSprite(spoonN5,tempsprite);
                break;        
        }
            
    }

    private void setSprite(GameObject spoon, Sprite sprite){
        spoon.GetComponent<Image>().sprite = sprite;
    }
}
