/*
 * Unit tests of the game's view model and its XML score and settings stores, run one at a time
 * because every test shares isolated storage and the redirected Console. AppTest empties the store
 * and captures output before each test, so a test sees only the files it writes itself. SaveScores
 * writes a score list the way the app does: load the file, add items, save it. The tests check the
 * operations and answers each level produces, keypad entry and scoring, the top-ten rule for high
 * scores, and the settings defaults.
 */
using System;
using System.IO;
using System.IO.IsolatedStorage;
using System.Linq;
using PanoramaApp2;
using PanoramaApp2.Model;
using PanoramaApp2.ViewModels;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PanoramaApp2.Tests
{
    /// <summary>
    /// Each test starts with empty isolated storage and its console output captured.
    /// </summary>
    public abstract class AppTest
    {
        protected readonly StringWriter Output = new StringWriter();

        protected AppTest()
        {
            // Deleting every saved file makes each test start as a fresh install; this works only
            // because parallel runs are turned off, since all tests share one store.
            using (IsolatedStorageFile store = IsolatedStorageFile.GetUserStoreForApplication())
            {
                foreach (string file in store.GetFileNames())
                {
                    store.DeleteFile(file);
                }
            }
            Console.SetOut(Output);
        }

        /// <summary>
        /// The file is read first so that the new scores join any already stored; each score is
        /// named "P" plus its value, so 8 becomes P8, which the page tests look for.
        /// </summary>
        protected static void SaveScores(string fileName, params int[] scores)
        {
            XMLData data = new XMLData(fileName);
            data.getxml();
            foreach (int score in scores)
            {
                data.AddNewItem(new HighScoreModel() { Name = "P" + score, Score = score });
            }
            data.setxml();
        }
    }

    public class GameTests : AppTest
    {
        [Theory]
        [InlineData(1, "+-")]
        [InlineData(2, "+-×")]
        [InlineData(3, "+-×÷")]
        public void QuestionsUseTheLevelsOperationsAndTheirAnswersAreRight(int level, string operations)
        {
            GameViewModel game = new GameViewModel(level);
            // With 400 questions and the score cycling through 0 to 19, the questions at each
            // point level are covered; the question text splits on spaces into operand, sign and
            // operand.
            for (int i = 0; i < 400; i++)
            {
                game.Score = i % 20;
                game.GetMathData();
                string[] parts = game.MathData.Split(' ');
                int a = int.Parse(parts[0]), b = int.Parse(parts[2]);
                Assert.Contains(parts[1], operations);
                // The answer is recomputed from the text. Division must leave no remainder, and
                // Easy must never give a negative result.
                int expected = parts[1] == "+" ? a + b : parts[1] == "-" ? a - b : parts[1] == "×" ? a * b : a / b;
                Assert.Equal(expected, game.MathDataResult);
                Assert.True(parts[1] != "÷" || a % b == 0, game.MathData);
                Assert.True(level != 1 || game.MathDataResult >= 0, game.MathData);
            }
        }

        [Fact]
        public void MediumAnswersPastFifteenPointsFitTheFourDigitEntry()
        {
            GameViewModel game = new GameViewModel(2);
            // Above 15 points, Medium answers must still fit the four digits that the entry
            // accepts.
            game.Score = 16;
            for (int i = 0; i < 2000; i++)
            {
                game.GetMathData();
                Assert.InRange(game.MathDataResult, -9999, 9999);
            }
        }

        [Fact]
        public void RightAnswerWithTheSignToggleScoresAndRaisesBest()
        {
            GameViewModel game = new GameViewModel(2);
            // Questions are drawn until one has a negative answer. Its magnitude is typed and the
            // sign is then toggled: for a result of -12, "12" is entered and NegativeClick makes
            // it -12.
            while (game.MathDataResult >= 0)
            {
                game.GetMathData();
            }
            game.SetNewValue((-game.MathDataResult).ToString());
            game.NegativeClick();
            Assert.True(game.ReturnClick(true));
            Assert.Equal(1, game.Score);
            Assert.Equal(1, game.Best);
            Assert.Equal("", game.SelectedValue);
            Assert.False(game.isNegative);
            Assert.DoesNotContain("Vibrate", Output.ToString());
        }

        [Fact]
        public void WrongAnswerClearsAndEmptyOneChangesNothing()
        {
            GameViewModel game = new GameViewModel(1);
            string question = game.MathData;
            // The answer plus one is always wrong. The wrong answer clears the entry, and pressing
            // return again with nothing entered neither scores, draws a new question nor prints
            // anything.
            game.SetNewValue((game.MathDataResult + 1).ToString());
            Assert.False(game.ReturnClick(false));
            Assert.Equal("", game.SelectedValue);
            Assert.False(game.ReturnClick(false));
            Assert.Equal(0, game.Score);
            Assert.Equal(question, game.MathData);
            Assert.Equal("", Output.ToString());
        }

        [Fact]
        public void EntryStopsAtFourDigitsAndDeletes()
        {
            GameViewModel game = new GameViewModel(1);
            // The fifth digit is ignored.
            foreach (string digit in new[] { "1", "2", "3", "4", "5" })
            {
                game.SetNewValue(digit);
            }
            Assert.Equal("1234", game.SelectedValue);
            game.Delete();
            Assert.Equal("123", game.SelectedValue);
            game.DeleteAll();
            // Delete on an empty entry leaves it empty.
            game.Delete();
            Assert.Equal("", game.SelectedValue);
        }

        [Fact]
        public void TopScoreNeedsAFreePlaceOrMoreThanTheLowest()
        {
            GameViewModel game = new GameViewModel(1);
            // With no file saved yet, any score counts as a top score.
            Assert.True(game.IsTopScore());
            // Ten scores from 5 to 14 fill the list. A score of 5 only ties the lowest and fails,
            // while 6 beats it.
            SaveScores("HighScoreEasy.xml", 5, 6, 7, 8, 9, 10, 11, 12, 13, 14);
            game = new GameViewModel(1);
            Assert.Equal(14, game.Best);
            game.Score = 5;
            Assert.False(game.IsTopScore());
            game.Score = 6;
            Assert.True(game.IsTopScore());
        }

        [Fact]
        public void SavedScoreIsTheLevelsBestNextTime()
        {
            GameViewModel game = new GameViewModel(3);
            game.Score = 7;
            game.SaveScore("Ann");
            Assert.Equal(7, new GameViewModel(3).Best);
            // Scores are kept per level, so the Hard save leaves Easy's best at 0.
            Assert.Equal(0, new GameViewModel(1).Best);
        }

        [Fact]
        public void HighScoresKeepTenAndTheEleventhReplacesOneLowest()
        {
            XMLData data = new XMLData("HighScoreHard.xml");
            data.getxml();
            Assert.Empty(data.HighScore);
            // The first ten scores fill the list, with two 1s as the lowest. The eleventh score,
            // 0, replaces just one of those 1s and is itself kept.
            SaveScores("HighScoreHard.xml", 3, 1, 4, 1, 5, 9, 2, 6, 5, 3, 0);
            data.getxml();
            Assert.Equal(new[] { 0, 1, 2, 3, 3, 4, 5, 5, 6, 9 }, data.HighScore.Select(s => s.Score).OrderBy(s => s));
        }

        [Fact]
        public void SettingsDefaultOnAndReadBackSaved()
        {
            XMLDataSettings settings = new XMLDataSettings();
            // With no settings file, sound and vibration both default to on.
            settings.getxml();
            Assert.True(settings.Settings.Sound && settings.Settings.Vibration);
            settings.Settings.Sound = false;
            settings.Settings.LastUserName = "Ann";
            settings.setxml();
            // After reading back, only the fields that were changed differ from the defaults.
            settings.getxml();
            Assert.False(settings.Settings.Sound);
            Assert.True(settings.Settings.Vibration);
            Assert.Equal("Ann", settings.Settings.LastUserName);
        }

        [Fact]
        public void MainViewModelLoadsTheThreeLevels()
        {
            MainViewModel model = new MainViewModel();
            model.LoadData();
            Assert.True(model.IsDataLoaded);
            Assert.Equal(new[] { "Easy", "Medium", "Hard" }, model.Items.Select(i => i.LineOne));
        }
    }
}
