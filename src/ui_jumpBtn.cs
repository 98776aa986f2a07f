/*
 * Left or right on-screen button. Any press or release first hides the first-time guide and stores
 * "dfg" as 1. Only a press fires a bullet, and only for CONTROLLER. Each press and release mirrors
 * into gameCTL's left or right press flag.
 */
using UnityEngine;

public class ui_jumpBtn : MonoBehaviour {

    public ctl_Game gameCTL;

    public bool isRightBtn;

    void OnPress(bool bpress)
    {             
        if (gameCTL.firstGuide.activeSelf)
        {
            GlobatData.SetDBInt("dfg", 1);
            gameCTL.firstGuide.SetActive(false);
        }
        if (bpress && (gameCTL.gPlayer.pID == PlayerObject.PlayerObjID.POID_CONTROLLER))
        {
            gameCTL.putBullet();            
        }
        if (isRightBtn)
        {
            gameCTL.fIsRightBtnPress = bpress;
        }
        else
        {
            gameCTL.fIsLeftBtnPress = bpress;
        }
    }
}
