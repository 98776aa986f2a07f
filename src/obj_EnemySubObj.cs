/*
 * Hit-taking part of an enemy, driven by the profile that obj_Enemy.SpawnMe assigns before calling
 * initMe. Clicks made while the player is HAND, player bullets and player contact each cost one HP
 * and advance the sprite frame. At zero HP, HOME is hidden and releases its two people, while
 * other enemies drop gold, explode, destroy their parent and add score. Reaching the bottom edge
 * damages the earth instead. CTHULHU, FBOOKS and THUNDER also run timers in Update that spawn
 * skulls, spawn likes or toggle lightning.
 */
using UnityEngine;

public class obj_EnemySubObj : MonoBehaviour {

    public obj_Enemy myParent;

    public ctl_Game gameCTL;

    public UISprite mySprite;

    public EnemyObject myProfile;

    /// <summary>
    /// Seconds since the last skull. A skull is placed once this passes skullTrapInterval.
    /// </summary>
    private float skullTrapCurrent=0;

    private float skullTrapInterval=2;

    private float likeCurrent = 0;

    private float likeInterval = 1;

    private float thunderInterval = 2;

    /// <summary>
    /// Starts equal to the interval. Because the check is strictly greater, the first frame's
    /// deltaTime triggers the first toggle at once.
    /// </summary>
    private float thunderCurrent = 2;

    /// <summary>
    /// The state to apply at the next toggle. It flips after each toggle, so lightning alternates
    /// on and off.
    /// </summary>
    private bool  thunderEnable = true;

    /// <summary>
    /// Index into myProfile.mySpriteName. Frame 0 is set by SpawnMe, and each hit moves to the next
    /// frame.
    /// </summary>
    private int imgIndex = 0;

    public bool fIsDestroyed = false;

    public GameObject people01;

    public GameObject people02;

    public GameObject thunderObj;

    public GameObject wifiObj;

    public void initMe()
    {
        // EYE fades through a TweenAlpha. While its alpha is below 0.5, it ignores clicks, bullets
        // and player contact.
        if (myProfile.myID == EnemyObject.EnemyObjID.EOID_EYE)
        {
            transform.GetComponent<TweenAlpha>().enabled=true;
        }
        if (myProfile.myID == EnemyObject.EnemyObjID.EOID_VOLUME)
        {           
            // VOLUME fires a single wifi after a roll from 1 to 5 seconds. Invoke calls the method
            // by name, so renaming putWiFi breaks this call without a compile error.
            Invoke("putWiFi", GlobatData.rndValue(1, 5));
        }
       
    }
   
