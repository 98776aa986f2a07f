/*
 * Pickup and falling items. Gold turns its collider on 0.4 seconds after Start; when the player
 * touches it, it adds 1 gold, plays a coin sound and is destroyed. Supply that reaches the bottom
 * edge calls damageEarth with -1 and no transforms. ITEM_BULLET has no trigger handling here.
 */
using UnityEngine;

public class obj_Item : MonoBehaviour {

    public enum ItemID
    {
        ITEM_GOLD,
        ITEM_BULLET,
        ITEM_SUPPLY
    }

    public ctl_Game gameCTL;

    public ItemID myItemID;


    // Use this for initialization
    void Start()
    {
        if (myItemID == ItemID.ITEM_GOLD) {
            // Invoke calls enableCollider by name. The delay only matters if the prefab's
            // BoxCollider starts disabled.
            Invoke("enableCollider", 0.4f);
        }
    }

    public void enableCollider()
    {
        transform.GetComponent<BoxCollider>().enabled = true;
    }

    public void MoveDone()
    {
        Object.DestroyObject(gameObject);
    }

    void OnTriggerEnter(Collider other)
    {
        switch (myItemID)
        {
            case ItemID.ITEM_GOLD:
                if (other.gameObject.CompareTag("Player"))
                {
                    gameCTL.addGold(1);
                    gameCTL.am.playSound(gameCTL.am.SFX_Coin);
                    Object.DestroyObject(gameObject);

                }
                break;

            case ItemID.ITEM_SUPPLY:
                if (other.gameObject.CompareTag("EdgeBottom"))
                {
                    // Passes -1 with null transforms, unlike enemies, which pass their attack and
                    // their transforms.
                    gameCTL.damageEarth(-1,null, null);
                    Object.DestroyObject(gameObject);

                }
                break;
        }
    }
}
