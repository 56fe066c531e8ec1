// Stand-in for the Google Play Games plug-in: sign-in through the project's own
// PlayGamesClientFactory, and leaderboards that keep each board's best score in memory.
using System;
using System.Collections.Generic;
using GooglePlayGames.BasicApi;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
	public class PlayGamesPlatform : ISocialPlatform, ILocalUser
	{
		public static bool DebugLogEnabled;
		readonly Dictionary<string, long> best = new Dictionary<string, long>();
		bool signedIn;

		public static void Activate()
		{
			if (!(Social.Active is PlayGamesPlatform))
				Social.Active = new PlayGamesPlatform();
		}

		public ILocalUser localUser
		{
			get { return this; }
		}

		public bool authenticated
		{
			get { return signedIn; }
		}

		public void Authenticate(Action<bool> callback)
		{
			PlayGamesClientFactory.GetPlatformPlayGamesClient().Authenticate(success => {
				signedIn = success;
				if (DebugLogEnabled)
					Debug.Log(success ? "Play Games: signed in" : "Play Games: sign-in failed");
				callback(success);
			});
		}

		public void ReportScore(long score, string board, Action<bool> callback)
		{
			if (signedIn && (!best.ContainsKey(board) || best[board] < score))
				best[board] = score;
			callback(signedIn);
		}

		public void ShowLeaderboardUI()
		{
			Debug.Log("Leaderboards:");
			foreach (var pair in best)
				Debug.Log("  " + pair.Key + ": " + pair.Value);
		}
	}
}

namespace GooglePlayGames.BasicApi
{
	public interface IPlayGamesClient
	{
		void Authenticate(Action<bool> callback);
	}

	// The editor's client: it always refuses sign-in.
	public class DummyClient : IPlayGamesClient
	{
		public void Authenticate(Action<bool> callback)
		{
			callback(false);
		}
	}
}

namespace GooglePlayGames.Android
{
	using GooglePlayGames.BasicApi;

	// The device's client: the local player is signed in.
	public class AndroidClient : IPlayGamesClient
	{
		public void Authenticate(Action<bool> callback)
		{
			callback(true);
		}
	}
}