    // Update is called once per frame
    void Update () {
        // myProfile stays null until SpawnMe sets it, so an unspawned template does nothing here.
        if (myProfile != null)
        {

            //mouse check
            if (Input.GetMouseButtonDown(0))
            {
                RaycastHit hit = new RaycastHit();
                Ray ray = UICamera.mainCamera.ScreenPointToRay(Input.mousePosition);
                if (Physics.Raycast(ray, out hit))
                {
                    // Only counts the click if the nearest ray hit is this object's collider and
                    // the player is HAND.
                    if (hit.transform == transform && gameCTL.gPlayer.pID == PlayerObject.PlayerObjID.POID_HAND)
                    {
                        if (myProfile.myID == EnemyObject.EnemyObjID.EOID_EYE && mySprite.alpha<0.5f)
                        {
                            return;
                        }
                        // Each hit costs one HP and shows the next frame. For example, with HP 3
                        // and frames a, b, c, hits show b, then c, then kill. mySpriteName
                        // therefore needs an entry for each hit that leaves HP above zero.
                        myProfile.myHP -= 1;
                        imgIndex += 1;
                        if (myProfile.myHP <= 0)
                        {
                           // HOME is not destroyed and gives no gold or score. It is deactivated,
                           // and its two people objects are shown.
                           if (myProfile.myID == EnemyObject.EnemyObjID.EOID_HOME)
                            {
                                gameObject.SetActive(false);
                                gameCTL.putExplode(myParent.transform, transform);

                                people01.SetActive(true);
                                people02.SetActive(true);                               

                            }
                            else
                            {
                                // Gold is spawned from this position before the parent is
                                // destroyed. The flag marks the enemy as gone.
                                fIsDestroyed = true;
                                putGold(myProfile.myGold);
                                gameCTL.putExplode(myParent.transform, transform);
                                Object.DestroyObject(myParent.gameObject);
                                gameCTL.addCurrentScore(myProfile.myScore);
                            }
                        }
                        else
                        {
                            mySprite.spriteName = myProfile.mySpriteName[imgIndex];
                            gameCTL.am.playSound(gameCTL.am.SFX_EnemyDamage);
                        }
                    }
                }
            }

            // CTHULHU
            if (myProfile.myID == EnemyObject.EnemyObjID.EOID_CTHULHU)//CTHULHU
            {
                // A skull every 2 seconds. Resetting to 0 discards any time beyond the interval.
                skullTrapCurrent += Time.deltaTime;
                if (skullTrapCurrent > skullTrapInterval)
                {
                    skullTrapCurrent = 0;
                    putSkull();
                }
            }
            // facebook
            if (myProfile.myID == EnemyObject.EnemyObjID.EOID_FBOOKS)
            {
                likeCurrent += Time.deltaTime;
                if (likeCurrent > likeInterval)
                {
                    likeCurrent = 0;
                    putLike();
                }
            }          

            // THUNDER
            if (myProfile.myID == EnemyObject.EnemyObjID.EOID_THUNDER)
            {
                thunderCurrent += Time.deltaTime;
                if (thunderCurrent > thunderInterval)
                {
                    thunderCurrent = 0;
                    // Lightning turns on or off every 2 seconds, and the sound plays only when it
                    // turns on.
                    thunderObj.SetActive(thunderEnable);
                    if (thunderEnable)
                    {
                        gameCTL.am.playSound(gameCTL.am.SFX_CloudLighting);
                    }
                    thunderEnable = !thunderEnable;
                }
            }

        }
    }

    void putGold(int gold)
    {
        // Gold drops on a roll above 60, or above 20 when the player is FISH.
        int ranGold = GlobatData.rndValue(1, 100);
        
        if (ranGold > 60 || (gameCTL.gPlayer.pID == PlayerObject.PlayerObjID.POID_FISH&& ranGold>20))
        {
            for (int i = 0; i < gold; i++)
            {
                float pos_x = 0;
                float pos_y = 0;
                // Even-numbered pieces are offset in X and odd ones in Y. For example, gold 3
                // gives offsets (0,0), (0,16) and (32,0).
                if (i % 2 == 0)
                {
                    pos_x = i * 16;
                }
                else
                {
                    pos_y = i * 16;
                }
                GameObject c = NGUITools.AddChild(gameCTL.gRoot, gameCTL.ITEM_Gold);
                // Sums the parent's and its own local positions, and uses the result as the
                // position under gRoot.
                c.transform.localPosition = transform.parent.localPosition + transform.localPosition;
                c.transform.localPosition = new Vector3(c.transform.localPosition.x + pos_x, c.transform.localPosition.y + pos_y, c.transform.localPosition.z);
                gameCTL.addToObjList(c);
            }
        }
    }

    void putSkull()
    {
        // Skull, wifi and like all spawn at the same summed position under gRoot and are
        // registered with gameCTL.
        GameObject c = NGUITools.AddChild(gameCTL.gRoot, gameCTL.TRAP_Skull);
        c.transform.localPosition = transform.parent.localPosition + transform.localPosition;
        gameCTL.addToObjList(c);
        gameCTL.am.playSound(gameCTL.am.SFX_PutSkull);
    }

