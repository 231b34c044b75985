/*
 * Main panorama page: on construction it picks background and difficulty tile images to match the
 * phone's light or dark theme. Once loaded, it reads three high-score files and the settings file
 * from isolated storage, binds each score list highest first, and sets the two switches from the
 * stored settings. Difficulty buttons and tiles open the game page with Difficulty 1, 2 or 3 in
 * the query string. Each switch change writes the whole settings object back to storage through
 * the Settings instance created at load.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using Microsoft.Phone.Controls;
using System.Windows.Media.Imaging;
using PanoramaApp2.ViewModels;
using System.Linq;

namespace PanoramaApp2
{
    public partial class MainPage : PhoneApplicationPage
    {
        // Constructor
        public MainPage()
        {
            
            // InitializeComponent must run before CheckTheme, which assigns to PanControl, htEasy,
            // htMedium and htHard, the elements created from the XAML.
            InitializeComponent();
            // Set the data context of the listbox control to the sample data
            DataContext = App.ViewModel;
            this.Loaded += new RoutedEventHandler(MainPage_Loaded);
            CheckTheme();
        }
        #region Dark Theme
        private void CheckTheme()
        {
            // Any exception while choosing or loading images is caught and ignored, so the page
            // keeps the background and tile images it already had.
            try
            {
                if (IsDarkTheme())
                {
                    PanControl.Background = ImageTheme("PanoramaBackground.png");
                    htEasy.Source = new BitmapImage(new Uri("/PanoramaApp2;component/Images/Easy.png", UriKind.Relative));
                    htMedium.Source = new BitmapImage(new Uri("/PanoramaApp2;component/Images/Medium.png", UriKind.Relative));
                    htHard.Source = new BitmapImage(new Uri("/PanoramaApp2;component/Images/Hard.png", UriKind.Relative));
                }
                else
                {
                    PanControl.Background = ImageTheme("PanoramaBackgroundLight.png");
                    htEasy.Source = new BitmapImage(new Uri("/PanoramaApp2;component/Images/EasyDark.png", UriKind.Relative));
                    htMedium.Source = new BitmapImage(new Uri("/PanoramaApp2;component/Images/MediumDark.png", UriKind.Relative));
                    htHard.Source = new BitmapImage(new Uri("/PanoramaApp2;component/Images/HardDark.png", UriKind.Relative));
                }
            }
            catch (Exception ex)
            {
            }
        }
        bool IsDarkTheme()
        {
            // The resource holds a Visibility that is Visible under the dark theme; if it is
            // missing or of another type the cast throws, and CheckTheme's catch absorbs it.
            return Visibility.Visible == (Visibility)Application.Current.Resources["PhoneDarkThemeVisibility"];
        }
        ImageBrush ImageTheme(string imageloc)
        {
            // UniformToFill scales the image from the relative path to cover the whole panorama
            // while keeping its aspect ratio, cropping whatever overflows.
            ImageBrush getImage = new ImageBrush();
            getImage.ImageSource = new BitmapImage(new Uri(imageloc, UriKind.Relative));
            getImage.Stretch = Stretch.UniformToFill;
            return getImage;
        }
        #endregion Dark Theme
        /// <summary>
        /// One score store per difficulty, each with its own file, plus the settings store; all
        /// stay null until MainPage_Loaded assigns them.
        /// </summary>
        XMLData HighScoreEasy;
        XMLData HighScoreMedium;
        XMLData HighScoreHard;
        XMLDataSettings Settings;
        private void MainPage_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                // The IsDataLoaded guard makes LoadData run only once, even if Loaded is raised
                // again.
                if (!App.ViewModel.IsDataLoaded)
                {
                    App.ViewModel.LoadData();
                }
                // getxml must be called before HighScore is read, because only getxml creates the
                // collection; a missing file gives an empty list.
                HighScoreEasy = new XMLData("HighScoreEasy.xml");
                HighScoreEasy.getxml();
                HighScoreMedium = new XMLData("HighScoreMedium.xml");
                HighScoreMedium.getxml();
                HighScoreHard = new XMLData("HighScoreHard.xml");
                HighScoreHard.getxml();
                // Each list receives a query sorted by Score, highest first, not the collection
                // itself.
                lbEasy.ItemsSource = HighScoreEasy.HighScore.OrderByDescending(srch => srch.Score);
                lbMedium.ItemsSource = HighScoreMedium.HighScore.OrderByDescending(srch => srch.Score);
                lbHard.ItemsSource = HighScoreHard.HighScore.OrderByDescending(srch => srch.Score);
                // Settings is assigned before the switches are set, since the switch handlers
                // below write through this field.
                Settings = new XMLDataSettings();
                Settings.getxml();
                VibrationSwitch.IsChecked = Settings.Settings.Vibration;
                SoundSwitch.IsChecked = Settings.Settings.Sound;
            }
            catch (Exception ex)
            {
            }
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            Button b = sender as Button;
            // The button's text picks the difficulty sent to the game page: Easy is 1, Medium 2,
            // Hard 3; any other text only shows a message box.
            if (b.Content.ToString() == "Easy")
                NavigationService.Navigate(new Uri("/View/Game.xaml?Difficulty=1", UriKind.Relative));
            else if (b.Content.ToString() == "Medium")
                NavigationService.Navigate(new Uri("/View/Game.xaml?Difficulty=2", UriKind.Relative));
            else if (b.Content.ToString() == "Hard")
                NavigationService.Navigate(new Uri("/View/Game.xaml?Difficulty=3", UriKind.Relative));
            else
                MessageBox.Show("BROKE");
        }
        private void Button_Tap(object sender, System.Windows.Input.GestureEventArgs e)
        {
            // Same mapping as Button_Click, read from the tile's Title instead of the button's
            // content.
            HubTile b = sender as HubTile;
            if (b.Title.ToString() == "Easy")
                NavigationService.Navigate(new Uri("/View/Game.xaml?Difficulty=1", UriKind.Relative));
            else if (b.Title.ToString() == "Medium")
                NavigationService.Navigate(new Uri("/View/Game.xaml?Difficulty=2", UriKind.Relative));
            else if (b.Title.ToString() == "Hard")
                NavigationService.Navigate(new Uri("/View/Game.xaml?Difficulty=3", UriKind.Relative));
            else
                MessageBox.Show("BROKE");
        }

        private void SoundSwitch_Checked(object sender, RoutedEventArgs e)
        {
            // Copies the switch state into the shared settings object, then rewrites Settings.xml
            // in full with both values.
            Settings.Settings.Sound = ((ToggleSwitch)sender).IsChecked.Value;
            Settings.setxml();
        }

        private void VibrationSwitch_Checked(object sender, RoutedEventArgs e)
        {
            Settings.Settings.Vibration = ((ToggleSwitch)sender).IsChecked.Value;
            Settings.setxml();
        }

        private void LoadLeaderboard_Click(object sender, RoutedEventArgs e)
        {
            NavigationService.Navigate(new Uri("/View/LeaderBoard.xaml", UriKind.Relative));
        }
    }
}
