using System;
using System.Windows;
using System.Windows.Media.Imaging;
using Microsoft.Phone.Controls;
using PanoramaApp2.View;
using PanoramaApp2.ViewModels;
using PhoneStandIn;
using Xunit;

namespace PanoramaApp2.Tests
{
    /// <summary>
    /// The app as the phone stand-in runs it, from App to the player's actions.
    /// </summary>
    public class PageTests : AppTest
    {
        private App _App;
        private Phone _Phone;

        private void Start()
        {
            _App = new App();
            _Phone = new Phone(_App.RootFrame, new Uri("/MainPage.xaml", UriKind.Relative));
        }

        /// <summary>
        /// The output is cleared first, so the returned text holds only what these commands
        /// printed; the phone must accept every command.
        /// </summary>
        private string Do(params string[] lines)
        {
            Output.GetStringBuilder().Clear();
            foreach (string line in lines)
            {
                Assert.True(_Phone.Do(line));
            }
            return Output.ToString();
        }

        /// <summary>
        /// The cast fails the test if the frame is showing any page other than the game.
        /// </summary>
        private GameViewModel Game
        {
            get
            {
                return (GameViewModel)Assert.IsType<Game>(_App.RootFrame.Content).DataContext;
            }
        }

        [Fact]
        public void StartsOnTheMainPageWithTheLevelsAndSavedScoresHighestFirst()
        {
            SaveScores("HighScoreMedium.xml", 3, 8);
            Start();
            Assert.Same(_App.RootFrame, _App.RootVisual);
            Assert.IsType<MainPage>(_App.RootFrame.Content);
            Assert.Contains("LineOne=Easy, LineTwo=+ and −", Do("show"));
            // This reads the output already printed by "show": Medium's saved scores appear
            // highest first, and the other lists are empty.
            Assert.Contains("ListBox lbEasy\nListBox lbMedium\n  Name=P8, Score=8\n  Name=P3, Score=3\nListBox lbHard\n", Output.ToString());
            // Back on the first page is refused.
            Assert.False(_Phone.Do("back"));
        }

        [Fact]
        public void LightThemeUsesTheDarkTileImages()
        {
            _App = new App();
            // The theme is changed after App is made but before the main page opens, so the page
            // is built in the light theme.
            Application.Current.Resources["PhoneDarkThemeVisibility"] = Visibility.Collapsed;
            _Phone = new Phone(_App.RootFrame, new Uri("/MainPage.xaml", UriKind.Relative));
            HubTile tile = (HubTile)_App.RootFrame.Content.FindName("htEasy");
            Assert.EndsWith("Images/EasyDark.png", ((BitmapImage)tile.Source).UriSource.OriginalString);
        }

        [Fact]
        public void SwitchIsSavedAndShownAgain()
        {
            Start();
            Do("tap SoundSwitch");
            XMLDataSettings settings = new XMLDataSettings();
            settings.getxml();
            Assert.False(settings.Settings.Sound);
            // Reopening the main page after a game shows the saved Off state.
            Assert.Contains("SoundSwitch: Off\nToggleSwitch VibrationSwitch: On", Do("tap Easy", "back", "show"));
        }

        [Fact]
        public void TileAndButtonOpenTheirLevel()
        {
            Start();
            Do("tap htHard");
            Assert.Equal(GameViewModel.enumDifficulty.Hard, Game.Difficulty);
            Do("back", "tap Medium");
            Assert.Equal(GameViewModel.enumDifficulty.Medium, Game.Difficulty);
        }

        [Fact]
        public void KeypadAnswersAndVibratesOnlyWhenOn()
        {
            Start();
            Do("tap Easy");
            // The right answer is typed digit by digit.
            string answer = Game.MathDataResult.ToString();
            foreach (char digit in answer)
            {
                Do("tap " + digit);
            }
            Assert.Contains("TextBlock: " + answer + "\n", Do("show"));
            Do("tap =");
            Assert.Equal(1, Game.Score);
            // 999 is entered as a wrong answer; with vibration on, it prints a vibration.
            Assert.Contains("[Vibrate]", Do("tap 9", "tap 9", "tap 9", "tap =", "show"));
            // The entry is cleared, and both text boxes still show 1.
            Assert.Contains("TextBlock: \nTextBox: 1\nTextBox: 1\n", Output.ToString());
            Do("back", "tap VibrationSwitch", "tap Easy");
            // With vibration off, neither an empty return nor the wrong 999 prints a vibration.
            Assert.DoesNotContain("[Vibrate]", Do("tap =", "tap 9", "tap 9", "tap 9", "tap =", "tap Delete"));
        }

        [Fact]
        public void RoundEndsAfterAMinuteAndANamedTopScoreIsSavedAndSubmitted()
        {
            Start();
            // Two seconds after Start the countdown is showing, and after five seconds the round
            // has begun.
            Do("tap Easy", "tap Start", "wait 2");
            Assert.True(Game.CountDown123Visibility == Visibility.Visible);
            Do("wait 3");
            Assert.True(Game.Started);
            foreach (char digit in Game.MathDataResult.ToString())
            {
                Do("tap " + digit);
            }
            // The waits add up to 61 seconds, longer than a one-minute round.
            Do("tap =", "switch", "wait 30", "switch", "wait 31");
            Assert.True(Game.Complete);
            Assert.Contains("Button: Again", Do("show"));
            // Done with no name asks for one, and Submit with no name stays on the game page.
            Assert.Contains("Please enter a name", Do("tap Done"));
            Do("tap Submit");
            Assert.IsType<Game>(_App.RootFrame.Content);
            // Once a name is typed, Submit opens the leaderboard with Ann's point under Easy.
            Do("type txtName Ann", "tap Submit");
            Assert.IsType<LeaderBoard>(_App.RootFrame.Content);
            Assert.Matches("ListBox LeaderEasy\n  UserName=Ann, Dated=.*, Points=1\nListBox LeaderMedium\nListBox LeaderHard\n$", Do("show"));
            Do("back", "tap Done");
            Assert.Contains("Name=Ann, Score=1", Do("show"));
            Do("tap Easy");
            // The next game fills in the name that was entered last.
            Assert.Equal("Ann", ((System.Windows.Controls.TextBox)_App.RootFrame.Content.FindName("txtName")).Text);
        }
    }
}
