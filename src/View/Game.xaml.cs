/*
 * Code-behind for the game page. On first navigation it reads the difficulty from the query
 * string, creates a GameViewModel, binds it as the page's data context and loads saved settings to
 * prefill the player name. Later visits only restart the view model's timer, which OnNavigatedFrom
 * stops. Button handlers start a storyboard and forward the action to the view model, while
 * countdown text changes play beeps from the settings. Scores are saved locally through the view
 * model or sent to a Mogade leaderboard, whose response is handled back on the UI thread.
 * OnNavigatedTo must run first, because every handler uses vmodel and Settings, which it creates.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Microsoft.Phone.Controls;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework;
using System.Windows.Resources;
using System.IO;
using Mogade.WindowsPhone;
using Mogade;
using System.Xml.Serialization;

namespace PanoramaApp2.View
{
    public partial class Game : PhoneApplicationPage
    {
        /// <summary>
        /// Last countdown digit that was handled, so a repeated TextChanged with the same text does
        /// not replay the beep and animation. Because it starts at 0, a first text of "0" is
        /// ignored.
        /// </summary>
        private int lastCountDown = 0;
        /// <summary>
        /// Separate tracker for the second countdown box, so the two countdowns do not suppress
        /// each other.
        /// </summary>
        private int lastCountDown123 = 0;
        public Game()
        {
            InitializeComponent();
            cvOnTop.Visibility = System.Windows.Visibility.Visible;
            LoadSound("Sounds/beep1.wav", out beep1);
            LoadSound("Sounds/beep2.wav", out beep2);
            // XNA audio needs FrameworkDispatcher.Update to have run before a SoundEffect is
            // played from a Silverlight page.
            FrameworkDispatcher.Update();

            // Because the client is assigned here, the difficulty-based initialization in
            // SubmitLeaderBoard only runs if this field is null.
            mogadeClient = Mogade.WindowsPhone.MogadeClient.Initialize("YOUR_EASY_GAME_KEY", "YOUR_MOGADE_SECRET");
        }
        /// <summary>
        /// On failure Sound stays null and a message is shown. A missing resource makes
        /// GetResourceStream return null, so Info.Stream throws the NullReferenceException caught
        /// here. Other exceptions are not caught.
        /// </summary>
        private void LoadSound(string SoundFilePath, out SoundEffect Sound)
        {
            Sound = null;
            try
            {
                var Info = Application.GetResourceStream(new Uri(SoundFilePath, UriKind.Relative));
                // The stream is disposed once SoundEffect.FromStream has read it.
                using (Info.Stream)
                {
                    Sound = SoundEffect.FromStream(Info.Stream);
                }
            }
            catch (NullReferenceException Error)
            {
                MessageBox.Show("Couldn't load sound " + SoundFilePath);
            }
        }
        private PanoramaApp2.ViewModels.GameViewModel vmodel;

        SoundEffect beep1,beep2;
        PanoramaApp2.ViewModels.XMLDataSettings Settings;
        IMogadeClient mogadeClient;
        protected override void OnNavigatedTo(System.Windows.Navigation.NavigationEventArgs e)
        {
            int diff = 0;
            // If the value does not parse, diff stays 0.
            int.TryParse(NavigationContext.QueryString["Difficulty"],out diff);
            // A view model that already exists is kept, so returning from another page resumes the
            // same game instead of starting a new one.
            if (vmodel == null)
            {
                vmodel = new PanoramaApp2.ViewModels.GameViewModel(diff);
                this.DataContext = vmodel;
                Settings = new ViewModels.XMLDataSettings();
                Settings.getxml();
                // Prefills the name box with the last name saved by SaveName.
                if (Settings.Settings != null && Settings.Settings.LastUserName != null)
                    txtName.Text = Settings.Settings.LastUserName;
            }
            else
            {
                if (vmodel != null && vmodel.myTimer != null)
                    vmodel.myTimer.Start();
            }
        }

        protected override void OnNavigatedFrom(System.Windows.Navigation.NavigationEventArgs e)
        {
            base.OnNavigatedFrom(e);
             // Stops the game timer while the page is not shown. OnNavigatedTo restarts it.
             if (vmodel != null && vmodel.myTimer != null)
                    vmodel.myTimer.Stop();
        }

        private void Start_Click(object sender, RoutedEventArgs e)
        {
            myStoryboard.Begin();
            vmodel.LoadData();
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // Each keypad button's Tag holds its digit as a string. The same string goes to the
            // view model and selects the animation, so Tag "7" starts SB7.
            Button number = sender as Button;
            vmodel.SetNewValue(number.Tag.ToString());
            StartStory(number.Tag.ToString());
        }
        private void StartStory(string value)
        {
            // Values other than "0" to "9" start no animation.
            switch (value)
            {
                case "0":
                    SB0.Begin();
                    break;
                case "1":
                    SB1.Begin();
                    break;
                case "2":
                    SB2.Begin();
                    break;
                case "3":
                    SB3.Begin();
                    break;
                case "4":
                    SB4.Begin();
                    break;
                case "5":
                    SB5.Begin();
                    break;
                case "6":
                    SB6.Begin();
                    break;
                case "7":
                    SB7.Begin();
                    break;
                case "8":
                    SB8.Begin();
                    break;
                case "9":
                    SB9.Begin();
                    break;
            }
        }

        private void Delete_Click(object sender, RoutedEventArgs e)
        {
            SBBack.Begin();
            vmodel.Delete();
        }

        private void DeleteAll_Click(object sender, RoutedEventArgs e)
        {
            
            SBRemove.Begin();
            vmodel.DeleteAll();
        }

        /// <summary>
        /// A top score is saved only when a name is entered, and then the game restarts. With an
        /// empty name the player is prompted and nothing else happens. A score that is not a top
        /// score restarts the game without saving.
        /// </summary>
        private void Button_Click_1(object sender, RoutedEventArgs e)
        {
            //save score
            if (vmodel.IsTopScore())
            {
                if (txtName.Text != "")
                {
                    vmodel.SaveScore(txtName.Text);
                    SaveName();
                    vmodel.Restart();
                }
                else MessageBox.Show("Please enter a name");
            }
            else vmodel.Restart();
        }

        

        /// <summary>
        /// Same name check as Button_Click_1, but the page navigates back instead of restarting.
        /// </summary>
        private void Button_Click_2(object sender, RoutedEventArgs e) // Back Button Clicking
        {
            if (vmodel.IsTopScore())
            {
                if (txtName.Text != "")
                {
                    vmodel.SaveScore(txtName.Text);
                    SaveName();
                    this.NavigationService.GoBack();
                }
                else MessageBox.Show("Please enter a name");
            }
            else this.NavigationService.GoBack();
        }

        private void Subtract_Click(object sender, RoutedEventArgs e)
        {
            SBNegative.Begin();
            vmodel.NegativeClick();
        }
        private void Return_Click(object sender, RoutedEventArgs e)
        {
            SBEqual.Begin();
            // The stored vibration setting is passed so the view model can decide whether to
            // vibrate.
            vmodel.ReturnClick(Settings.Settings.Vibration);
        }

        private void TBScore_TextChanged(object sender, TextChangedEventArgs e)
        {
            CurrentAni.Begin();
            
        }

        private void HighScore_TextChanged(object sender, TextChangedEventArgs e)
        {
            HighScoreAni.Begin();
        }

        private void CountDown_TextChanged(object sender, TextChangedEventArgs e)
        {
            TextBox tbCountDown = sender as TextBox;
            // Only the texts "3", "2", "1" and "0" react, and only when both sounds loaded. This
            // also makes the Convert.ToInt32 below safe.
            if (beep1 !=null && beep2 !=null && (tbCountDown.Text == "3" || tbCountDown.Text == "2" || tbCountDown.Text == "1" || tbCountDown.Text == "0"))
            {
                if (lastCountDown.ToString() != tbCountDown.Text)
                {
                    // With sound on, 3, 2 and 1 play beep2 and 0 plays beep1. The animation runs
                    // whether or not sound is on.
                    if (Settings.Settings.Sound)
                    {
                        if (tbCountDown.Text != "0")
                            beep2.Play();
                        else beep1.Play();
                    }
                    lastCountDown = Convert.ToInt32(tbCountDown.Text);
                    CountDownAni.Begin();
                }
            }
        }

        private void CountDown123_TextChanged(object sender, TextChangedEventArgs e)
        {
            TextBox tbCountDown = sender as TextBox;
            // Same logic as CountDown_TextChanged, applied to the second countdown box with its
            // own tracker.
            if (beep1 != null && beep2 != null && (tbCountDown.Text == "3" || tbCountDown.Text == "2" || tbCountDown.Text == "1" || tbCountDown.Text == "0"))
            {
                if (lastCountDown123.ToString() != tbCountDown.Text)
                {
                    if (Settings.Settings.Sound)
                    {
                        if (tbCountDown.Text != "0")
                            beep2.Play();
                        else beep1.Play();
                    }
                    lastCountDown123 = Convert.ToInt32(tbCountDown.Text);
                    CountDown123Ani.Begin();
                }
            }
        }

        private void SubmitLeaderBoard(object sender,RoutedEventArgs e)
        {
            // The submitted score uses the current name box, the local time and the view model's
            // points.
            var newScore = new Score
            {
                UserName = txtName.Text
              ,
                Dated = DateTime.Now
                ,
                Points = vmodel.Score
            };
            if (mogadeClient == null)
            {
                if (vmodel.Difficulty == ViewModels.GameViewModel.enumDifficulty.Easy)
                    mogadeClient = Mogade.WindowsPhone.MogadeClient.Initialize("YOUR_EASY_GAME_KEY", "YOUR_MOGADE_SECRET");
                if (vmodel.Difficulty == ViewModels.GameViewModel.enumDifficulty.Medium)
                    mogadeClient = Mogade.WindowsPhone.MogadeClient.Initialize("YOUR_MEDIUM_GAME_KEY", "YOUR_MOGADE_SECRET");
                if (vmodel.Difficulty == ViewModels.GameViewModel.enumDifficulty.Hard)
                    mogadeClient = Mogade.WindowsPhone.MogadeClient.Initialize("YOUR_HARD_GAME_KEY", "YOUR_MOGADE_SECRET");
            }
            
            
            // Each difficulty posts to its own leaderboard id. The callback is sent through
            // Dispatcher.BeginInvoke so that ScoreResponseHandler can show a message box or
            // navigate from the UI thread.
            if(vmodel.Difficulty == ViewModels.GameViewModel.enumDifficulty.Easy)
                mogadeClient.SaveScore("4f3302a1563d8a0f36000086", newScore, r => Dispatcher.BeginInvoke(() => ScoreResponseHandler(r)));
            if(vmodel.Difficulty == ViewModels.GameViewModel.enumDifficulty.Medium)
                mogadeClient.SaveScore("4f3302b5563d8a0f36000087", newScore, r => Dispatcher.BeginInvoke(() => ScoreResponseHandler(r)));
            if (vmodel.Difficulty == ViewModels.GameViewModel.enumDifficulty.Hard)
                mogadeClient.SaveScore("4f3302c2563d8a0599000166", newScore, r => Dispatcher.BeginInvoke(() => ScoreResponseHandler(r)));
            // The name is saved right away, without waiting for the server's response.
            SaveName();
        }
        /// <summary>
        /// Writes the current name into the loaded settings and persists them, so Settings must
        /// already have been created in OnNavigatedTo.
        /// </summary>
        void SaveName()
        {
            Settings.Settings.LastUserName = txtName.Text;
            Settings.setxml();
        }
        private void ScoreResponseHandler(Response<SavedScore> r)
        {
            // Only a successful submit opens the leaderboard; on failure the player is told and
            // stays on this page.
            if (r.Success)
            {
                NavigationService.Navigate(new Uri("/View/LeaderBoard.xaml", UriKind.Relative));
            }
            else
            {
                MessageBox.Show("Couldn't submit score");
            }
        }

    }
}
