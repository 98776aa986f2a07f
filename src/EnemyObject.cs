/// <summary>
/// An enemy type's profile. Each call of getEnemyObjectByID gives a new profile, so each enemy
/// spends its own HP.
/// </summary>
public class EnemyObject
{
	public enum EnemyObjID
	{
		EOID_BUG,
		EOID_CUT,
		EOID_THUNDER,
		EOID_EYE,
		EOID_FBOOKS,
		EOID_HELMET,
		EOID_HOME,
		EOID_FACE,
		EOID_VOLUME,
		EOID_CTHULHU
	}

	public EnemyObjID myID;
	public int myHP;
	/// <summary>
	/// One frame for each HP: frame n shows after n hits.
	/// </summary>
	public string[] mySpriteName;
	public int myGold;
	public int myScore;
	public int myAttack;
	public float mySpeed;

	// myHP, myGold, myScore, myAttack, mySpeed, in EnemyObjID order
	private static readonly float[,] PROFILE = {
		{ 1, 1, 1, 1, 1.0f },
		{ 2, 2, 2, 1, 1.0f },
		{ 2, 2, 2, 1, 1.0f },
		{ 2, 2, 3, 1, 1.0f },
		{ 2, 2, 3, 1, 1.2f },
		{ 3, 3, 3, 1, 1.2f },
		{ 2, 2, 2, 1, 1.5f },
		{ 3, 3, 4, 1, 1.0f },
		{ 2, 3, 4, 1, 1.5f },
		{ 4, 5, 5, 2, 1.5f },
	};

	public static EnemyObject getEnemyObjectByID (EnemyObjID eID)
	{
		int i = (int)eID;
		EnemyObject e = new EnemyObject ();
		e.myID = eID;
		e.myHP = (int)PROFILE [i, 0];
		e.mySpriteName = new string[e.myHP];
		for (int n = 0; n < e.myHP; n++) {
			e.mySpriteName [n] = eID.ToString ().Substring (5).ToLower () + "_" + n;
		}
		e.myGold = (int)PROFILE [i, 1];
		e.myScore = (int)PROFILE [i, 2];
		e.myAttack = (int)PROFILE [i, 3];
		e.mySpeed = PROFILE [i, 4];
		return e;
	}
}
