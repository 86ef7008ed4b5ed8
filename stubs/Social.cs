// Stand-in written for this project for the engine's Social (Game Center): the user signs in at once;
// scores (best per board) and achievements are kept in memory and answered back. The UIs show nothing.
using System;
using System.Collections.Generic;
using UnityEngine.SocialPlatforms;

namespace UnityEngine.SocialPlatforms {
	public interface ILocalUser { void Authenticate(Action<bool> callback); }
	public interface IAchievement { string id { get; } }
	public interface IScore { long value { get; } }
	public interface ILeaderboard { string id { get; set; } IScore localUserScore { get; } void LoadScores(Action<bool> callback); }
}

namespace UnityEngine {
	public static class Social {
		internal static Dictionary<string, long> scores = new Dictionary<string, long>();
		static Dictionary<string, double> progress = new Dictionary<string, double>();

		public static ILocalUser localUser { get { return new LocalUser(); } }
		public static void ReportScore(long score, string board, Action<bool> callback){
			long old;
			if (!scores.TryGetValue(board, out old) || score > old) scores[board] = score;
			callback(true);
		}
		public static void ReportProgress(string achievementID, double percent, Action<bool> callback){
			progress[achievementID] = percent;
			callback(true);
		}
		public static void LoadAchievements(Action<IAchievement[]> callback){
			List<IAchievement> l = new List<IAchievement>();
			foreach (string id in progress.Keys) l.Add(new Achievement { id = id });
			callback(l.ToArray());
		}
		public static ILeaderboard CreateLeaderboard(){ return new Leaderboard(); }
		public static void ShowAchievementsUI(){}
		public static void ShowLeaderboardUI(){}
		internal static void ResetMemory(){ scores.Clear(); progress.Clear(); }

		class LocalUser : ILocalUser { public void Authenticate(Action<bool> callback){ callback(true); } }
		class Achievement : IAchievement { public string id { get; set; } }
		class Score : IScore { public long value { get; set; } }
		// LoadScores answers false when no score was reported for the board.
		class Leaderboard : ILeaderboard {
			public string id { get; set; }
			public IScore localUserScore { get; private set; }
			public void LoadScores(Action<bool> callback){
				long v;
				if (id != null && scores.TryGetValue(id, out v)){
					localUserScore = new Score { value = v };
					callback(true);
				} else callback(false);
			}
		}
	}
}
