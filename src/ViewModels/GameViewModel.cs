/*
 * Runs one timed arithmetic round at a chosen difficulty and exposes its state for data binding.
 * The constructor picks the difficulty and its high-score file, draws the first question and reads
 * the best stored score. LoadData then wires two DispatcherTimers: a lead-in countdown of about
 * four seconds that hands off to a one-minute game timer, and Restart reuses both. Keypad input
 * builds SelectedValue plus a sign flag, CheckResult compares them with MathDataResult, and each
 * correct answer raises Score and draws a new question whose number ranges grow through the shared
 * DifficultyBuilder.
 */
using System;
using System.Linq;
using PanoramaApp2.Model;
using System.ComponentModel;
using System.Windows;
using System.Windows.Threading;
using System.Threading;
using System.Windows.Media;

namespace PanoramaApp2.ViewModels
{
    public class GameViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Per-difficulty score store, assigned only by SetDifficulty; the constructor, IsTopScore
        /// and SaveScore all read its HighScore list.
        /// </summary>
        private XMLData HighScore;
        #region Timer

        /// <summary>
        /// Drives the lead-in countdown, and when it expires it starts myTimer for the actual
        /// round.
        /// </summary>
        DispatcherTimer myCountDownTimer = new DispatcherTimer();
        DispatcherTimer onetwothreecountTimer = new DispatcherTimer();

        public TimeSpan TimeRemaining
        {
            // Computed on every read; it goes negative once endTime has passed, which is what the
            // tick handlers test for.
            get { return endTime - DateTime.UtcNow; }
        }
        public TimeSpan CountDownTimeRemaining
        {
            get { return CountDownendTime - DateTime.UtcNow; }
        }

        #endregion



        #region public properties

        public bool IsDataLoaded { get; private set; }
        /// <summary>
        /// Like the other bound properties, this setter raises PropertyChanged only when the value
        /// actually changes.
        /// </summary>
        public string SelectedValue { get { return _SelectedValue; } set { if (value!=_SelectedValue) { _SelectedValue = value; NotifyPropertyChanged("SelectedValue"); } } }
        public bool Started { get { return _Started; } set { if (value != _Started) { _Started = value; NotifyPropertyChanged("Started"); } } }
        /// <summary>
        /// Reads the theme accent colour from the application resources on every get, so it is
        /// never cached.
        /// </summary>
        public string BackGroundColor { get{ return ((Color)(Application.Current.Resources["PhoneAccentColor"])).ToString(); } }
        public int Score { get { return _Score; } set { if (value != _Score) { _Score = value; NotifyPropertyChanged("Score"); } } }
        public string MathData { get { return _MathData; } set { if (value != _MathData) { _MathData =  value; NotifyPropertyChanged("MathData"); } } }
        public int MathDataResult { get { return _MathDataResult; } set { if (value != _MathDataResult) { _MathDataResult = value; NotifyPropertyChanged("MathDataResult"); } } }
        public int Best { get { return _Best; } set { if (value != _Best) { _Best = value; NotifyPropertyChanged("Best"); } } }
        public bool isNegative { get { return _isNegative; } set { if (value != _isNegative) { _isNegative = value; NotifyPropertyChanged("isNegative"); } } }

        public bool Complete { get { return _Complete; } set { if (value != _Complete) { _Complete = value; NotifyPropertyChanged("Complete"); } } }
        public bool TopScore { get { return _TopScore; } set { if (value != _TopScore) { _TopScore = value; NotifyPropertyChanged("TopScore"); } } }
        public string TopScoreName { get { return _TopScoreName; } set { if (value != _TopScoreName) { _TopScoreName = value; NotifyPropertyChanged("TopScoreName"); } } }


        public Visibility CountDown123Visibility { get{return _CountDown123Visibility;} set { if (value != _CountDown123Visibility) { _CountDown123Visibility = value; NotifyPropertyChanged("CountDown123Visibility"); } } }


        private Visibility _CountDown123Visibility = Visibility.Collapsed;


        /// <summary>
        /// Set to the current time in the constructor, so TimeRemaining is zero or negative until a
        /// countdown finishes and moves it a minute ahead.
        /// </summary>
        private DateTime endTime = new DateTime();
        private DateTime CountDownendTime = new DateTime();
        private string _SelectedValue = "";
        private bool _Started = false;
        private int _Score = 0;
        private int _Best = 0 ;
        private string _MathData = "";
        private int _MathDataResult = 0;
        private bool _Complete = false;
        private bool _TopScore = false;
        private string _TopScoreName = "";
        private bool _isNegative = false;
        /// <summary>
        /// Shared range multiplier for Easy and Medium questions. Each generator draws with the
        /// current value, then updates it from Score, so a change takes effect on the next
        /// question, whichever operation that turns out to be.
        /// </summary>
        private int DifficultyBuilder = 1;

