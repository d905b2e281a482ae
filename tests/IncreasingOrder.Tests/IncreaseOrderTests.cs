using System;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace IncreaseOrder.Tests
{
    /// <summary>
    /// Drives the real game form through its own controls, as a player would.
    /// </summary>
    public class IncreaseOrderTests : IDisposable
    {
        private readonly IncreaseOrder Game = new IncreaseOrder();
        /// <summary>
        /// A Windows Forms timer ticks only while this thread pumps messages, so it answers inside
        /// a modal dialog's own loop or during Wait's DoEvents.
        /// </summary>
        private readonly Timer Answerer = new Timer { Interval = 100 };
        private DialogResult Answer = DialogResult.Yes;
        private int Answered;

        public IncreaseOrderTests()
        {
            // Answers the question asked in a MessageBox at the end of a round
            Answerer.Tick += (sender, e) =>
            {
                // The list is copied first because setting DialogResult closes the form, which
                // changes Application.OpenForms while it is being enumerated.
                foreach (Form Question in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                {
                    Question.DialogResult = Answer;
                    Answered++;
                }
            };
            Answerer.Start();
            // Show, not ShowDialog, so the test thread keeps control and pumps the form only
            // through clicks and Wait.
            Game.Show();
        }

        public void Dispose()
        {
            // The answerer is stopped before the form goes, so no tick runs against a disposed
            // game.
            Answerer.Dispose();
            Game.Dispose();
        }

        #region // Helpers

        /// <summary>
        /// Only direct children are searched; a missing name gives null, and a duplicate name
        /// throws.
        /// </summary>
        private Control Find(string name) => Game.Controls.Find(name, false).SingleOrDefault();

        private void Click(string name) => ((Button)Find(name)).PerformClick();

        /// <summary>
        /// The round's tokens, the unnamed buttons, from the lowest number to the highest
        /// </summary>
        private Button[] Tokens() => Game.Controls.OfType<Button>().Where(b => b.Name == "").OrderBy(b => int.Parse(b.Text)).ToArray();

        /// <summary>
        /// Lets the form's timers tick for the given time
        /// </summary>
        private void Wait(int milliseconds)
        {
            var Clock = Stopwatch.StartNew();
            while (Clock.ElapsedMilliseconds < milliseconds) Application.DoEvents();
        }

        /// <summary>
        /// Clicks the tokens in the given order, one timer tick after the round began,
        /// and gives back the score the code's rule expects for the given run.
        /// </summary>
        private int Play(Button[] order, int run)
        {
            // Just over one second, so at least one timer tick has passed before the clicks.
            Wait(1100);
            int Time = int.Parse(Find("TimerL").Text.Replace("Timer: ", "")) + 1;
            foreach (Button Token in order) Token.PerformClick();
            // Integer arithmetic, multiplied first: a label of 1 gives Time 2, so 14 / 2 = 7, and
            // a run of 7 scores 14.
            return run + 7 * 2 / Time;
        }

        #endregion

        [Fact]
        public void StartShowsMenuInEnglish()
        {
            Assert.Equal("Start", Find("StartB").Text);
            Assert.Equal("About", Find("AboutB").Text);
            Assert.Equal("Quit", Find("QuitB").Text);
            Assert.Equal("Setting", Find("SettingB").Text);
        }

        [Fact]
        public void RoundInAscendingOrderScoresRunOfSeven()
        {
            Click("StartB");
            var Round = Tokens();
            Assert.Equal(7, Round.Select(t => t.Text).Distinct().Count());
            Assert.NotNull(Find("TimerL"));

            int Expected = Play(Round, 7);
            Assert.Equal(1, Answered);
            Assert.Equal("Score: " + Expected, Find("ScoreL").Text);

            // A round done before the timer's first tick counts as one second
            foreach (Button Token in Tokens()) Token.PerformClick();
            // Before any tick the label reads 0, so Time is 1 and the round adds 7 + 14 to the
            // kept score.
            Assert.Equal("Score: " + (Expected + 7 + 7 * 2), Find("ScoreL").Text);
        }

        [Fact]
        public void InterruptedRunScoresLongestRunNotLast()
        {
            Click("StartB");
            var Round = Tokens();
            // runs of 4 then 3
            int Expected = Play(new[] { Round[2], Round[3], Round[4], Round[5], Round[0], Round[1], Round[6] }, 4);
            Assert.Equal("Score: " + Expected, Find("ScoreL").Text);
        }

        [Fact]
        public void YesKeepsScoreAndDealsNewRoundNoSetsZero()
        {
            Click("StartB");
            int Expected = Play(Tokens(), 7);
            Assert.Equal("Score: " + Expected, Find("ScoreL").Text);
            Assert.All(Tokens(), t => Assert.Equal(System.Drawing.Color.Pink, t.BackColor));

            // The second round's answer is No, which sets the score back to 0.
            Answer = DialogResult.No;
            Play(Tokens(), 7);
            Assert.Equal(2, Answered);
            Assert.Equal("Score: 0", Find("ScoreL").Text);
        }

        [Fact]
        public void BackThenStartDealsRoundOfSevenClicks()
        {
            Click("StartB");
            Wait(1100);
            Tokens()[0].PerformClick();
            Tokens()[1].PerformClick();
            // Read before Back, so the assertion is about the first round's timer, whatever the
            // next Start does.
            var FirstTimer = (Timer)typeof(IncreaseOrder).GetField("GameTimer", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Game);
            Click("BackB");
            Assert.False(FirstTimer.Enabled);

            Click("StartB");
            var Round = Tokens();
            // The two clicks of the abandoned round don't count: six clicks leave the round open,
            // and the seventh ends it.
            int Expected = Play(Round.Take(6).ToArray(), 7);
            Assert.Equal("Timer: 0", Find("TimerL").Text); // the new round counts from zero
            Assert.Equal(0, Answered);
            Round[6].PerformClick();
            Assert.Equal(1, Answered);
            Assert.Equal("Score: " + Expected, Find("ScoreL").Text);
        }

        [Fact]
        public void AboutShowsGameText()
        {
            Click("AboutB");
            Assert.StartsWith("Increasing Order game", Find("AboutL").Text);
        }

        [Fact]
        public void LanguageRelabelsMenuAndAbout()
        {
            // Opening the settings alone keeps the language
            Click("SettingB");
            Click("BackB");
            Assert.Equal("Start", Find("StartB").Text);

            Click("SettingB");
            var Languages = (ListBox)Find("LanguageLB");
            Languages.SelectedItem = "Français";
            Click("BackB");
            Assert.Equal(new[] { "Jouer", "A propos", "Quitter", "Paramettres" }, new[] { "StartB", "AboutB", "QuitB", "SettingB" }.Select(b => Find(b).Text));
            Click("AboutB");
            Assert.Equal("Retour", Find("BackB").Text);
            Assert.StartsWith("Le jeu", Find("AboutL").Text);

            Click("BackB");
            Click("SettingB");
            Languages.SelectedItem = "English";
            Click("BackB");
            Assert.Equal(new[] { "Start", "About", "Quit", "Setting" }, new[] { "StartB", "AboutB", "QuitB", "SettingB" }.Select(b => Find(b).Text));
        }

        /// <summary>
        /// Draws the highest number it may, so that a round shows the top of its range
        /// </summary>
        private class HighestRandom : Random
        {
            public override int Next(int maxValue) => maxValue - 1;
        }

        [Fact]
        public void DifficultySetsRangeOfRound()
        {
            // Set before Start, because the tokens are drawn when a round is dealt.
            typeof(IncreaseOrder).GetField("Randomizer", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(Game, new HighestRandom());
            Click("SettingB");
            ((ListBox)Find("DifficultyLB")).SelectedItem = "Professional";
            Click("BackB");
            Click("StartB");
            // MaxNumber = 20 * (1 + 1): the round draws from 0 to 39
            Assert.All(Tokens(), t => Assert.InRange(int.Parse(t.Text), 20, 39));
        }

        [Fact]
        public void QuitClosesForm()
        {
            Click("QuitB");
            Assert.True(Game.IsDisposed);
        }
    }
}
