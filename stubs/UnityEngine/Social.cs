// Stand-in for the Unity engine: the social API, which hands every call to the platform in use.
// Until a platform is activated there is none to sign in to, so sign-in answers false.
using System;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
	public static class Social
	{
		static ISocialPlatform active;

		/// <summary>The platform in use; setting null goes back to having none.</summary>
		public static ISocialPlatform Active
		{
			get { return active ?? NoPlatform.instance; }
			set { active = value; }
		}

		public static ILocalUser localUser { get { return Active.localUser; } }

		public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			Active.ReportProgress(achievementID, progress, callback);
		}

		public static void ShowAchievementsUI()
		{
			Active.ShowAchievementsUI();
		}

		sealed class NoPlatform : ISocialPlatform, ILocalUser
		{
			internal static readonly NoPlatform instance = new NoPlatform();

			public ILocalUser localUser { get { return this; } }

			public void Authenticate(Action<bool> callback)
			{
				callback(false);
			}

			public void ReportProgress(string achievementID, double progress, Action<bool> callback)
			{
				callback(false);
			}

			public void ShowAchievementsUI()
			{
			}
		}
	}
}

namespace UnityEngine.SocialPlatforms
{
	public interface ISocialPlatform
	{
		ILocalUser localUser { get; }
		void ReportProgress(string achievementID, double progress, Action<bool> callback);
		void ShowAchievementsUI();
	}

	public interface ILocalUser
	{
		void Authenticate(Action<bool> callback);
	}
}

// Namespaces that some scripts import and take nothing from.
namespace UnityEngine.SocialPlatforms.GameCenter
{
	public static class GameCenterPlaceholder
	{
	}
}

namespace UnityEngine.UI
{
	public static class UIPlaceholder
	{
	}
}

namespace UnityEngine.Advertisements
{
	public static class AdvertisementsPlaceholder
	{
	}
}
