/*
 * People released from a destroyed HOME. A click while the player is HAND, a player bullet, or
 * player contact each destroys the person and adds 1 score. The bullet and contact cases also show
 * an explosion at myParent. Reaching the bottom edge damages the earth by 1 instead.
 */
using UnityEngine;

public class obj_People : MonoBehaviour {
    public ctl_Game gameCTL;
    public obj_Enemy myParent;

    public void enableCollider()
    {
        transform.GetComponent<BoxCollider>().enabled = true;
    }

    void Update()
    {

        //mouse check
        if (Input.GetMouseButtonDown(0))
        {
            RaycastHit hit = new RaycastHit();
            Ray ray = UICamera.mainCamera.ScreenPointToRay(Input.mousePosition);
            if (Physics.Raycast(ray, out hit))
            {
                // Counts only when the nearest ray hit is this person and the player is HAND. No
                // explosion is shown on this path.
                if (hit.transform == transform && gameCTL.gPlayer.pID== PlayerObject.PlayerObjID.POID_HAND)
                {
                    Object.DestroyObject(gameObject);
                    gameCTL.addCurrentScore(1);
                }
            }
        }
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("PlayerBullet"))
        {
            // The bullet is consumed along with the person. Unity defers destruction to the end of
            // the frame, so the explosion below still reads valid transforms.
            Object.DestroyObject(gameObject);
            Object.DestroyObject(other.gameObject);
            gameCTL.putExplode(myParent.transform, transform);
            gameCTL.addCurrentScore(1);
        }

        if (other.gameObject.CompareTag("Player"))
        {

            Object.DestroyObject(gameObject);
            gameCTL.putExplode(myParent.transform, transform);
            gameCTL.addCurrentScore(1);
        }

        if (other.gameObject.CompareTag("EdgeBottom"))
        {
            // Escaping people cost 1 earth damage, passed with the same parent and own transforms
            // as an enemy uses.
            gameCTL.damageEarth(1, myParent.transform, transform);
            Object.DestroyObject(gameObject);
        }

    }
}
