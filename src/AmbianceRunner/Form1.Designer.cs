namespace AmbianceRunner
{
    partial class Form1
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.SpottedBox = new System.Windows.Forms.CheckBox();
            this.WantedBar = new System.Windows.Forms.TrackBar();
            this.TrackTitleLabel = new System.Windows.Forms.Label();
            this.TrackProgressBar = new System.Windows.Forms.ProgressBar();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.StatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.WantedStar6 = new System.Windows.Forms.PictureBox();
            this.WantedStar5 = new System.Windows.Forms.PictureBox();
            this.WantedStar4 = new System.Windows.Forms.PictureBox();
            this.WantedStar3 = new System.Windows.Forms.PictureBox();
            this.WantedStar2 = new System.Windows.Forms.PictureBox();
            this.WantedStar1 = new System.Windows.Forms.PictureBox();
            this.RandomizeButton = new System.Windows.Forms.Button();
            this.PreviousButton = new System.Windows.Forms.Button();
            this.NextButton = new System.Windows.Forms.Button();
            this.VolumeBar = new System.Windows.Forms.TrackBar();
            this.label2 = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.FlightBox = new System.Windows.Forms.CheckBox();
            this.FightBox = new System.Windows.Forms.CheckBox();
            this.SpottedByEnemyBox = new System.Windows.Forms.CheckBox();
            this.EnemyArmedBox = new System.Windows.Forms.CheckBox();
            this.CarInAirBox = new System.Windows.Forms.CheckBox();
            this.FastBox = new System.Windows.Forms.CheckBox();
            this.SlowBox = new System.Windows.Forms.CheckBox();
            this.AreaList = new System.Windows.Forms.ComboBox();
            this.BoatFastBox = new System.Windows.Forms.CheckBox();
            this.BoatSlowBox = new System.Windows.Forms.CheckBox();
            this.ReloadButton = new System.Windows.Forms.Button();
            this.AttackUpDown = new System.Windows.Forms.NumericUpDown();
            this.DecayUpDown = new System.Windows.Forms.NumericUpDown();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.label3 = new System.Windows.Forms.Label();
            this.mainMenu1 = new System.Windows.Forms.MainMenu(this.components);
            this.SettingsGroup = new System.Windows.Forms.GroupBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.WantedBar)).BeginInit();
            this.statusStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.WantedStar6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.WantedStar5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.WantedStar4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.WantedStar3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.WantedStar2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.WantedStar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.VolumeBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.AttackUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DecayUpDown)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.SettingsGroup.SuspendLayout();
            this.SuspendLayout();
            // 
            // SpottedBox
            // 
            this.SpottedBox.Appearance = System.Windows.Forms.Appearance.Button;
            this.SpottedBox.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.SpottedBox.FlatAppearance.BorderSize = 0;
            this.SpottedBox.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.ButtonShadow;
            this.SpottedBox.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.SpottedBox.Image = global::AmbianceRunner.Properties.Resources._119_eye;
            this.SpottedBox.Location = new System.Drawing.Point(8, 20);
            this.SpottedBox.Name = "SpottedBox";
            this.SpottedBox.Size = new System.Drawing.Size(22, 23);
            this.SpottedBox.TabIndex = 2;
            this.toolTip1.SetToolTip(this.SpottedBox, "Spotted by Police");
            this.SpottedBox.UseVisualStyleBackColor = true;
            // 
            // WantedBar
            // 
            this.WantedBar.LargeChange = 1;
            this.WantedBar.Location = new System.Drawing.Point(29, 13);
            this.WantedBar.Maximum = 6;
            this.WantedBar.Name = "WantedBar";
            this.WantedBar.Size = new System.Drawing.Size(242, 45);
            this.WantedBar.TabIndex = 4;
            // 
            // TrackTitleLabel
            // 
            this.TrackTitleLabel.BackColor = System.Drawing.SystemColors.Control;
            this.TrackTitleLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TrackTitleLabel.ForeColor = System.Drawing.SystemColors.MenuHighlight;
            this.TrackTitleLabel.Image = global::AmbianceRunner.Properties.Resources.BG;
            this.TrackTitleLabel.Location = new System.Drawing.Point(3, 4);
            this.TrackTitleLabel.Name = "TrackTitleLabel";
            this.TrackTitleLabel.Size = new System.Drawing.Size(424, 97);
            this.TrackTitleLabel.TabIndex = 5;
            this.TrackTitleLabel.Text = "Track Title";
            this.TrackTitleLabel.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // TrackProgressBar
            // 
            this.TrackProgressBar.Location = new System.Drawing.Point(11, 234);
            this.TrackProgressBar.Name = "TrackProgressBar";
            this.TrackProgressBar.Size = new System.Drawing.Size(407, 15);
            this.TrackProgressBar.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.TrackProgressBar.TabIndex = 7;
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.StatusLabel1});
            this.statusStrip1.Location = new System.Drawing.Point(0, 276);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(430, 22);
            this.statusStrip1.SizingGrip = false;
            this.statusStrip1.TabIndex = 8;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // StatusLabel1
            // 
            this.StatusLabel1.Name = "StatusLabel1";
            this.StatusLabel1.Size = new System.Drawing.Size(70, 17);
            this.StatusLabel1.Text = "Initializing...";
            // 
            // WantedStar6
            // 
            this.WantedStar6.Image = global::AmbianceRunner.Properties.Resources.wantedstar;
            this.WantedStar6.Location = new System.Drawing.Point(250, 33);
            this.WantedStar6.Name = "WantedStar6";
            this.WantedStar6.Size = new System.Drawing.Size(16, 18);
            this.WantedStar6.TabIndex = 14;
            this.WantedStar6.TabStop = false;
            this.WantedStar6.Click += new System.EventHandler(this.WantedStar6_Click);
            // 
            // WantedStar5
            // 
            this.WantedStar5.Image = global::AmbianceRunner.Properties.Resources.wantedstar;
            this.WantedStar5.Location = new System.Drawing.Point(215, 33);
            this.WantedStar5.Name = "WantedStar5";
            this.WantedStar5.Size = new System.Drawing.Size(16, 18);
            this.WantedStar5.TabIndex = 13;
            this.WantedStar5.TabStop = false;
            this.WantedStar5.Click += new System.EventHandler(this.WantedStar5_Click);
            // 
            // WantedStar4
            // 
            this.WantedStar4.Image = global::AmbianceRunner.Properties.Resources.wantedstar;
            this.WantedStar4.Location = new System.Drawing.Point(179, 33);
            this.WantedStar4.Name = "WantedStar4";
            this.WantedStar4.Size = new System.Drawing.Size(16, 18);
            this.WantedStar4.TabIndex = 12;
            this.WantedStar4.TabStop = false;
            this.WantedStar4.Click += new System.EventHandler(this.WantedStar4_Click);
            // 
            // WantedStar3
            // 
            this.WantedStar3.Image = global::AmbianceRunner.Properties.Resources.wantedstar;
            this.WantedStar3.Location = new System.Drawing.Point(143, 33);
            this.WantedStar3.Name = "WantedStar3";
            this.WantedStar3.Size = new System.Drawing.Size(16, 18);
            this.WantedStar3.TabIndex = 11;
            this.WantedStar3.TabStop = false;
            this.WantedStar3.Click += new System.EventHandler(this.WantedStar3_Click);
            // 
            // WantedStar2
            // 
            this.WantedStar2.Image = global::AmbianceRunner.Properties.Resources.wantedstar;
            this.WantedStar2.Location = new System.Drawing.Point(106, 33);
            this.WantedStar2.Name = "WantedStar2";
            this.WantedStar2.Size = new System.Drawing.Size(16, 18);
            this.WantedStar2.TabIndex = 10;
            this.WantedStar2.TabStop = false;
            this.WantedStar2.Click += new System.EventHandler(this.WantedStar2_Click);
            // 
            // WantedStar1
            // 
            this.WantedStar1.Image = global::AmbianceRunner.Properties.Resources.wantedstar;
            this.WantedStar1.Location = new System.Drawing.Point(71, 33);
            this.WantedStar1.Name = "WantedStar1";
            this.WantedStar1.Size = new System.Drawing.Size(16, 18);
            this.WantedStar1.TabIndex = 9;
            this.WantedStar1.TabStop = false;
            this.WantedStar1.Click += new System.EventHandler(this.WantedStar1_Click);
            // 
            // RandomizeButton
            // 
            this.RandomizeButton.FlatAppearance.BorderSize = 0;
            this.RandomizeButton.Image = ((System.Drawing.Image)(resources.GetObject("RandomizeButton.Image")));
            this.RandomizeButton.Location = new System.Drawing.Point(108, 251);
            this.RandomizeButton.Name = "RandomizeButton";
            this.RandomizeButton.Size = new System.Drawing.Size(32, 23);
            this.RandomizeButton.TabIndex = 15;
            this.toolTip1.SetToolTip(this.RandomizeButton, "Load random track");
            this.RandomizeButton.UseVisualStyleBackColor = true;
            this.RandomizeButton.Click += new System.EventHandler(this.RandomizeButton_Click);
            // 
            // PreviousButton
            // 
            this.PreviousButton.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.PreviousButton.FlatAppearance.BorderSize = 0;
            this.PreviousButton.Image = ((System.Drawing.Image)(resources.GetObject("PreviousButton.Image")));
            this.PreviousButton.Location = new System.Drawing.Point(40, 251);
            this.PreviousButton.Name = "PreviousButton";
            this.PreviousButton.Size = new System.Drawing.Size(64, 23);
            this.PreviousButton.TabIndex = 16;
            this.toolTip1.SetToolTip(this.PreviousButton, "Load previous track");
            this.PreviousButton.UseVisualStyleBackColor = true;
            this.PreviousButton.Click += new System.EventHandler(this.PreviousButton_Click);
            // 
            // NextButton
            // 
            this.NextButton.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.NextButton.FlatAppearance.BorderSize = 0;
            this.NextButton.Image = ((System.Drawing.Image)(resources.GetObject("NextButton.Image")));
            this.NextButton.Location = new System.Drawing.Point(146, 251);
            this.NextButton.Name = "NextButton";
            this.NextButton.Size = new System.Drawing.Size(64, 23);
            this.NextButton.TabIndex = 17;
            this.toolTip1.SetToolTip(this.NextButton, "Load next track");
            this.NextButton.UseVisualStyleBackColor = true;
            this.NextButton.Click += new System.EventHandler(this.NextButton_Click);
            // 
            // VolumeBar
            // 
            this.VolumeBar.AutoSize = false;
            this.VolumeBar.LargeChange = 1;
            this.VolumeBar.Location = new System.Drawing.Point(244, 254);
            this.VolumeBar.Maximum = 100;
            this.VolumeBar.Name = "VolumeBar";
            this.VolumeBar.Size = new System.Drawing.Size(174, 20);
            this.VolumeBar.TabIndex = 18;
            this.VolumeBar.TickStyle = System.Windows.Forms.TickStyle.None;
            this.VolumeBar.Value = 50;
            // 
            // label2
            // 
            this.label2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label2.Location = new System.Drawing.Point(216, 251);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(2, 23);
            this.label2.TabIndex = 19;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(222, 254);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(16, 16);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 20;
            this.pictureBox1.TabStop = false;
            // 
            // FlightBox
            // 
            this.FlightBox.Appearance = System.Windows.Forms.Appearance.Button;
            this.FlightBox.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.FlightBox.FlatAppearance.BorderSize = 0;
            this.FlightBox.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.ButtonShadow;
            this.FlightBox.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.FlightBox.Image = global::AmbianceRunner.Properties.Resources.flight;
            this.FlightBox.Location = new System.Drawing.Point(16, 19);
            this.FlightBox.Name = "FlightBox";
            this.FlightBox.Size = new System.Drawing.Size(21, 23);
            this.FlightBox.TabIndex = 21;
            this.toolTip1.SetToolTip(this.FlightBox, "In Flight");
            this.FlightBox.UseVisualStyleBackColor = true;
            this.FlightBox.CheckedChanged += new System.EventHandler(this.FlightBox_CheckedChanged);
            // 
            // FightBox
            // 
            this.FightBox.Appearance = System.Windows.Forms.Appearance.Button;
            this.FightBox.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.FightBox.FlatAppearance.BorderSize = 0;
            this.FightBox.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.ButtonShadow;
            this.FightBox.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.FightBox.Image = global::AmbianceRunner.Properties.Resources.fight;
            this.FightBox.Location = new System.Drawing.Point(12, 19);
            this.FightBox.Name = "FightBox";
            this.FightBox.Size = new System.Drawing.Size(21, 23);
            this.FightBox.TabIndex = 22;
            this.toolTip1.SetToolTip(this.FightBox, "In Combat");
            this.FightBox.UseVisualStyleBackColor = true;
            // 
            // SpottedByEnemyBox
            // 
            this.SpottedByEnemyBox.Appearance = System.Windows.Forms.Appearance.Button;
            this.SpottedByEnemyBox.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.SpottedByEnemyBox.FlatAppearance.BorderSize = 0;
            this.SpottedByEnemyBox.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.ButtonShadow;
            this.SpottedByEnemyBox.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.SpottedByEnemyBox.Image = global::AmbianceRunner.Properties.Resources._119_eye;
            this.SpottedByEnemyBox.Location = new System.Drawing.Point(51, 19);
            this.SpottedByEnemyBox.Name = "SpottedByEnemyBox";
            this.SpottedByEnemyBox.Size = new System.Drawing.Size(22, 23);
            this.SpottedByEnemyBox.TabIndex = 23;
            this.toolTip1.SetToolTip(this.SpottedByEnemyBox, "Spotted by Enemy");
            this.SpottedByEnemyBox.UseVisualStyleBackColor = true;
            // 
            // EnemyArmedBox
            // 
            this.EnemyArmedBox.Appearance = System.Windows.Forms.Appearance.Button;
            this.EnemyArmedBox.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.EnemyArmedBox.FlatAppearance.BorderSize = 0;
            this.EnemyArmedBox.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.ButtonShadow;
            this.EnemyArmedBox.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.EnemyArmedBox.Image = global::AmbianceRunner.Properties.Resources.gun;
            this.EnemyArmedBox.Location = new System.Drawing.Point(83, 19);
            this.EnemyArmedBox.Name = "EnemyArmedBox";
            this.EnemyArmedBox.Size = new System.Drawing.Size(21, 23);
            this.EnemyArmedBox.TabIndex = 24;
            this.toolTip1.SetToolTip(this.EnemyArmedBox, "An Enemy is Armed");
            this.EnemyArmedBox.UseVisualStyleBackColor = true;
            // 
            // CarInAirBox
            // 
            this.CarInAirBox.Appearance = System.Windows.Forms.Appearance.Button;
            this.CarInAirBox.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.CarInAirBox.FlatAppearance.BorderSize = 0;
            this.CarInAirBox.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.ButtonShadow;
            this.CarInAirBox.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.CarInAirBox.Image = global::AmbianceRunner.Properties.Resources.CarInAir;
            this.CarInAirBox.Location = new System.Drawing.Point(79, 19);
            this.CarInAirBox.Name = "CarInAirBox";
            this.CarInAirBox.Size = new System.Drawing.Size(21, 23);
            this.CarInAirBox.TabIndex = 24;
            this.toolTip1.SetToolTip(this.CarInAirBox, "Car is in air");
            this.CarInAirBox.UseVisualStyleBackColor = true;
            this.CarInAirBox.CheckedChanged += new System.EventHandler(this.CarInAirBox_CheckedChanged);
            // 
            // FastBox
            // 
            this.FastBox.Appearance = System.Windows.Forms.Appearance.Button;
            this.FastBox.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.FastBox.FlatAppearance.BorderSize = 0;
            this.FastBox.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.ButtonShadow;
            this.FastBox.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.FastBox.Image = global::AmbianceRunner.Properties.Resources.Fast;
            this.FastBox.Location = new System.Drawing.Point(45, 19);
            this.FastBox.Name = "FastBox";
            this.FastBox.Size = new System.Drawing.Size(22, 23);
            this.FastBox.TabIndex = 23;
            this.toolTip1.SetToolTip(this.FastBox, "Fast driving");
            this.FastBox.UseVisualStyleBackColor = true;
            this.FastBox.CheckedChanged += new System.EventHandler(this.FastBox_CheckedChanged);
            // 
            // SlowBox
            // 
            this.SlowBox.Appearance = System.Windows.Forms.Appearance.Button;
            this.SlowBox.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.SlowBox.FlatAppearance.BorderSize = 0;
            this.SlowBox.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.ButtonShadow;
            this.SlowBox.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.SlowBox.Image = global::AmbianceRunner.Properties.Resources.Slow;
            this.SlowBox.Location = new System.Drawing.Point(12, 19);
            this.SlowBox.Name = "SlowBox";
            this.SlowBox.Size = new System.Drawing.Size(21, 23);
            this.SlowBox.TabIndex = 22;
            this.toolTip1.SetToolTip(this.SlowBox, "Slow driving");
            this.SlowBox.UseVisualStyleBackColor = true;
            this.SlowBox.CheckedChanged += new System.EventHandler(this.SlowBox_CheckedChanged);
            // 
            // AreaList
            // 
            this.AreaList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.AreaList.FormattingEnabled = true;
            this.AreaList.Items.AddRange(new object[] {
            "City",
            "Industrial",
            "Airport",
            "Correctional Facility",
            "Happiness Island",
            "Suburbs",
            "Liberty City (Roaming)"});
            this.AreaList.Location = new System.Drawing.Point(108, 77);
            this.AreaList.Name = "AreaList";
            this.AreaList.Size = new System.Drawing.Size(214, 21);
            this.AreaList.TabIndex = 24;
            this.toolTip1.SetToolTip(this.AreaList, "Player Location");
            this.AreaList.SelectedValueChanged += new System.EventHandler(this.AreaList_SelectedValueChanged);
            // 
            // BoatFastBox
            // 
            this.BoatFastBox.Appearance = System.Windows.Forms.Appearance.Button;
            this.BoatFastBox.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.BoatFastBox.FlatAppearance.BorderSize = 0;
            this.BoatFastBox.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.ButtonShadow;
            this.BoatFastBox.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BoatFastBox.Image = global::AmbianceRunner.Properties.Resources.Fast;
            this.BoatFastBox.Location = new System.Drawing.Point(45, 19);
            this.BoatFastBox.Name = "BoatFastBox";
            this.BoatFastBox.Size = new System.Drawing.Size(22, 23);
            this.BoatFastBox.TabIndex = 23;
            this.toolTip1.SetToolTip(this.BoatFastBox, "Fast driving");
            this.BoatFastBox.UseVisualStyleBackColor = true;
            this.BoatFastBox.CheckedChanged += new System.EventHandler(this.BoatFastBox_CheckedChanged);
            // 
            // BoatSlowBox
            // 
            this.BoatSlowBox.Appearance = System.Windows.Forms.Appearance.Button;
            this.BoatSlowBox.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.BoatSlowBox.FlatAppearance.BorderSize = 0;
            this.BoatSlowBox.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.ButtonShadow;
            this.BoatSlowBox.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BoatSlowBox.Image = global::AmbianceRunner.Properties.Resources.Slow;
            this.BoatSlowBox.Location = new System.Drawing.Point(12, 19);
            this.BoatSlowBox.Name = "BoatSlowBox";
            this.BoatSlowBox.Size = new System.Drawing.Size(21, 23);
            this.BoatSlowBox.TabIndex = 22;
            this.toolTip1.SetToolTip(this.BoatSlowBox, "Slow driving");
            this.BoatSlowBox.UseVisualStyleBackColor = true;
            this.BoatSlowBox.CheckedChanged += new System.EventHandler(this.BoatSlowBox_CheckedChanged);
            // 
            // ReloadButton
            // 
            this.ReloadButton.FlatAppearance.BorderSize = 0;
            this.ReloadButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ReloadButton.Image = global::AmbianceRunner.Properties.Resources.reload_alt;
            this.ReloadButton.Location = new System.Drawing.Point(12, 250);
            this.ReloadButton.Name = "ReloadButton";
            this.ReloadButton.Size = new System.Drawing.Size(19, 23);
            this.ReloadButton.TabIndex = 31;
            this.toolTip1.SetToolTip(this.ReloadButton, "Reload track data");
            this.ReloadButton.UseVisualStyleBackColor = true;
            this.ReloadButton.Click += new System.EventHandler(this.ReloadButton_Click);
            // 
            // AttackUpDown
            // 
            this.AttackUpDown.DecimalPlaces = 4;
            this.AttackUpDown.Increment = new decimal(new int[] {
            1,
            0,
            0,
            262144});
            this.AttackUpDown.Location = new System.Drawing.Point(6, 31);
            this.AttackUpDown.Name = "AttackUpDown";
            this.AttackUpDown.ReadOnly = true;
            this.AttackUpDown.Size = new System.Drawing.Size(55, 20);
            this.AttackUpDown.TabIndex = 33;
            this.toolTip1.SetToolTip(this.AttackUpDown, "Attack");
            this.AttackUpDown.ValueChanged += new System.EventHandler(this.AttackUpDown_ValueChanged);
            // 
            // DecayUpDown
            // 
            this.DecayUpDown.DecimalPlaces = 4;
            this.DecayUpDown.Increment = new decimal(new int[] {
            1,
            0,
            0,
            262144});
            this.DecayUpDown.Location = new System.Drawing.Point(70, 31);
            this.DecayUpDown.Name = "DecayUpDown";
            this.DecayUpDown.ReadOnly = true;
            this.DecayUpDown.Size = new System.Drawing.Size(55, 20);
            this.DecayUpDown.TabIndex = 34;
            this.toolTip1.SetToolTip(this.DecayUpDown, "Attack");
            this.DecayUpDown.ValueChanged += new System.EventHandler(this.DecayUpDown_ValueChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.WantedStar1);
            this.groupBox1.Controls.Add(this.WantedStar2);
            this.groupBox1.Controls.Add(this.WantedStar3);
            this.groupBox1.Controls.Add(this.WantedStar4);
            this.groupBox1.Controls.Add(this.WantedStar5);
            this.groupBox1.Controls.Add(this.WantedStar6);
            this.groupBox1.Controls.Add(this.WantedBar);
            this.groupBox1.Controls.Add(this.SpottedBox);
            this.groupBox1.Location = new System.Drawing.Point(12, 104);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(272, 64);
            this.groupBox1.TabIndex = 25;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Wanted Level";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Controls.Add(this.EnemyArmedBox);
            this.groupBox2.Controls.Add(this.SpottedByEnemyBox);
            this.groupBox2.Controls.Add(this.FightBox);
            this.groupBox2.Location = new System.Drawing.Point(12, 174);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(118, 54);
            this.groupBox2.TabIndex = 26;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Combat";
            // 
            // label1
            // 
            this.label1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label1.Location = new System.Drawing.Point(43, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(2, 32);
            this.label1.TabIndex = 27;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.FlightBox);
            this.groupBox3.Location = new System.Drawing.Point(139, 174);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(55, 54);
            this.groupBox3.TabIndex = 27;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Flight";
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.CarInAirBox);
            this.groupBox4.Controls.Add(this.FastBox);
            this.groupBox4.Controls.Add(this.SlowBox);
            this.groupBox4.Location = new System.Drawing.Point(311, 174);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(107, 54);
            this.groupBox4.TabIndex = 28;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Driving";
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.BoatFastBox);
            this.groupBox5.Controls.Add(this.BoatSlowBox);
            this.groupBox5.Location = new System.Drawing.Point(222, 174);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(80, 54);
            this.groupBox5.TabIndex = 29;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "Boating";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.label3.ForeColor = System.Drawing.SystemColors.AppWorkspace;
            this.label3.Location = new System.Drawing.Point(323, 281);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(105, 13);
            this.label3.TabIndex = 30;
            this.label3.Text = "Sam Carver 2014";
            this.label3.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            // 
            // SettingsGroup
            // 
            this.SettingsGroup.Controls.Add(this.label5);
            this.SettingsGroup.Controls.Add(this.label4);
            this.SettingsGroup.Controls.Add(this.AttackUpDown);
            this.SettingsGroup.Controls.Add(this.DecayUpDown);
            this.SettingsGroup.Location = new System.Drawing.Point(287, 104);
            this.SettingsGroup.Name = "SettingsGroup";
            this.SettingsGroup.Size = new System.Drawing.Size(131, 64);
            this.SettingsGroup.TabIndex = 35;
            this.SettingsGroup.TabStop = false;
            this.SettingsGroup.Text = "Settings";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(67, 13);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(38, 13);
            this.label5.TabIndex = 36;
            this.label5.Text = "Decay";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(6, 13);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(38, 13);
            this.label4.TabIndex = 35;
            this.label4.Text = "Attack";
            // 
            // label6
            // 
            this.label6.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label6.Location = new System.Drawing.Point(32, 251);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(2, 23);
            this.label6.TabIndex = 36;
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(430, 298);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.SettingsGroup);
            this.Controls.Add(this.ReloadButton);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.groupBox5);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.AreaList);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.VolumeBar);
            this.Controls.Add(this.NextButton);
            this.Controls.Add(this.PreviousButton);
            this.Controls.Add(this.RandomizeButton);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.TrackProgressBar);
            this.Controls.Add(this.TrackTitleLabel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = global::AmbianceRunner.Properties.Resources.Icon;
            this.MaximizeBox = false;
            this.Menu = this.mainMenu1;
            this.Name = "Form1";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Text = "Ambiance V Stand-Alone";
            this.Load += new System.EventHandler(this.Form1_Load);
            ((System.ComponentModel.ISupportInitialize)(this.WantedBar)).EndInit();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.WantedStar6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.WantedStar5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.WantedStar4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.WantedStar3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.WantedStar2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.WantedStar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.VolumeBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.AttackUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DecayUpDown)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.groupBox5.ResumeLayout(false);
            this.SettingsGroup.ResumeLayout(false);
            this.SettingsGroup.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.CheckBox SpottedBox;
        private System.Windows.Forms.TrackBar WantedBar;
        private System.Windows.Forms.Label TrackTitleLabel;
        private System.Windows.Forms.ProgressBar TrackProgressBar;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel StatusLabel1;
        private System.Windows.Forms.PictureBox WantedStar1;
        private System.Windows.Forms.PictureBox WantedStar2;
        private System.Windows.Forms.PictureBox WantedStar3;
        private System.Windows.Forms.PictureBox WantedStar4;
        private System.Windows.Forms.PictureBox WantedStar5;
        private System.Windows.Forms.PictureBox WantedStar6;
        private System.Windows.Forms.Button RandomizeButton;
        private System.Windows.Forms.Button PreviousButton;
        private System.Windows.Forms.Button NextButton;
        private System.Windows.Forms.TrackBar VolumeBar;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.CheckBox FlightBox;
        private System.Windows.Forms.CheckBox FightBox;
        private System.Windows.Forms.ComboBox AreaList;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.CheckBox SpottedByEnemyBox;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox EnemyArmedBox;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.CheckBox CarInAirBox;
        private System.Windows.Forms.CheckBox FastBox;
        private System.Windows.Forms.CheckBox SlowBox;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.CheckBox BoatFastBox;
        private System.Windows.Forms.CheckBox BoatSlowBox;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.MainMenu mainMenu1;
        private System.Windows.Forms.Button ReloadButton;
        private System.Windows.Forms.NumericUpDown AttackUpDown;
        private System.Windows.Forms.NumericUpDown DecayUpDown;
        private System.Windows.Forms.GroupBox SettingsGroup;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label6;
    }
}