    void putWiFi()
    {
        GameObject c = NGUITools.AddChild(gameCTL.gRoot, gameCTL.BULLET_wifi);
        c.transform.localPosition = transform.parent.localPosition + transform.localPosition;
        gameCTL.addToObjList(c);
        gameCTL.am.playSound(gameCTL.am.SFX_WiFiSound);
    }

    void putLike()
    {
        GameObject c = NGUITools.AddChild(gameCTL.gRoot, gameCTL.BULLET_like);
        c.transform.localPosition = transform.parent.localPosition + transform.localPosition;
        gameCTL.addToObjList(c);
        gameCTL.am.playSound(gameCTL.am.SFX_FBLike);

    }
    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("PlayerBullet"))
        {
            if (myProfile.myID == EnemyObject.EnemyObjID.EOID_EYE && mySprite.alpha < 0.5f)
            {
                return;
            }
            myProfile.myHP -= 1;
            imgIndex += 1;
            if (myProfile.myHP <= 0)
            {
                if (myProfile.myID == EnemyObject.EnemyObjID.EOID_HOME)
                {
                    gameObject.SetActive(false);
                    gameCTL.putExplode(myParent.transform, transform);

                    people01.SetActive(true);
                    people02.SetActive(true);

                }
                else
                {
                    fIsDestroyed = true;
                    putGold(myProfile.myGold);
                    gameCTL.putExplode(myParent.transform, transform);
                    Object.DestroyObject(myParent.gameObject);
                    // Only this kill branch destroys the bullet that hit.
                    Object.DestroyObject(other.gameObject);
                    gameCTL.addCurrentScore(myProfile.myScore );
                }
            }
            else
            {
                mySprite.spriteName = myProfile.mySpriteName[imgIndex];
                gameCTL.am.playSound(gameCTL.am.SFX_EnemyDamage);
            }
        }

        if (other.gameObject.CompareTag("Player"))
        {
            if (myProfile.myID == EnemyObject.EnemyObjID.EOID_EYE && mySprite.alpha < 0.5f)
            {
                return;
            }
            // While the lightning is active, touching THUNDER fails the player unless the player
            // is CLOUD or TANK, and it costs no HP.
            if (myProfile.myID == EnemyObject.EnemyObjID.EOID_THUNDER && thunderObj.activeSelf && gameCTL.gPlayer.pID!= PlayerObject.PlayerObjID.POID_CLOUD && gameCTL.gPlayer.pID != PlayerObject.PlayerObjID.POID_TANK)
            {
                gameCTL.playerFail(true);
                return;
            }
            myProfile.myHP -= 1;
            imgIndex += 1;
            // TRUCK kills in one touch by zeroing HP after the decrement. The advanced imgIndex is
            // never read on this path.
            if (gameCTL.gPlayer.pID == PlayerObject.PlayerObjID.POID_TRUCK)
            {
                myProfile.myHP = 0;
            }
            if (myProfile.myHP <= 0)
            {
                if (myProfile.myID == EnemyObject.EnemyObjID.EOID_HOME)
                {
                    gameObject.SetActive(false);
                    gameCTL.putExplode(myParent.transform, transform);

                    people01.SetActive(true);
                    people02.SetActive(true);

                }
                else
                {
                    fIsDestroyed = true;
                    putGold(myProfile.myGold);
                    gameCTL.putExplode(myParent.transform, transform);
                    Object.DestroyObject(myParent.gameObject);
                    gameCTL.addCurrentScore(myProfile.myScore);
                }
            }
            else
            {
                mySprite.spriteName = myProfile.mySpriteName[imgIndex];
                gameCTL.am.playSound(gameCTL.am.SFX_EnemyDamage);
            }
        }

        // Reaching the bottom edge damages the earth by myAttack and removes the enemy, with no
        // gold or score.
        if (other.gameObject.CompareTag("EdgeBottom"))
        {
            fIsDestroyed = true;
            gameCTL.damageEarth(myProfile.myAttack, myParent.transform, transform);
            Object.DestroyObject(myParent.gameObject);
            
        }
       
    }
}
