// Stand-in for Google Play Games, a sign-in service: not the real service, it reaches no server.
// The phone's player always signs in, and what the game reports or opens is kept for the host to read.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
	public class PlayGamesPlatform : ISocialPlatform, ILocalUser
	{
		public static readonly PlayGamesPlatform Instance = new PlayGamesPlatform();

		/// <summary>Each achievement's reported progress, by id.</summary>
		public readonly Dictionary<string, double> reportedProgress = new Dictionary<string, double>();

		/// <summary>How often the achievements screen was opened.</summary>
		public int achievementsUIShown;

		public bool authenticated { get; private set; }

		/// <summary>Makes this platform Social.Active.</summary>
		public static PlayGamesPlatform Activate()
		{
			Social.Active = Instance;
			return Instance;
		}

		public ILocalUser localUser { get { return this; } }

		public void Authenticate(Action<bool> callback)
		{
			authenticated = true;
			callback(true);
		}

		public void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			reportedProgress[achievementID] = progress;
			callback(true);
		}

		public void ShowAchievementsUI()
		{
			achievementsUIShown++;
		}
	}
}

// Namespaces that some scripts import and take nothing from.
namespace GooglePlayGames.BasicApi
{
	public static class BasicApiPlaceholder
	{
	}
}

namespace GooglePlayGames.BasicApi.SavedGame
{
	public static class SavedGamePlaceholder
	{
	}
}
