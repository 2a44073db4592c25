// Stand-in for Unity's Social API, the platform's sign-in and leaderboards: Social.localUser,
// Social.ReportScore and the UnityEngine.SocialPlatforms types they use. No network: sign-in succeeds
// unless a test sets Social.FailSignIn, and each score reported while signed in is kept in ReportedScores.
using System;
using System.Collections.Generic;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
	public static class Social
	{
		// Set by a test: sign-in fails while this is on.
		public static bool FailSignIn;
		// Every score the leaderboards took, in order, with the board's id.
		public static readonly List<(string board, long score)> ReportedScores = new List<(string board, long score)>();

		static readonly LocalUser user = new LocalUser();

		public static ILocalUser localUser { get { return user; } }

		public static void ReportScore(long score, string board, Action<bool> callback)
		{
			if (user.authenticated) ReportedScores.Add((board, score));
			if (callback != null) callback(user.authenticated);
		}

		class LocalUser : ILocalUser
		{
			public bool authenticated { get; private set; }

			public void Authenticate(Action<bool> callback)
			{
				authenticated = !FailSignIn;
				if (callback != null) callback(authenticated);
			}
		}
	}
}

namespace UnityEngine.SocialPlatforms
{
	public interface ILocalUser
	{
		void Authenticate(Action<bool> callback);
		bool authenticated { get; }
	}
}
