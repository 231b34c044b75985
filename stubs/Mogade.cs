// Stand-in for the client of the Mogade online leaderboard, whose service can't be had: the service
// is played inside the client by one store in the process, kept per leaderboard id.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Mogade
{
    public interface IMogadeClient
    {
        void SaveScore(string leaderboardId, Score score, Action<Response<SavedScore>> callback);
        void GetLeaderboard(string leaderboardId, LeaderboardScope scope, int page, Action<Response<LeaderboardScores>> callback);
    }

    public class Score
    {
        public string UserName { get; set; }
        public DateTime Dated { get; set; }
        public int Points { get; set; }
    }

    public class SavedScore
    {
    }

    public class Response<T>
    {
        public bool Success { get; set; }
        public T Data { get; set; }
    }

    public enum LeaderboardScope { Overall }

    public class LeaderboardScores
    {
        public IList<Score> Scores { get; set; }
    }
}

namespace Mogade.WindowsPhone
{
    /// <summary>
    /// Every client shares the same boards; keys and secrets are taken as given.
    /// </summary>
    public class MogadeClient : IMogadeClient
    {
        private static readonly Dictionary<string, List<Score>> _Boards = new Dictionary<string, List<Score>>();

        public static IMogadeClient Initialize(string gameKey, string secret)
        {
            return new MogadeClient();
        }

        /// <summary>
        /// A score without a user name is refused.
        /// </summary>
        public void SaveScore(string leaderboardId, Score score, Action<Response<SavedScore>> callback)
        {
            bool valid = !string.IsNullOrEmpty(score.UserName);
            if (valid)
            {
                if (!_Boards.ContainsKey(leaderboardId))
                {
                    _Boards[leaderboardId] = new List<Score>();
                }
                _Boards[leaderboardId].Add(score);
            }
            callback(new Response<SavedScore> { Success = valid, Data = valid ? new SavedScore() : null });
        }

        /// <summary>
        /// The board's scores, highest first.
        /// </summary>
        public void GetLeaderboard(string leaderboardId, LeaderboardScope scope, int page, Action<Response<LeaderboardScores>> callback)
        {
            List<Score> scores;
            _Boards.TryGetValue(leaderboardId, out scores);
            IList<Score> ordered = (scores ?? new List<Score>()).OrderByDescending(score => score.Points).ToList();
            callback(new Response<LeaderboardScores> { Success = true, Data = new LeaderboardScores { Scores = ordered } });
        }
    }
}
