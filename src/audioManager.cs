using UnityEngine;

/// <summary>
/// Plays the game's sound effects through one AudioSource.
/// </summary>
public class audioManager : MonoBehaviour
{
	public AudioSource audioSource;

	public AudioClip SFX_Arrow;
	public AudioClip SFX_BuyUnlock;
	public AudioClip SFX_CloudLighting;
	public AudioClip SFX_Coin;
	public AudioClip SFX_DropSupply;
	public AudioClip SFX_EarthExplode;
	public AudioClip SFX_EnemyDamage;
	public AudioClip SFX_Explode;
	public AudioClip SFX_FBLike;
	public AudioClip SFX_GameStart;
	public AudioClip SFX_GotRewardGold;
	public AudioClip SFX_HeartHeal;
	public AudioClip SFX_PlaneShot;
	public AudioClip SFX_PlayerExplode;
	public AudioClip SFX_PutSkull;
	public AudioClip SFX_SelectBtnClick;
	public AudioClip SFX_UnlockBtn;
	public AudioClip SFX_WiFiSound;

	/// <summary>
	/// Each character's jump clip, in PlayerObject.PlayerObjID order.
	/// </summary>
	public AudioClip[] SFX_Jump;

	public void playSound (AudioClip clip)
	{
		// PlayOneShot lets clips overlap on the single source.
		audioSource.PlayOneShot (clip);
	}

	public void playJumpSound (PlayerObject.PlayerObjID pID)
	{
		// SFX_Jump must hold one clip per ID in value order, as Scene builds it. An ID past its
		// end throws IndexOutOfRangeException.
		playSound (SFX_Jump [(int)pID]);
	}
}
