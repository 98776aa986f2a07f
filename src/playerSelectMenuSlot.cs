/*
 * One slot in the player select menu. setMySlot hides the slot for IDs at or past POID_LOCK.
 * Otherwise it shows the character's icon and a lock according to GlobatData.GetUnlock. A click
 * plays a sound and hands the ID and its unlocked state to the menu.
 */
using UnityEngine;

public class playerSelectMenuSlot : MonoBehaviour {

    public ctl_PlayerSelectMenu menuCTL;

    public PlayerObject.PlayerObjID myID;

    public GameObject myContainer;

    public UISprite myIcon;

    public UISprite myLock;

    private bool isEnable=false;

    public void setMySlot(PlayerObject.PlayerObjID pID)
    {
        myID = pID;
        // Relies on enum order. Every ID declared at or after POID_LOCK has no slot.
        if (myID >= PlayerObject.PlayerObjID.POID_LOCK)
        {
            myContainer.SetActive(false);
        }
        else
        {
            myContainer.SetActive(true);
            myIcon.spriteName = PlayerObject.getPlayerObjectByID(myID).spriteName;
            if (GlobatData.GetUnlock(myID))
            {
                setIsEnable(true);
            }
            else
            {
                setIsEnable(false);
            }
        }
    }

    /// <summary>
    /// The lock sprite is the inverse of isEnable.
    /// </summary>
    public void setIsEnable(bool sw)
    {
        isEnable = sw;
        if (isEnable)
        {
            myLock.enabled = false;
        }
        else
        {
            myLock.enabled = true;
        }
    }

    void OnClick()
    {
        menuCTL.am.playSound(menuCTL.am.SFX_SelectBtnClick);

        // Locked characters are still reported on click, and the menu decides what to do with the
        // flag.
        menuCTL.updatePlayerCharacterDisplay(myID, isEnable);
        
    }
}
