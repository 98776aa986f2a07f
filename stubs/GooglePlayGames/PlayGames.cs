// Stand-in for the Google Play Games plug-in and its Android API (not the real sign-in or
// leaderboard service): sign-in always succeeds, reported scores are kept per board in memory
// and printed by the leaderboard UI. The other types are empty declarations for src/GooglePlayGames
// and src/Com.
using System;
using System.Collections.Generic;
using System.Linq;

namespace GooglePlayGames
{
	public class PlayGamesPlatform
	{
		public static PlayGamesPlatform Instance { get; } = new PlayGamesPlatform ();
		public readonly LocalUser localUser = new LocalUser ();
		readonly Dictionary<string, long> best = new Dictionary<string, long> ();

		public void ReportScore (long score, string board, Action<bool> callback)
		{
			if (!best.TryGetValue (board, out long b) || score > b)
				best [board] = score;
			callback (true);
		}

		public void ShowLeaderboardUI ()
		{
			Console.WriteLine ("[leaderboard] " + string.Join (", ", best.Select (e => e.Key + ": " + e.Value)));
		}
	}

	public class LocalUser
	{
		public void Authenticate (Action<bool> callback) => callback (true);
	}

	public class TokenClient { }

	namespace Native.PInvoke
	{
		public class PlatformConfiguration { }
	}

	namespace BasicApi
	{
		public class PlayGamesClientConfiguration { }
		public enum CommonStatusCodes { }
		public class PlayerStats { }
		public enum ResponseStatus { }

		namespace Events
		{
			public interface IEvent { }
		}

		namespace Multiplayer
		{
			public class Invitation { }
		}
	}
}

namespace Com.Google.Android.Gms.Common.Api
{
	public class Status { }
	public class PendingResult<R> { }
	public class GoogleApiClient { }
}

namespace Com.Google.Android.Gms.Games.Stats
{
	public class PlayerStats { }
	public class Stats_LoadPlayerStatsResultObject { }
}
