using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using WMPLib;

namespace IncreaseOrder
{

    public class IncreaseOrder : Form
    {
        // Attributes
        private List<int> PlayerOrder;
        private Button[] Tokens;
        private int TokensCount;
        private Random Randomizer;
        private int MaxNumber;
        private int TotalSelectedTokens;
        private int Score;

        // store all languages in arrays
        private int IndexLanguage;
        private List<int> PossibleSet;
        private int Time;
        private Timer GameTimer;
        #region  // Media

        private WindowsMediaPlayer GameMelo = new WindowsMediaPlayer();
        private WindowsMediaPlayer GameMeloNotice = new WindowsMediaPlayer();
        private WindowsMediaPlayer GameMeloTouch = new WindowsMediaPlayer();
        #endregion

        #region // Declaration

        // Main Interface and About Button
        private System.ComponentModel.IContainer components;
        private int TokenSize;
        private Label ScoreL;
        private ListBox DifficultyLB;
        private ListBox LanguageLB;
        private Button AboutB;
        private Button StartB;
        private Button QuitB;
        private Label AboutL;
        private Button BackB;
        private Button SettingB;
        private string[] SettingLang;
        private string[] AboutGame;
        private string[] SystErro;
        private string[] RestartLang;
        private string[] BackLang;
        private string[] StartLang;
        private string[] AboutLang;
        private string[] QuitLang;

        // Timer 
        private Label TimerL;
        #endregion

        public IncreaseOrder()
        {
            // Setup game
            MaxNumber = 20;
            TokensCount = 7;
            TokenSize = 70;
            Score = 0;
            #region // Objets pour les tokens
            Tokens = new Button[TokensCount];
            #endregion
            Randomizer = new Random();
            #region // Lecteur Media Sound
            GameMeloTouch.URL = @"GameMeloNotice2.mp3";
            #endregion

            InitializeComponent();
            InitializeTokens();
            Initialization();
        }

        private void Initialization()
        {
            DifficultyLB.DataSource = new string[] { "Difficulty", "Professional", "Amateur", "Beginner" };
            IndexLanguage = 1;

            LanguageLB.DataSource = new object[] { "Français", "English" };
            #region // Init Langages
			
            // Setup Languages 
            QuitLang = new string[] { "Quitter", "Quit" };
            AboutLang = new string[] { "A propos", "About" };
            StartLang = new string[] { "Jouer", "Start" };
            BackLang = new string[] { "Retour", " Back" };
            RestartLang = new string[] { "recommencer", "ReStart" };
            SettingLang = new string[] { "Paramettres", "Setting" };
            SystErro = new string[] { "Problemes interne rencontrés, recommencer?", "Interal problems encounter, restart?" };

            // About English and French (^^)
            AboutGame = new string[] { "Le jeu Increaseing Order:\n\n- Selectionner les nombres dans l'ordre croissant le plus rapidement possible",
                                      "Increasing Order game : \n \n Select the numbers in ascending order as soon as you can" };

            // Background Lang Change
            BackB.Text = BackLang[IndexLanguage];
            QuitB.Text = QuitLang[IndexLanguage];
            AboutB.Text = AboutLang[IndexLanguage];
            StartB.Text = StartLang[IndexLanguage];
            SettingB.Text = SettingLang[IndexLanguage];
			#endregion
        }

        /// <summary>
        /// Repositions the Tokens randomly, resets "PlayerOrder", 
        /// and restarts "PossibleSet" (the numbers that can still be given to a token).
        /// </summary>
        private void InitializeGame()
        {
            PlayerOrder = new List<int>();
            #region // Liste des nombre de l'ordre croissant
            PossibleSet = Enumerable.Range(0, MaxNumber).ToList();
            #endregion
            TotalSelectedTokens = 0;
            int Pos;
            int TokenPos = 30;
            for(int i = 0; i < TokensCount; i++)
            {
                Controls.Add(Tokens[i]);
                Tokens[i].BackColor = Color.Pink;
                Tokens[i].Location = new Point(TokenPos, Randomizer.Next(50, 400));

                // Chooses a possible number from the set of possible numbers
                Pos = PossibleSet[Randomizer.Next(PossibleSet.Count - 1)];
                PossibleSet.Remove(Pos);
                Tokens[i].TabIndex = Pos;
                Tokens[i].Text = "" + Pos;

                // Multiple buttons will fire on the same event handler    (Friendly reminded)
                // A token left unclicked by Back still holds it: take it off first, so it fires once
                Tokens[i].Click -= Token_Click;
                Tokens[i].Click += Token_Click;

                TokenPos += TokenSize + 10;
            }
            GameTimer.Start();
        }

