/*
 * One heart slot in the HP bar, numbered myNumber. The slot is unlocked when the stored "del"
 * value is at least myNumber. For example, with del 3, heart 4 shows the lock in initHeart.
 * updateHPDisplay hides locked slots, clears every lock, and fills a heart when currentHP is at
 * least myNumber.
 */
using UnityEngine;

public class obj_HPHeart : MonoBehaviour {

    public GameObject heartContainer;
    public GameObject heartFull ;
    public GameObject lockObject;
    public int myNumber;

    public void initHeart()
    {
        if (GlobatData.GetDBInt("del") >= myNumber)
        {
            heartContainer.SetActive(true);
            lockObject.SetActive(false);
            heartFull.SetActive(false);
        }
        else
        {
            heartContainer.SetActive(true);
            lockObject.SetActive(true);
            heartFull.SetActive(false);
        }
    }

    public void updateHPDisplay(int currentHP)
    {
        if (GlobatData.GetDBInt("del") >= myNumber)
        {
            heartContainer.SetActive(true);
        }
        else
        {
            heartContainer.SetActive(false);
        }
        // The lock is hidden in both cases, because locked slots are already hidden through their
        // container.
        lockObject.SetActive(false);
        if (currentHP >= myNumber )
        {
            
            heartFull.SetActive(true);
        }
        else
        {
            heartFull.SetActive(false);
        }
    }
}
