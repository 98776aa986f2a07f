using UnityEngine;

public class obj_EdgeLeftRight : MonoBehaviour {

    public ctl_Game gameCTL;

    public Transform anotherPortal;

    public bool isTeleportEnable;

    /// <summary>
    /// Local positions are copied, so the player lands on the other portal only when both portals
    /// share a parent.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("Player"))
        {            
            other.transform.localPosition = anotherPortal.localPosition;
        }
    }

    public void disableTeleportTemporarily()
    {
        isTeleportEnable = false;
    }
}