        /// <summary>
        /// Messes around with the screen controls. This function is called when the game starts.
        /// </summary>
        private void StartGame()
        {
            Controls.Clear();
            Controls.Add(TimerL);
            Controls.Add(BackB);
            Controls.Add(ScoreL);
            GameTimer = new Timer();
            GameTimer.Interval = 1000;
            GameTimer.Tick += ShowTimer;
            Time = 0;
            // Start the tick functions and activate one round of tokens
            InitializeGame();
        }

        /// <summary>
        /// Accumulates the time. The "Time" is part of the score calculation.
        /// </summary>
        void ShowTimer(object sender, EventArgs e)
        {
            TimerL.Text = "Timer: " + Time++;
        }

        /// <summary>
        /// Dinamically calculate the scores based on the most lengthy sequence of increasing order.
        /// </summary>
        private void CheckPlayerOrdering()
        {
            // Stops the timer 
            GameTimer.Stop();

            int MaxSeq = 0; // Keeps track of the increasing order
            int TrackingSeq = 1; // The sequence of increasing order being found
            for (int i = 1; i < PlayerOrder.Count; i++)
            {
                // Continues the sequence
                if (PlayerOrder[i - 1] < PlayerOrder[i]) TrackingSeq++;

                // The order is interrupted
                else
                {
                    MaxSeq = Math.Max(MaxSeq, TrackingSeq);
                    TrackingSeq = 1;
                }

            }

            MaxSeq = Math.Max(MaxSeq, TrackingSeq);

            #region //  Dinamically calculate the scores
            Score += MaxSeq + (TokensCount * 2 / Math.Max(Time, 1)); // a round done before the first tick counts one second
            #endregion
            ScoreL.Text = "Score: " + Score;

            MaxNumber += 5; // Increase the range of possible tokens.

            // user gets to decide whether the score went well and if has to retry.
            if (MessageBox.Show("Sequence of Increasing order : " + MaxSeq + " Would you like to continue?", "Option : ", MessageBoxButtons.YesNo) == DialogResult.No)
            {
                Score = 0;
            }

            // Play another round
            ScoreL.Text = "Score: " + Score;
            InitializeGame();
            Time = 0;
        }

        /// <summary>
        /// Once a Token is pressed, it is deactivated and saved into "PlayerOrder". If the user has
        /// selected all possible tokens then, the efficiency of its order is calculated.
        /// </summary>
        private void Token_Click(object sender, EventArgs e)
        {
            GameMeloTouch.controls.play();
            Button CurrentToken = (Button)sender;
            #region // ADD List
            PlayerOrder.Add(CurrentToken.TabIndex);
            #endregion
            CurrentToken.BackColor = Color.LightGray;

            // Fighting sideeffects...
            CurrentToken.Click -= Token_Click;
            TotalSelectedTokens++;

            // Evaluates the current progress (How it plays with coherence to the increasing order)
            if (TotalSelectedTokens == TokensCount) CheckPlayerOrdering();
        }

        /// <summary>
        /// Clears the controls first and then adds the Back Button and a Label which indicates the story
        /// of the game.
        /// </summary>
        private void AboutB_Click(object sender, EventArgs e)
        {
            Controls.Clear();

            Controls.Add(BackB);
            Controls.Add(AboutL);

            AboutL.Text = AboutGame[IndexLanguage];
        }

        /// <summary>
        /// Clears controls and then starts the game
        /// </summary>
        private void StartB_Click(object sender, EventArgs e)
        {
            StartGame();
        }

