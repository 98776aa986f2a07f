/*
 * Spawns falling enemies. SpawnMe is called on a template: it clones the template under root,
 * registers the clone with gameCTL and configures only the clone. It picks a random X between the
 * enemy edges, sets up a per-type side-to-side sweep of the sub sprite, and attaches the enemy
 * profile. It then tweens the clone from the top edge's Y down to the bottom edge's Y. Hits and
 * damage are handled by obj_EnemySubObj.
 */
using UnityEngine;

public class obj_Enemy : MonoBehaviour {

    public ctl_Game gameCTL;

    public GameObject myContainer;

    public obj_EnemySubObj mySubObject;

    public TweenPosition myMovePos;

    public TweenPosition myMovePosSub;

    public TweenScale myScaleSub;


    public void SpawnMe(GameObject root,EnemyObject.EnemyObjID eID)
    {
        GameObject c = NGUITools.AddChild(root, this.gameObject);
        c.SetActive(false);
        gameCTL.addToObjList(c);
        obj_Enemy eController = c.GetComponent<obj_Enemy>();
        obj_EnemySubObj subController = eController.mySubObject;
        // The CTHULHU case narrows each side by 200. For example, edges at x 500 and -500 become
        // 300 and -300.
        float pos_ranX= GlobatData.rndValue((int)gameCTL.enemyEdgeRight.localPosition.x , (int)gameCTL.enemyEdgeLeft.localPosition.x );

        //CTHULHU
        if (eID == EnemyObject.EnemyObjID.EOID_CTHULHU) {
            pos_ranX = GlobatData.rndValue((int)gameCTL.enemyEdgeRight.localPosition.x - 200, (int)gameCTL.enemyEdgeLeft.localPosition.x +200);
            // Sweeps the sub sprite from +100 to -100 over 4 seconds. The sprite starts at the
            // from point so it does not jump when the tween begins.
            eController.myMovePosSub.from = new Vector3(100, 0, 0);
            eController.myMovePosSub.to = new Vector3(-100, 0, 0);
            eController.myMovePosSub.duration = 4;
            subController.mySprite.transform.localPosition = eController.myMovePosSub.from;
            eController.myMovePosSub.enabled = true;
        }

        if (eID == EnemyObject.EnemyObjID.EOID_CUT)
        {
            // CUT always spawns at X 0, and its sub sprite sweeps the wider span from 800 to -800.
            pos_ranX = 0;
            eController.myMovePosSub.from = new Vector3(800, 0, 0);
            eController.myMovePosSub.to = new Vector3(-800, 0, 0);
            eController.myMovePosSub.duration = 4;
            subController.mySprite.transform.localPosition = eController.myMovePosSub.from;
            eController.myMovePosSub.enabled = true;
        }

        if (eID == EnemyObject.EnemyObjID.EOID_HOME)
        {
            // Narrows both ends by the width of this template's sprite, not the clone's sprite.
            pos_ranX = GlobatData.rndValue(
                 (int)gameCTL.enemyEdgeRight.localPosition.x- mySubObject.mySprite.width,
                 (int)gameCTL.enemyEdgeLeft.localPosition.x+ mySubObject.mySprite.width);
        }

        float pos_y = gameCTL.enemyEdgeRight.localPosition.y;
        float pos_end_Y = gameCTL.enemyEdgeBottom.localPosition.y;

        // The profile must be set first, because the sprite name and initMe both read it.
        subController.myProfile = EnemyObject.getEnemyObjectByID(eID);
        subController.mySprite.spriteName = subController.myProfile.mySpriteName[0];
        
        eController.myMovePos.from = new Vector3(pos_ranX, pos_y, 0.0f);
        subController.initMe();
        // The clone is placed at the tween start before it is activated, so its first visible
        // frame is already at the top.
        c.transform.localPosition = eController.myMovePos.from;
        c.SetActive(true);
        eController.myMovePos.to = new Vector3(pos_ranX, pos_end_Y, 0.0f);
        // Duration is a roll from 4 to 8 scaled by mySpeed. For example, a roll of 6 with mySpeed
        // 0.5 gives 3 seconds.
        eController.myMovePos.duration = GlobatData.rndValue(4, 8) * subController.myProfile.mySpeed;
        
        eController.myMovePos.PlayForward();
    }

    public void MoveDone()
    {
        Object.DestroyObject(gameObject);
    }

    void OnTriggerExit(Collider other)
    {
    }
}
