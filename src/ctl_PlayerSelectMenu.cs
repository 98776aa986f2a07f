using UnityEngine;

/// <summary>
/// The character select menu: slots with lock icons, the shown character, and Play or Unlock.
/// </summary>
public class ctl_PlayerSelectMenu : MonoBehaviour
{
	public ctl_Game gameCTL;
	public audioManager am;

	public playerSelectMenuSlot[] slots;
	public UISprite playerSprite;
	public UILabel labelPlayerName;

	private PlayerObject.PlayerObjID currentPID;

	void Start ()
	{
		// The first character is shown, so the game has a player before any press.
		pressArrow ();
		PlayerObject.PlayerObjID first = (PlayerObject.PlayerObjID)0;
		updatePlayerCharacterDisplay (first, GlobatData.GetUnlock (first));
	}

	/// <summary>
	/// Fills the slots in enum order, so the lock icons follow the stored unlocks.
	/// </summary>
	public void pressArrow ()
	{
		for (int i = 0; i < slots.Length; i++) {
			slots [i].setMySlot ((PlayerObject.PlayerObjID)i);
		}
	}

	/// <summary>
	/// Shows the character; an unlocked one becomes the player, and Play or Unlock shows.
	/// </summary>
	public void updatePlayerCharacterDisplay (PlayerObject.PlayerObjID pID, bool isEnable)
	{
		currentPID = pID;
		PlayerObject p = PlayerObject.getPlayerObjectByID (pID);
		playerSprite.spriteName = p.spriteName;
		labelPlayerName.text = Localization.Get (pID.ToString ());

		if (isEnable) {
			gameCTL.setPlayerInfo (pID);
		}
		gameCTL.playBtnSwitch (isEnable, p.cost);
	}

	public void pressUnlock ()
	{
		gameCTL.msgCTL.displayUnlockWindow (currentPID);
	}
}