        /// <summary>
        /// Closes the main window
        /// </summary>
        private void QuitB_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Show the controls of Game Settings
        /// </summary>
        private void SettingB_Click(object sender, EventArgs e)
        {
            Controls.Clear();

            Controls.Add(BackB);
            Controls.Add(DifficultyLB);

            // Binding the list selects its first language: show the current one instead
            int CurrentLanguage = IndexLanguage;
            Controls.Add(LanguageLB);
            LanguageLB.SelectedIndex = CurrentLanguage;
        }

        /// <summary>
        /// Clears the screen and add the main buttons.
        /// </summary>
        private void BackB_Click(object sender, EventArgs e)
        {
            GameTimer?.Stop();
            Controls.Clear();

            Controls.Add(StartB);
            Controls.Add(AboutB);
            Controls.Add(QuitB);
            Controls.Add(SettingB);
        }

        /// <summary>
        /// Toggles the difficulty and the language
        /// </summary>
        private void Difficulty_SelectedIndexChanged(object sender, EventArgs e)
        {
            MaxNumber = 20 * (DifficultyLB.SelectedIndex + 1);
        }

        private void LanguageLB_SelectedIndexChanged(object sender, EventArgs e)
        {
            IndexLanguage = LanguageLB.SelectedIndex;
            BackB.Text = BackLang[LanguageLB.SelectedIndex];
            QuitB.Text = QuitLang[LanguageLB.SelectedIndex];
            AboutB.Text = AboutLang[LanguageLB.SelectedIndex];
            StartB.Text = StartLang[LanguageLB.SelectedIndex];
            SettingB.Text = SettingLang[LanguageLB.SelectedIndex];
        }

        // Below is the content creator of Visual Studio (Windows Forms App)
        #region // score Designer

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the token buttons
        /// </summary>
        private void InitializeTokens()
		{
            for(int i = 0; i < TokensCount; i++)
            {
                Button Token = new Button();
                Token.Size = new Size(TokenSize, TokenSize);
                Token.Font = new Font("Microsoft Sans Serif", 12, FontStyle.Regular, GraphicsUnit.Point, 0);
                Tokens[i] = Token;
            }
        }

        /// <summary>
        /// Required method for Designer support - do not edit
        /// the contents of this method with the code editor.
        /// </summary>

