/*
 * Loads three overall leaderboards when the page appears and shows each in its own ListBox. Each
 * request's callback is passed back to the UI thread through the Dispatcher, and
 * LeaderboardReceived fills the matching list only when the request succeeded and returned data.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Microsoft.Phone.Controls;
using Mogade.WindowsPhone;
using Mogade;

namespace PanoramaApp2.View
{
    public partial class LeaderBoard : PhoneApplicationPage
    {
        private IMogadeClient mogadeClient;

        public LeaderBoard()
        {
            InitializeComponent();
            // One client is created per page instance, and all three requests below go through it.
            mogadeClient = MogadeClient.Initialize("YOUR_GAME_KEY", "YOUR_GAME_SECRET");
            // The fetch waits for Loaded so the three ListBoxes exist before any callback can
            // assign to them.
            Loaded += new RoutedEventHandler(LeaderBoard_Loaded);
        }

        private void GetLeaderBoards()
        {
            var scope = LeaderboardScope.Overall;
            // The callback may run off the UI thread, so BeginInvoke queues the list update on the
            // page's Dispatcher. The 0 argument is passed as-is for each board.
            mogadeClient.GetLeaderboard("4f3302a1563d8a0f36000086", scope, 0, t => { this.Dispatcher.BeginInvoke(() => { LeaderboardReceived(t, LeaderEasy, scope); }); });
            mogadeClient.GetLeaderboard("4f3302b5563d8a0f36000087", scope, 0, t => { this.Dispatcher.BeginInvoke(() => { LeaderboardReceived(t, LeaderMedium, scope); }); });
            mogadeClient.GetLeaderboard("4f3302c2563d8a0599000166", scope, 0, t => { this.Dispatcher.BeginInvoke(() => { LeaderboardReceived(t, LeaderHard, scope); }); });
        }

        private void LeaderboardReceived(Response<LeaderboardScores> response, ListBox list, LeaderboardScope scope)
        {
            // On failure or missing data the list keeps whatever ItemsSource it already had.
            if (response.Success && response.Data != null)
                list.ItemsSource = response.Data.Scores;
        }

        private void ScoreResponseHandler(Response<SavedScore> r)
        {
            if (r.Success)
            {
            }
            else
            {
            }
        }

        private void LeaderBoard_Loaded(object sender, RoutedEventArgs e)
        {
            GetLeaderBoards();
        }
    }
}