        public enum enumDifficulty { Easy = 0, Medium = 1, Hard = 2 }
        public enumDifficulty Difficulty = enumDifficulty.Easy;
        public DispatcherTimer myTimer = new DispatcherTimer();

        #endregion

        /// <summary>
        /// DifficultyValue must be 1, 2 or 3. SetDifficulty is what creates HighScore, so it has to
        /// run before getxml.
        /// </summary>
        public GameViewModel(int DifficultyValue)
        {
            SetDifficulty(DifficultyValue);
            endTime = DateTime.UtcNow;
            GetMathData();
            HighScore.getxml();
            // Best starts as the highest stored score, or 0 when the file has no entries.
            if (HighScore.HighScore.Count != 0)
                Best = HighScore.HighScore.OrderByDescending(srch => srch.Score).First().Score;
            else
                Best = 0;
        }
        public void SetDifficulty(int Value)
        {
            // Any value other than 1, 2 or 3 leaves Difficulty as Easy and HighScore unassigned,
            // so the constructor's getxml call would then fail on a null reference.
            switch (Value)
            {
                case 1:
                    Difficulty = enumDifficulty.Easy;
                    HighScore = new XMLData("HighScoreEasy.xml");
                    break;
                case 2:
                    Difficulty = enumDifficulty.Medium;
                    HighScore = new XMLData("HighScoreMedium.xml");
                    break;
                case 3:
                    Difficulty = enumDifficulty.Hard;
                    HighScore = new XMLData("HighScoreHard.xml");
                    break;
            }
        }

        public void LoadData()
        {
            IsDataLoaded = true;
            myCountDownTimer.Interval = TimeSpan.FromMilliseconds(10);
            // Ticks every 10 ms so the bound countdown refreshes smoothly. When it reaches zero,
            // the one-minute deadline is set from that moment, not from when LoadData ran.
            myCountDownTimer.Tick += (d, e) =>
            {
                NotifyPropertyChanged("CountDownTimeRemaining");
                if (CountDownTimeRemaining.TotalMilliseconds <= 0)
                {
                    endTime = DateTime.UtcNow.AddMinutes(1); 
                    myCountDownTimer.Stop();
                    Started = true;
                    myTimer.Start();
                    CountDown123Visibility = Visibility.Collapsed;
                }
            };

            myTimer.Interval = TimeSpan.FromMilliseconds(10);
            // The round ends on the first tick at or past endTime. TopScore is evaluated before
            // Complete is raised, so anything reacting to Complete already sees the final
            // TopScore.
            myTimer.Tick += (d, e) =>
            {
                NotifyPropertyChanged("TimeRemaining");
                if (TimeRemaining.TotalMilliseconds <= 0)
                {
                    myTimer.Stop();
                    Started = false;
                    TopScore = IsTopScore();
                    Complete = true;
                }
            };
            // 3.99 rather than 4 keeps the remaining time just under four whole seconds when the
            // countdown starts.
            CountDownendTime = DateTime.UtcNow.AddSeconds(3.99);
            myCountDownTimer.Start();
            CountDown123Visibility = Visibility.Visible;
        }

        public void Restart()
        {
            Score = 0;
            DifficultyBuilder = 1;
            // This deadline is replaced when the countdown tick fires, since that handler sets
            // endTime again from its own moment.
            endTime = DateTime.UtcNow.AddMinutes(1);
            Complete = false;
            CountDownendTime = DateTime.UtcNow.AddSeconds(3.99);
            myCountDownTimer.Start();
            CountDown123Visibility = Visibility.Visible;
        }
        /// <summary>
        /// Entry is capped at 4 digits, and the sign is held separately in isNegative. The largest
        /// answer is 6241 (Medium, 79 × 79), so every answer fits.
        /// </summary>
        public void SetNewValue(string value)
        {
            // Once four characters are held, further digits are ignored rather than replacing
            // earlier ones.
            if (SelectedValue.Length < 4)
            {
                SelectedValue = SelectedValue + value;
            }
        }

        public void Delete()
        {
            // On an empty entry this does nothing, so Substring is never called with a negative
            // length.
            if (SelectedValue != "")
            {
                SelectedValue = SelectedValue.Substring(0, SelectedValue.Length - 1);
            }
        }

        public void DeleteAll()
        {
            SelectedValue = "";
        }