        private void InitializeComponent()
        {
            this.ScoreL = new System.Windows.Forms.Label();
            this.DifficultyLB = new System.Windows.Forms.ListBox();
            this.LanguageLB = new System.Windows.Forms.ListBox();
            this.AboutB = new System.Windows.Forms.Button();
            this.StartB = new System.Windows.Forms.Button();
            this.QuitB = new System.Windows.Forms.Button();
            this.AboutL = new System.Windows.Forms.Label();
            this.BackB = new System.Windows.Forms.Button();
            this.SettingB = new System.Windows.Forms.Button();
            this.TimerL = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // ScoreL
            // 
            this.ScoreL.AutoSize = true;
            this.ScoreL.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ScoreL.Location = new System.Drawing.Point(12, 5);
            this.ScoreL.Name = "ScoreL";
            this.ScoreL.Size = new System.Drawing.Size(89, 20);
            this.ScoreL.TabIndex = 1;
            this.ScoreL.Text = "Score: ";
            // 
            // DifficultyLB
            // 
            this.DifficultyLB.BackColor = System.Drawing.Color.BurlyWood;
            this.DifficultyLB.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.DifficultyLB.ForeColor = System.Drawing.Color.White;
            this.DifficultyLB.FormattingEnabled = true;
            this.DifficultyLB.ItemHeight = 24;
            this.DifficultyLB.Location = new System.Drawing.Point(300, 231);
            this.DifficultyLB.Name = "DifficultyLB";
            this.DifficultyLB.Size = new System.Drawing.Size(138, 100);
            this.DifficultyLB.TabIndex = 1;
            this.DifficultyLB.SelectedIndexChanged += new System.EventHandler(this.Difficulty_SelectedIndexChanged);
            // 
            // LanguageLB
            // 
            this.LanguageLB.BackColor = System.Drawing.Color.BurlyWood;
            this.LanguageLB.DataSource = new string[] {
        "English",
        "Français"};
            this.LanguageLB.Font = new System.Drawing.Font("Microsoft Sans Serif", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LanguageLB.FormattingEnabled = true;
            this.LanguageLB.ItemHeight = 31;
            this.LanguageLB.Location = new System.Drawing.Point(300, 364);
            this.LanguageLB.Name = "LanguageLB";
            this.LanguageLB.Size = new System.Drawing.Size(139, 97);
            this.LanguageLB.TabIndex = 3;
            this.LanguageLB.SelectedIndexChanged += new System.EventHandler(this.LanguageLB_SelectedIndexChanged);
            // 
            // AboutB
            // 
            this.AboutB.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.AboutB.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.AboutB.Location = new System.Drawing.Point(228, 50);
            this.AboutB.Margin = new System.Windows.Forms.Padding(4);
            this.AboutB.Name = "AboutB";
            this.AboutB.Size = new System.Drawing.Size(272, 42);
            this.AboutB.TabIndex = 8;
            this.AboutB.UseVisualStyleBackColor = true;
            this.AboutB.Click += new System.EventHandler(this.AboutB_Click);
            // 
            // StartB
            // 
            this.StartB.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.StartB.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.StartB.Location = new System.Drawing.Point(228, 132);
            this.StartB.Margin = new System.Windows.Forms.Padding(4);
            this.StartB.Name = "StartB";
            this.StartB.Size = new System.Drawing.Size(272, 42);
            this.StartB.TabIndex = 9;
            this.StartB.UseVisualStyleBackColor = true;
            this.StartB.Click += new System.EventHandler(this.StartB_Click);
            // 
            // QuitB
            // 
            this.QuitB.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.QuitB.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.QuitB.Location = new System.Drawing.Point(228, 222);
            this.QuitB.Margin = new System.Windows.Forms.Padding(4);
            this.QuitB.Name = "QuitB";
            this.QuitB.Size = new System.Drawing.Size(272, 42);
            this.QuitB.TabIndex = 10;
            this.QuitB.UseVisualStyleBackColor = true;
            this.QuitB.Click += new System.EventHandler(this.QuitB_Click);
            // 
            // AboutL
            // 
            this.AboutL.BackColor = System.Drawing.Color.Transparent;
            this.AboutL.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.AboutL.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.AboutL.ForeColor = System.Drawing.Color.BlanchedAlmond;
            this.AboutL.Location = new System.Drawing.Point(150, 102);
            this.AboutL.Name = "AboutL";
            this.AboutL.Size = new System.Drawing.Size(519, 600);
            this.AboutL.TabIndex = 11;
            this.AboutL.Text = "AboutL";
            // 
            // BackB
            // 
            this.BackB.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BackB.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BackB.Location = new System.Drawing.Point(380, 480);
            this.BackB.Name = "BackB";
            this.BackB.Size = new System.Drawing.Size(100, 34);
            this.BackB.TabIndex = 12;
            this.BackB.Click += new System.EventHandler(this.BackB_Click);
            // 
            // SettingB
            // 
            this.SettingB.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.SettingB.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.SettingB.Location = new System.Drawing.Point(228, 311);
            this.SettingB.Margin = new System.Windows.Forms.Padding(4);
            this.SettingB.Name = "SettingB";
            this.SettingB.Size = new System.Drawing.Size(272, 42);
            this.SettingB.TabIndex = 13;
            this.SettingB.UseVisualStyleBackColor = true;
            this.SettingB.Click += new System.EventHandler(this.SettingB_Click);
            // 
            // TimerL
            // 
            this.TimerL.AutoSize = true;
            this.TimerL.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TimerL.Location = new System.Drawing.Point(1, 30);
            this.TimerL.Name = "TimerL";
            this.TimerL.Size = new System.Drawing.Size(89, 20);
            this.TimerL.TabIndex = 14;
            this.TimerL.Text = "Timer: ";
            // 
            // IncreaseOrder
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(790, 641);
            this.Controls.Add(this.QuitB);
            this.Controls.Add(this.StartB);
            this.Controls.Add(this.AboutB);
            this.Controls.Add(this.SettingB);
            this.Name = "IncreaseOrder";
            this.Text = "Increasing order";
            this.ResumeLayout(false);

        }

		#endregion
	}
}
