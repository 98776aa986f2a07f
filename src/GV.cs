/// <summary>
/// Global values and test switches.
/// </summary>
public static class GV
{
	public static bool gGCIsInit = false;

	public static bool TEST_FLG_NO_PLAY_AD = false;
	public static bool TEST_FLG_SCREEN_CAPTURE = false;

	/// <summary>
	/// How many FAIL_MSG_nnn strings Resources/Localization.csv holds.
	/// </summary>
	public static int FAIL_MSG_NUMBER = 5;
}
