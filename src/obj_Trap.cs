/*
 * Hazards spawned by enemies. All three kinds handle player contact the same way: the player fails
 * unless they are TANK, and the trap is destroyed either way. A skull also removes itself 3
 * seconds after Start. Wifi and like rely on MoveDone, which destroys the object when called.
 */
using UnityEngine;

public class obj_Trap : MonoBehaviour {

    public enum TrapID
    {
        TPID_SKULL,
        BULLET_WIFI,
        BULLET_LIKE,
    }
    public ctl_Game gameCTL;
    public TrapID myTrapID;

    // Use this for initialization
    void Start()
    {
        if (myTrapID == TrapID.TPID_SKULL)
        {
            // Skulls always expire after 3 seconds if nothing touches them.
            Object.DestroyObject(gameObject, 3);
        }
    }

    public void MoveDone()
    {
        Object.DestroyObject(gameObject);
    }

    void OnTriggerEnter(Collider other)
    {
        switch (myTrapID)
        {
            case TrapID.TPID_SKULL:
                if (other.gameObject.CompareTag("Player"))
                {
                    // TANK is immune, but the trap is still consumed on contact.
                    if (gameCTL.gPlayer.pID != PlayerObject.PlayerObjID.POID_TANK)
                    {
                        gameCTL.playerFail(true);
                    }
                    Object.DestroyObject(gameObject);
                }
                break;
            case TrapID.BULLET_WIFI:
                if (other.gameObject.CompareTag("Player"))
                {
                    if (gameCTL.gPlayer.pID != PlayerObject.PlayerObjID.POID_TANK)
                    {
                        gameCTL.playerFail(true);
                    }
                    Object.DestroyObject(gameObject);
                }
                break;
            case TrapID.BULLET_LIKE:
                if (other.gameObject.CompareTag("Player"))
                {
                    if (gameCTL.gPlayer.pID != PlayerObject.PlayerObjID.POID_TANK)
                    {
                        gameCTL.playerFail(true);
                    }
                    Object.DestroyObject(gameObject);
                }
                break;
        }
    }
}
