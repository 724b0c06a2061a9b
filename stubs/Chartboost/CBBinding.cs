// Stand-in for Chartboost, an ad service: not the real service, it shows no ad and reaches no
// server. It keeps what the game told it, for the host to read.
using System.Collections.Generic;

namespace Chartboost
{
	public static class CBBinding
	{
		public static readonly List<string> cachedInterstitials = new List<string>();
		public static readonly List<string> shownInterstitials = new List<string>();

		public static bool isSetUp { get; private set; }
		public static bool isPaused { get; private set; }

		public static void init(string appId, string appSignature)
		{
			isSetUp = true;
		}

		public static void cacheInterstitial(string location)
		{
			cachedInterstitials.Add(location);
		}

		public static void showInterstitial(string location)
		{
			shownInterstitials.Add(location);
		}

		public static void pause(bool paused)
		{
			isPaused = paused;
		}

		/// <summary>Ends the session: nothing is set up or cached any more.</summary>
		public static void destroy()
		{
			isSetUp = false;
			isPaused = false;
			cachedInterstitials.Clear();
		}
	}
}
