namespace PT32USB
{
    partial class KonstantyControl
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(KonstantyControl));
            this.jazykLabel = new System.Windows.Forms.Label();
            this.jazykBox = new System.Windows.Forms.ComboBox();
            this.klimaLabel = new System.Windows.Forms.Label();
            this.klimaBox = new System.Windows.Forms.ComboBox();
            this.minTLabel = new System.Windows.Forms.Label();
            this.minTBox = new System.Windows.Forms.NumericUpDown();
            this.maxTLabel = new System.Windows.Forms.Label();
            this.maxTBox = new System.Windows.Forms.NumericUpDown();
            this.korekceLabel = new System.Windows.Forms.Label();
            this.korekceBox = new System.Windows.Forms.NumericUpDown();
            this.udrzbaLabel = new System.Windows.Forms.Label();
            this.udrzbaBox = new System.Windows.Forms.DateTimePicker();
            this.regulaceLabel = new System.Windows.Forms.Label();
            this.regulaceBox = new System.Windows.Forms.ComboBox();
            this.hysterezeLabel = new System.Windows.Forms.Label();
            this.hysterezeBox = new System.Windows.Forms.NumericUpDown();
            this.intervalLabel = new System.Windows.Forms.Label();
            this.intervalBox = new System.Windows.Forms.NumericUpDown();
            this.pasmoLabel = new System.Windows.Forms.Label();
            this.pasmoBox = new System.Windows.Forms.NumericUpDown();
            this.dobaLabel = new System.Windows.Forms.Label();
            this.dobaBox = new System.Windows.Forms.NumericUpDown();
            this.predstihBox = new System.Windows.Forms.CheckBox();
            this.letniBox = new System.Windows.Forms.CheckBox();
            this.lichyBox = new System.Windows.Forms.CheckBox();
            this.telLabel = new System.Windows.Forms.Label();
            this.telBox = new System.Windows.Forms.NumericUpDown();
            this.cisloLabel = new System.Windows.Forms.Label();
            this.cisloBox = new System.Windows.Forms.TextBox();
            this.pinLabel = new System.Windows.Forms.Label();
            this.pinBox = new System.Windows.Forms.TextBox();
            this.BackBox = new System.Windows.Forms.PictureBox();
            this.labelZpet = new System.Windows.Forms.Label();
            this.verzeLabel = new System.Windows.Forms.Label();
            this.labelControl82 = new System.Windows.Forms.Label();
            this.portLabel = new System.Windows.Forms.Label();
            this.portBox = new System.Windows.Forms.TextBox();
            this.hostLabel = new System.Windows.Forms.Label();
            this.host_IP = new System.Windows.Forms.Label();
            this.localLabel = new System.Windows.Forms.Label();
            this.localIP = new System.Windows.Forms.Label();
            this.wifiBox = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.minTBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.maxTBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.korekceBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.hysterezeBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.intervalBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pasmoBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dobaBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.telBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.BackBox)).BeginInit();
            this.SuspendLayout();
            // 
            // jazykLabel
            // 
            this.jazykLabel.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.jazykLabel, "jazykLabel");
            this.jazykLabel.Name = "jazykLabel";
            // 
            // jazykBox
            // 
            this.jazykBox.Cursor = System.Windows.Forms.Cursors.Hand;
            this.jazykBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.jazykBox.FormattingEnabled = true;
            resources.ApplyResources(this.jazykBox, "jazykBox");
            this.jazykBox.Items.AddRange(new object[] {
            resources.GetString("jazykBox.Items"),
            resources.GetString("jazykBox.Items1"),
            resources.GetString("jazykBox.Items2"),
            resources.GetString("jazykBox.Items3"),
            resources.GetString("jazykBox.Items4"),
            resources.GetString("jazykBox.Items5")});
            this.jazykBox.Name = "jazykBox";
            this.jazykBox.SelectedIndexChanged += new System.EventHandler(this.hodnota_Changed);
            // 
            // klimaLabel
            // 
            this.klimaLabel.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.klimaLabel, "klimaLabel");
            this.klimaLabel.Name = "klimaLabel";
            // 
            // klimaBox
            // 
            this.klimaBox.Cursor = System.Windows.Forms.Cursors.Hand;
            this.klimaBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.klimaBox.FormattingEnabled = true;
            resources.ApplyResources(this.klimaBox, "klimaBox");
            this.klimaBox.Items.AddRange(new object[] {
            resources.GetString("klimaBox.Items"),
            resources.GetString("klimaBox.Items1")});
            this.klimaBox.Name = "klimaBox";
            this.klimaBox.SelectedIndexChanged += new System.EventHandler(this.hodnota_Changed);
            // 
            // minTLabel
            // 
            this.minTLabel.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.minTLabel, "minTLabel");
            this.minTLabel.Name = "minTLabel";
            // 
            // minTBox
            // 
            this.minTBox.DecimalPlaces = 1;
            this.minTBox.Increment = new decimal(new int[] {
            5,
            0,
            0,
            65536});
            this.minTBox.Maximum = new decimal(new int[] {
            1275,
            0,
            0,
            65536});
            resources.ApplyResources(this.minTBox, "minTBox");
            this.minTBox.Name = "minTBox";
            this.minTBox.ValueChanged += new System.EventHandler(this.hodnota_Changed);
            // 
            // maxTLabel
            // 
            this.maxTLabel.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.maxTLabel, "maxTLabel");
            this.maxTLabel.Name = "maxTLabel";
            // 
            // maxTBox
            // 
            this.maxTBox.DecimalPlaces = 1;
            this.maxTBox.Increment = new decimal(new int[] {
            5,
            0,
            0,
            65536});
            this.maxTBox.Maximum = new decimal(new int[] {
            1275,
            0,
            0,
            65536});
            resources.ApplyResources(this.maxTBox, "maxTBox");
            this.maxTBox.Name = "maxTBox";
            this.maxTBox.ValueChanged += new System.EventHandler(this.hodnota_Changed);
            // 
            // korekceLabel
            // 
            this.korekceLabel.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.korekceLabel, "korekceLabel");
            this.korekceLabel.Name = "korekceLabel";
            // 
            // korekceBox
            // 
            this.korekceBox.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            resources.ApplyResources(this.korekceBox, "korekceBox");
            this.korekceBox.Name = "korekceBox";
            this.korekceBox.ValueChanged += new System.EventHandler(this.hodnota_Changed);
            // 
            // udrzbaLabel
            // 
            this.udrzbaLabel.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.udrzbaLabel, "udrzbaLabel");
            this.udrzbaLabel.Name = "udrzbaLabel";
            // 
            // udrzbaBox
            // 
            this.udrzbaBox.Cursor = System.Windows.Forms.Cursors.Hand;
            this.udrzbaBox.CustomFormat = "d.M.yyyy";
            this.udrzbaBox.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.udrzbaBox.MaxDate = new System.DateTime(2099, 12, 31, 0, 0, 0, 0);
            this.udrzbaBox.MinDate = new System.DateTime(2000, 1, 1, 0, 0, 0, 0);
            resources.ApplyResources(this.udrzbaBox, "udrzbaBox");
            this.udrzbaBox.Name = "udrzbaBox";
            this.udrzbaBox.ValueChanged += new System.EventHandler(this.hodnota_Changed);
            // 
            // regulaceLabel
            // 
            this.regulaceLabel.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.regulaceLabel, "regulaceLabel");
            this.regulaceLabel.Name = "regulaceLabel";
            // 
            // regulaceBox
            // 
            this.regulaceBox.Cursor = System.Windows.Forms.Cursors.Hand;
            this.regulaceBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.regulaceBox.FormattingEnabled = true;
            resources.ApplyResources(this.regulaceBox, "regulaceBox");
            this.regulaceBox.Items.AddRange(new object[] {
            resources.GetString("regulaceBox.Items"),
            resources.GetString("regulaceBox.Items1"),
            resources.GetString("regulaceBox.Items2")});
            this.regulaceBox.Name = "regulaceBox";
            this.regulaceBox.SelectedIndexChanged += new System.EventHandler(this.hodnota_Changed);
            // 
            // hysterezeLabel
            // 
            this.hysterezeLabel.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.hysterezeLabel, "hysterezeLabel");
            this.hysterezeLabel.Name = "hysterezeLabel";
            // 
            // hysterezeBox
            // 
            this.hysterezeBox.DecimalPlaces = 1;
            this.hysterezeBox.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.hysterezeBox.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            65536});
            resources.ApplyResources(this.hysterezeBox, "hysterezeBox");
            this.hysterezeBox.Name = "hysterezeBox";
            this.hysterezeBox.ValueChanged += new System.EventHandler(this.hodnota_Changed);
            // 
            // intervalLabel
            // 
            this.intervalLabel.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.intervalLabel, "intervalLabel");
            this.intervalLabel.Name = "intervalLabel";
            // 
            // intervalBox
            // 
            this.intervalBox.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            resources.ApplyResources(this.intervalBox, "intervalBox");
            this.intervalBox.Name = "intervalBox";
            this.intervalBox.ValueChanged += new System.EventHandler(this.hodnota_Changed);
            // 
            // pasmoLabel
            // 
            this.pasmoLabel.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.pasmoLabel, "pasmoLabel");
            this.pasmoLabel.Name = "pasmoLabel";
            // 
            // pasmoBox
            // 
            this.pasmoBox.DecimalPlaces = 1;
            this.pasmoBox.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.pasmoBox.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            65536});
            resources.ApplyResources(this.pasmoBox, "pasmoBox");
            this.pasmoBox.Name = "pasmoBox";
            this.pasmoBox.ValueChanged += new System.EventHandler(this.hodnota_Changed);
            // 
            // dobaLabel
            // 
            this.dobaLabel.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.dobaLabel, "dobaLabel");
            this.dobaLabel.Name = "dobaLabel";
            // 
            // dobaBox
            // 
            this.dobaBox.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            resources.ApplyResources(this.dobaBox, "dobaBox");
            this.dobaBox.Name = "dobaBox";
            this.dobaBox.ValueChanged += new System.EventHandler(this.hodnota_Changed);
            // 
            // predstihBox
            // 
            this.predstihBox.BackColor = System.Drawing.Color.Transparent;
            this.predstihBox.Cursor = System.Windows.Forms.Cursors.Hand;
            this.predstihBox.UseVisualStyleBackColor = false;
            resources.ApplyResources(this.predstihBox, "predstihBox");
            this.predstihBox.Name = "predstihBox";
            this.predstihBox.CheckedChanged += new System.EventHandler(this.hodnota_Changed);
            // 
            // letniBox
            // 
            this.letniBox.BackColor = System.Drawing.Color.Transparent;
            this.letniBox.Cursor = System.Windows.Forms.Cursors.Hand;
            this.letniBox.UseVisualStyleBackColor = false;
            resources.ApplyResources(this.letniBox, "letniBox");
            this.letniBox.Name = "letniBox";
            this.letniBox.CheckedChanged += new System.EventHandler(this.hodnota_Changed);
            // 
            // lichyBox
            // 
            this.lichyBox.BackColor = System.Drawing.Color.Transparent;
            this.lichyBox.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lichyBox.UseVisualStyleBackColor = false;
            resources.ApplyResources(this.lichyBox, "lichyBox");
            this.lichyBox.Name = "lichyBox";
            this.lichyBox.CheckedChanged += new System.EventHandler(this.hodnota_Changed);
            // 
            // telLabel
            // 
            this.telLabel.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.telLabel, "telLabel");
            this.telLabel.Name = "telLabel";
            // 
            // telBox
            // 
            this.telBox.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            resources.ApplyResources(this.telBox, "telBox");
            this.telBox.Name = "telBox";
            this.telBox.ValueChanged += new System.EventHandler(this.hodnota_Changed);
            // 
            // cisloLabel
            // 
            this.cisloLabel.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.cisloLabel, "cisloLabel");
            this.cisloLabel.Name = "cisloLabel";
            // 
            // cisloBox
            // 
            this.cisloBox.MaxLength = 15;
            resources.ApplyResources(this.cisloBox, "cisloBox");
            this.cisloBox.Name = "cisloBox";
            this.cisloBox.Leave += new System.EventHandler(this.cisloBox_Leave);
            // 
            // pinLabel
            // 
            this.pinLabel.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.pinLabel, "pinLabel");
            this.pinLabel.Name = "pinLabel";
            // 
            // pinBox
            // 
            this.pinBox.MaxLength = 4;
            resources.ApplyResources(this.pinBox, "pinBox");
            this.pinBox.Name = "pinBox";
            this.pinBox.Leave += new System.EventHandler(this.pinBox_Leave);
            // 
            // BackBox
            // 
            this.BackBox.BackColor = System.Drawing.Color.Transparent;
            this.BackBox.Cursor = System.Windows.Forms.Cursors.Hand;
            this.BackBox.Image = global::PT32USB.Properties.Resources.Back;
            this.BackBox.TabStop = false;
            resources.ApplyResources(this.BackBox, "BackBox");
            this.BackBox.Name = "BackBox";
            this.BackBox.Click += new System.EventHandler(this.BackBox_Click);
            this.BackBox.MouseEnter += new System.EventHandler(this.BackBox_MouseEnter);
            this.BackBox.MouseLeave += new System.EventHandler(this.BackBox_MouseLeave);
            // 
            // labelZpet
            // 
            this.labelZpet.BackColor = System.Drawing.Color.Transparent;
            this.labelZpet.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.labelZpet, "labelZpet");
            this.labelZpet.Name = "labelZpet";
            this.labelZpet.Click += new System.EventHandler(this.labelZpet_Click);
            this.labelZpet.MouseEnter += new System.EventHandler(this.BackBox_MouseEnter);
            this.labelZpet.MouseLeave += new System.EventHandler(this.BackBox_MouseLeave);
            // 
            // verzeLabel
            // 
            this.verzeLabel.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.verzeLabel, "verzeLabel");
            this.verzeLabel.Name = "verzeLabel";
            // 
            // labelControl82
            // 
            this.labelControl82.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.labelControl82, "labelControl82");
            this.labelControl82.Name = "labelControl82";
            // 
            // portLabel
            // 
            this.portLabel.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.portLabel, "portLabel");
            this.portLabel.Name = "portLabel";
            // 
            // portBox
            // 
            this.portBox.MaxLength = 5;
            resources.ApplyResources(this.portBox, "portBox");
            this.portBox.Name = "portBox";
            this.portBox.Leave += new System.EventHandler(this.portBox_Leave);
            // 
            // hostLabel
            // 
            this.hostLabel.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.hostLabel, "hostLabel");
            this.hostLabel.Name = "hostLabel";
            // 
            // host_IP
            // 
            this.host_IP.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.host_IP, "host_IP");
            this.host_IP.Name = "host_IP";
            // 
            // localLabel
            // 
            this.localLabel.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.localLabel, "localLabel");
            this.localLabel.Name = "localLabel";
            // 
            // localIP
            // 
            this.localIP.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.localIP, "localIP");
            this.localIP.Name = "localIP";
            // 
            // wifiBox
            // 
            this.wifiBox.Appearance = System.Windows.Forms.Appearance.Button;
            this.wifiBox.Cursor = System.Windows.Forms.Cursors.Hand;
            this.wifiBox.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.wifiBox.UseVisualStyleBackColor = true;
            resources.ApplyResources(this.wifiBox, "wifiBox");
            this.wifiBox.Name = "wifiBox";
            this.wifiBox.CheckedChanged += new System.EventHandler(this.wifiBox_CheckedChanged);
            // 
            // KonstantyControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.Controls.Add(this.wifiBox);
            this.Controls.Add(this.localIP);
            this.Controls.Add(this.localLabel);
            this.Controls.Add(this.host_IP);
            this.Controls.Add(this.hostLabel);
            this.Controls.Add(this.portBox);
            this.Controls.Add(this.portLabel);
            this.Controls.Add(this.labelControl82);
            this.Controls.Add(this.verzeLabel);
            this.Controls.Add(this.labelZpet);
            this.Controls.Add(this.BackBox);
            this.Controls.Add(this.pinBox);
            this.Controls.Add(this.pinLabel);
            this.Controls.Add(this.cisloBox);
            this.Controls.Add(this.cisloLabel);
            this.Controls.Add(this.telBox);
            this.Controls.Add(this.telLabel);
            this.Controls.Add(this.lichyBox);
            this.Controls.Add(this.letniBox);
            this.Controls.Add(this.predstihBox);
            this.Controls.Add(this.dobaBox);
            this.Controls.Add(this.dobaLabel);
            this.Controls.Add(this.pasmoBox);
            this.Controls.Add(this.pasmoLabel);
            this.Controls.Add(this.intervalBox);
            this.Controls.Add(this.intervalLabel);
            this.Controls.Add(this.hysterezeBox);
            this.Controls.Add(this.hysterezeLabel);
            this.Controls.Add(this.regulaceBox);
            this.Controls.Add(this.regulaceLabel);
            this.Controls.Add(this.udrzbaBox);
            this.Controls.Add(this.udrzbaLabel);
            this.Controls.Add(this.korekceBox);
            this.Controls.Add(this.korekceLabel);
            this.Controls.Add(this.maxTBox);
            this.Controls.Add(this.maxTLabel);
            this.Controls.Add(this.minTBox);
            this.Controls.Add(this.minTLabel);
            this.Controls.Add(this.klimaBox);
            this.Controls.Add(this.klimaLabel);
            this.Controls.Add(this.jazykBox);
            this.Controls.Add(this.jazykLabel);
            this.DoubleBuffered = true;
            this.Name = "KonstantyControl";
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.KonstantyControl_Paint);
            ((System.ComponentModel.ISupportInitialize)(this.minTBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.maxTBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.korekceBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.hysterezeBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.intervalBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pasmoBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dobaBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.telBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.BackBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label jazykLabel;
        private System.Windows.Forms.ComboBox jazykBox;
        private System.Windows.Forms.Label klimaLabel;
        private System.Windows.Forms.ComboBox klimaBox;
        private System.Windows.Forms.Label minTLabel;
        private System.Windows.Forms.NumericUpDown minTBox;
        private System.Windows.Forms.Label maxTLabel;
        private System.Windows.Forms.NumericUpDown maxTBox;
        private System.Windows.Forms.Label korekceLabel;
        private System.Windows.Forms.NumericUpDown korekceBox;
        private System.Windows.Forms.Label udrzbaLabel;
        private System.Windows.Forms.DateTimePicker udrzbaBox;
        private System.Windows.Forms.Label regulaceLabel;
        private System.Windows.Forms.ComboBox regulaceBox;
        private System.Windows.Forms.Label hysterezeLabel;
        private System.Windows.Forms.NumericUpDown hysterezeBox;
        private System.Windows.Forms.Label intervalLabel;
        private System.Windows.Forms.NumericUpDown intervalBox;
        private System.Windows.Forms.Label pasmoLabel;
        private System.Windows.Forms.NumericUpDown pasmoBox;
        private System.Windows.Forms.Label dobaLabel;
        private System.Windows.Forms.NumericUpDown dobaBox;
        private System.Windows.Forms.CheckBox predstihBox;
        private System.Windows.Forms.CheckBox letniBox;
        private System.Windows.Forms.CheckBox lichyBox;
        private System.Windows.Forms.Label telLabel;
        private System.Windows.Forms.NumericUpDown telBox;
        private System.Windows.Forms.Label cisloLabel;
        private System.Windows.Forms.TextBox cisloBox;
        private System.Windows.Forms.Label pinLabel;
        private System.Windows.Forms.TextBox pinBox;
        private System.Windows.Forms.PictureBox BackBox;
        private System.Windows.Forms.Label labelZpet;
        private System.Windows.Forms.Label verzeLabel;
        public System.Windows.Forms.Label labelControl82;
        private System.Windows.Forms.Label portLabel;
        public System.Windows.Forms.TextBox portBox;
        private System.Windows.Forms.Label hostLabel;
        public System.Windows.Forms.Label host_IP;
        private System.Windows.Forms.Label localLabel;
        public System.Windows.Forms.Label localIP;
        private System.Windows.Forms.CheckBox wifiBox;
    }
}