        public void GetMathData()
        {
            int add = 0;
            // A new Random is created on every call and passed to the chosen generator. Easy picks
            // between two operations, Medium among three and Hard among four, each with equal
            // chance.
            Random g = new Random();
            if (Difficulty == enumDifficulty.Easy)
            {
                add = g.Next(0, 2);
                if (add == 0)
                    Addition(g);
                else if (add == 1)
                    Subtraction(g);
            }
            if (Difficulty == enumDifficulty.Medium)
            {
                add = g.Next(0, 3);
                if (add == 0)
                    Addition(g);
                else if (add == 1)
                    Subtraction(g);
                else if (add == 2)
                    Multiplication(g);
            }
            if (Difficulty == enumDifficulty.Hard)
            {
                add = g.Next(0, 4);
                if (add == 0)
                    Addition(g);
                else if (add == 1)
                    Subtraction(g);
                else if (add == 2)
                    Multiplication(g);
                else if (add == 3)
                    Division(g);
            }
        }

        private void Addition(Random g)
        {
            int num1, num2;
            if (Difficulty == enumDifficulty.Easy)
            {
                // With the multiplier at 1 each operand is 0..9. Example: after a correct answer
                // that makes Score 4 the multiplier becomes 2, so the next Easy draw is 0..19;
                // above 8 it is 0..79, and above 15 it is 0..199.
                num1 = g.Next(0, 10 * DifficultyBuilder);
                num2 = g.Next(0, 10 * DifficultyBuilder);
                MathData = num1 + " + " + num2;
                MathDataResult = num1 + num2;
                if (Score > 3)
                    DifficultyBuilder = 2;
                if (Score > 8)
                    DifficultyBuilder = 8;
                if (Score > 15)
                    DifficultyBuilder = 20;
            }
            if (Difficulty == enumDifficulty.Medium)
            {
                num1 = g.Next(0, 10 * DifficultyBuilder);
                num2 = g.Next(0, 10 * DifficultyBuilder);
                MathData = num1 + " + " + num2;
                MathDataResult = num1 + num2;
                // Medium grows faster: the first point moves the multiplier to 5 (operands 0..49),
                // and above 15 it reaches 30 (0..299). The later tests override the earlier ones,
                // so the highest threshold passed wins.
                if (Score > 0)
                    DifficultyBuilder = 5;

                if (Score > 3)
                    DifficultyBuilder = 10;

                if (Score > 8)
                    DifficultyBuilder = 20;
                
                if(Score>15)
                    DifficultyBuilder = 30;

            }
            if (Difficulty == enumDifficulty.Hard)
            {
                // Hard uses fixed 0..499 operands and ignores the multiplier; the 50 set below has
                // no effect on Hard's own draws.
                num1 = g.Next(0, 500);
                num2 = g.Next(0, 500);
                MathData = num1 + " + " + num2;
                MathDataResult = num1 + num2;
                DifficultyBuilder = 50;
            }
        }
        private void Subtraction(Random g)
        {
            int num1, num2;
            if (Difficulty == enumDifficulty.Easy)
            {
                num1 = g.Next(0, 10 * DifficultyBuilder);
                num2 = g.Next(0, 10 * DifficultyBuilder);
                MathData = num1 + " - " + num2;
                MathDataResult = num1 - num2;

                if (Difficulty == enumDifficulty.Easy)
                {
                    // Easy swaps the operands when the difference would be negative. Example: 3 -
                    // 7 becomes 7 - 3 with result 4, so Easy answers never need the sign key.
                    if (MathDataResult < 0)
                    {
                        MathData = num2 + " - " + num1;
                        MathDataResult = num2 - num1;
                    }
                }

                if (Score > 3)
                    DifficultyBuilder = 2;
                if (Score > 8)
                    DifficultyBuilder = 8;
                if (Score > 15)
                    DifficultyBuilder = 20;
            }
            if (Difficulty == enumDifficulty.Medium)
            {
                num1 = g.Next(0, 10 * DifficultyBuilder);
                num2 = g.Next(0, 10 * DifficultyBuilder);
                MathData = num1 + " - " + num2;
                // Medium and Hard keep negative differences, so the player must use NegativeClick
                // to answer them.
                MathDataResult = num1 - num2;
                

                if (Score > 0)
                    DifficultyBuilder = 5;

                if (Score > 3)
                    DifficultyBuilder = 10;

                if (Score > 8)
                    DifficultyBuilder = 20;

                if (Score > 15)
                    DifficultyBuilder = 30;

            }
            if (Difficulty == enumDifficulty.Hard)
            {
                num1 = g.Next(0, 500);
                num2 = g.Next(0, 500);
                MathData = num1 + " - " + num2;
                MathDataResult = num1 - num2;

                DifficultyBuilder = 50;
            }
        }
        private void Multiplication(Random g)
        {
            int num1, num2;
            if (Difficulty == enumDifficulty.Easy || Difficulty == enumDifficulty.Medium)
            {
                // The range is lower-inclusive and upper-exclusive. A multiplier of 1 gives -2..3,
                // and 3 gives -6..11. Addition and subtraction may have raised the shared multiplier
                // to 30; it is held at 20 here (-40..79), so a product keeps to the four-digit entry.
                int builder = Math.Min(DifficultyBuilder, 20);
                num1 = g.Next(-2 * builder, 4 * builder);
                num2 = g.Next(-2 * builder, 4 * builder);
                MathData = num1 + " × " + num2;
                MathDataResult = num1 * num2;

                // This lowers the shared multiplier again: from 1 point it becomes 1, above 3 it
                // becomes 2, and above 15 it becomes 3. Scores 4..15 therefore stay at 2, and a
                // following addition draws from a much smaller range than before.
                if (Score > 0)
                    DifficultyBuilder = 1;

                if (Score > 3)
                    DifficultyBuilder = 2;

                if (Score > 15)
                    DifficultyBuilder = 3;

            }
            if (Difficulty == enumDifficulty.Hard)
            {
                // Hard draws both factors from -50..49, so products run from -2450 to 2500.
                num1 = g.Next(-50, 50);
                num2 = g.Next(-50, 50);
                MathData = num1 + " × " + num2;
                MathDataResult = num1 * num2;
            }
        }
        private void Division(Random g)
        {
            int num1 = g.Next(1, 100);
            int num2 = g.Next(1, 100);
            // The dividend is built as a product so the division is always exact. Example: 12 and
            // 7 give 84 ÷ 7 with result 12; answers stay in 1..99 and dividends reach at most
            // 9801.
            num1 = num1 * num2;
            MathData = num1 + " ÷ " + num2;
            MathDataResult = num1 / num2;

        }

