using UnityEngine;

public class obj_EdgeLeftRight : MonoBehaviour {

    public ctl_Game gameCTL;

    public Transform anotherPortal;

    public bool isTeleportEnable;

    /// <summary>
    /// Local positions are copied, so the player lands on the other portal only when both portals
    /// share a parent. The other portal stays off until the player leaves it.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("Player") && isTeleportEnable)
        {            
            anotherPortal.GetComponent<obj_EdgeLeftRight>().disableTeleportTemporarily();
            other.transform.localPosition = anotherPortal.localPosition;
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.CompareTag("Player"))
        {
            isTeleportEnable = true;
        }
    }

    public void disableTeleportTemporarily()
    {
        isTeleportEnable = false;
    }
}
