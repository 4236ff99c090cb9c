/*
 * Acts as a drop target for the items the player carries. A click within reach moves the last item
 * in the hand onto this object, but only when the item's trash flag matches this target's. Items
 * dropped here become children of it, and CleanDishes later moves every child onto the object
 * tagged Dishrack, counting each one in the score and stats. Start must find objects tagged
 * Player, stuffHand and ScoreController, which the other methods use.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class trashHandler : MonoBehaviour
{
    /// <summary>
    /// Compared with the carried item's mouseOver.trash; a match is the only case in which the item
    /// is accepted.
    /// </summary>
    public bool trash = true;
    public Material cleanTexture;
    public Material specialMug;
    private GameObject scoreCounter;
    private Transform playerBody;        //Variable to store a reference to the player game object
    private int playerDistance = 4;     //Distance before the player can "pick up" checks indirectly
    System.Random rnd = new System.Random();
    GameObject stuffHand;
    int dishCount = 0;

    void Start(){
        playerBody = GameObject.FindWithTag("Player").transform;     //Get the reference to the player game object (assumes we tag it with Player)
        stuffHand = GameObject.FindWithTag("stuffHand");
        scoreCounter = GameObject.FindWithTag("ScoreController");
    }

    void OnMouseDown(){
        
        if(DistanceToPlayer()){
            // The hand's children are copied into a list, and the last child in sibling order is
            // the one dropped.
            List<GameObject> handDishes = new List<GameObject>();
            foreach (Transform child in stuffHand.transform){
                handDishes.Add(child.gameObject);
            }
            if(handDishes.Count > 0){
                if(handDishes[handDishes.Count-1].GetComponent<mouseOver>().trash == trash){
                    if(trash){
                        PlayerStats.TrashDumped++;
                    }
                    // System.Random.Next excludes its upper bound, so the offset runs from -0.20
                    // to 0.19 in x and from -0.30 to 0.29 in z around the target, scattering
                    // dropped items.
                    float z =  rnd.Next(-30,30);
                    float x =  rnd.Next(-20,20);
                    Vector3 randomOffset = new Vector3(x*0.01f,0,z*0.01f);    
                        
                    handDishes[handDishes.Count-1].GetComponent<mouseOver>().placed = true;
                    handDishes[handDishes.Count-1].GetComponent<mouseOver>().SetClickable(false);
                    scoreCounter.GetComponent<scoreController>().setScore(1);
                    scoreCounter.GetComponent<scoreController>().setHandCount(-1);
                    Vector3 dropPosition = gameObject.GetComponent<Transform>().position + randomOffset;
                    // The item is lifted 0.5 units above the target before being parented to it,
                    // which is what lets CleanDishes find it later.
                    dropPosition.y = dropPosition.y+0.5f;
                    handDishes[handDishes.Count-1].transform.position = dropPosition;
                    handDishes[handDishes.Count-1].transform.parent = gameObject.GetComponent<Transform>();
                }
                else
                {
                    Debug.Log("Wrong Place!");
                }
            }
            else{
                Debug.Log("Hand is Empty!!");
            }
        }
        
    }
    
    public void CleanDishes(){
        List<GameObject> stuffPile = new List<GameObject>();
        // Children are copied first because reparenting them to the dishrack inside the loop would
        // change the collection being enumerated.
        foreach (Transform child in gameObject.GetComponent<Transform>()){//Puts things in pile into a list
            stuffPile.Add(child.gameObject);
        }
        if(stuffPile.Count>0){
            Vector3 zeroRot = new Vector3(0,0,0);   //dish rotation
            Transform dishrack = GameObject.FindWithTag ("Dishrack").GetComponent<Transform>();
            PlayerStats.DishesWashed += stuffPile.Count;
            for(int i = 0; i < stuffPile.Count; i++){
                // Items stack 0.3 units apart from the rack's position, so the third item (i = 2)
                // sits 0.6 units up.
                Vector3 stackOffset =  new Vector3(0,i*0.3f,0);
                scoreCounter.GetComponent<scoreController>().setScore(1);
                scoreCounter.GetComponent<scoreController>().setSpoons(-1);
                if (stuffPile[i].GetComponent<mouseOver>().specialMug){
                    stuffPile[i].GetComponent<MeshRenderer>().material = specialMug;
                }
                else
                {
                    stuffPile[i].GetComponent<MeshRenderer>().material = cleanTexture;
                }
                //disable clickable check
                stuffPile[i].GetComponent<mouseOver>().SetClickable(false);
                stuffPile[i].transform.rotation = Quaternion.Euler(zeroRot);
                stuffPile[i].transform.position = dishrack.position+stackOffset;
                stuffPile[i].transform.parent = dishrack;
            }
        }
    }
    
    private bool DistanceToPlayer(){
        // Strict comparison: at exactly 4 units the click is ignored.
        if(Vector3.Distance(gameObject.GetComponent<Transform>().position, playerBody.position) < playerDistance)
        {
            return(true);
        }
        else
        {
            return(false);
        }
    }   
}