        public bool IsTopScore()
        {
            int score = 0;
            if (HighScore.HighScore.Count > 0)
                score = HighScore.HighScore.OrderByDescending(srch => srch.Score).Last().Score;

            // The score qualifies while fewer than ten entries are stored, or when it beats the
            // lowest one. Example: with ten entries whose lowest is 7, a score of 7 returns false
            // and 8 returns true. With no entries the check is true.
            if (Score > score || HighScore.HighScore.Count <10)
                return true;
            else
                return false;
        }
        public void SaveScore(string Name)
        {
            // The entry is added to the in-memory list first, and setxml then writes that list
            // back to the difficulty's file.
            HighScore.AddNewItem(new HighScoreModel() { Name = Name, Score = Score });
            HighScore.setxml();
        }

        //Is Result or not

        public bool ReturnClick(bool Vibrate)
        {
            return CheckResult(Vibrate);
        }

        public void NegativeClick()
        {
            if (isNegative)
                isNegative = false;
            else
                isNegative = true;

        }

        private bool CheckResult(bool Vibrate)
        {
            if (SelectedValue != "")
            {

                // The typed digits are treated as a magnitude and the sign flag is applied
                // afterwards. Example: entry "12" with isNegative set compares -12 with
                // MathDataResult.
                if ((Convert.ToInt32(SelectedValue) * (isNegative ? -1 : 1)) == MathDataResult)
                {
                    // Score rises before GetMathData, so the new question's ranges are chosen from
                    // the updated score.
                    Score = Score + 1;
                    if (Score > Best)
                        Best = Score;
                    GetMathData();
                    SelectedValue = "";
                    isNegative = false;
                    return true;
                }
                else
                {
                    if(Vibrate)
                        VibratePhone();
                    // A wrong answer clears the entry and the sign but keeps the same question.
                    SelectedValue = "";
                    isNegative = false;
                    return false;
                }

            }
            else
            {
                if (Vibrate)
                    VibratePhone();
                // An empty entry changes nothing except the optional vibration.
                return false;
            }
        }

        private void VibratePhone()
        {
            // Any exception from starting the vibration is caught and ignored, so answer checking
            // still returns normally.
            try
            {
                Microsoft.Devices.VibrateController.Default.Start(TimeSpan.FromMilliseconds(250));
            }
            catch (Exception)
            {
            }

        }

        #region INotifyPropertyChanged stuff
        /// <summary>Implements INotifyPropertyChanged handler and event.</summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>Helper function for PropertyChanged event calls.</summary>
        private void NotifyPropertyChanged(string propertyName)
        {
            // Copying the delegate to a local first means a handler removed between the null check
            // and the call cannot cause a null invocation.
            PropertyChangedEventHandler handler = this.PropertyChanged;
            if (null != handler)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion
    }
}
