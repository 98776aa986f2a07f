/// <summary>
/// A playable character. The select menu lists them in enum order; POID_LOCK and what follows it
/// are hidden. The first member is the free starting character.
/// </summary>
public class PlayerObject
{
	public enum PlayerObjID
	{
		POID_SUNNY,
		POID_CLOUD,
		POID_FISH,
		POID_HAND,
		POID_CONTROLLER,
		POID_PLANE,
		POID_HELICOPTER,
		POID_TRUCK,
		POID_TANK,
		POID_LOCK
	}

	public PlayerObjID pID;
	public string spriteName;
	public int cost;
	public float speedLeftRight;
	public float speedUp;
	public float speedDown;

	// cost, speedLeftRight, speedUp, speedDown, in PlayerObjID order
	private static readonly float[,] PROFILE = {
		{ 0, 3000, 20000, 5000 },
		{ 50, 3000, 20000, 5000 },
		{ 100, 3200, 20000, 5000 },
		{ 150, 3000, 20000, 5000 },
		{ 200, 3000, 20000, 5000 },
		{ 300, 3200, 22000, 5000 },
		{ 300, 2800, 22000, 4500 },
		{ 500, 3400, 18000, 5500 },
		{ 800, 2600, 18000, 5500 },
	};

	public static PlayerObject getPlayerObjectByID (PlayerObjID pID)
	{
		int i = (int)pID;
		PlayerObject p = new PlayerObject ();
		p.pID = pID;
		p.spriteName = pID.ToString ().Substring (5).ToLower ();
		p.cost = (int)PROFILE [i, 0];
		p.speedLeftRight = PROFILE [i, 1];
		p.speedUp = PROFILE [i, 2];
		p.speedDown = PROFILE [i, 3];
		return p;
	}
}
