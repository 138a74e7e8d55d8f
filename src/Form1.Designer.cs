namespace PT32USB
{
    partial class Form1
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.RezimBox = new System.Windows.Forms.PictureBox();
            this.rezimLabel = new System.Windows.Forms.Label();
            this.ProgramyBox = new System.Windows.Forms.PictureBox();
            this.programyLabel = new System.Windows.Forms.Label();
            this.KonstantyBox = new System.Windows.Forms.PictureBox();
            this.konstantyLabel = new System.Windows.Forms.Label();
            this.JazykBox = new System.Windows.Forms.PictureBox();
            this.jazykLabel = new System.Windows.Forms.Label();
            this.GraphBox = new System.Windows.Forms.PictureBox();
            this.grafLabel = new System.Windows.Forms.Label();
            this.connectBox = new System.Windows.Forms.PictureBox();
            this.connectLabel = new System.Windows.Forms.Label();
            this.currentLabel = new System.Windows.Forms.Label();
            this.current = new System.Windows.Forms.Label();
            this.requiredLabel = new System.Windows.Forms.Label();
            this.required = new System.Windows.Forms.Label();
            this.actionBox = new System.Windows.Forms.PictureBox();
            this.firmwareLabel = new System.Windows.Forms.Label();
            this.ipLabel = new System.Windows.Forms.Label();
            this.ipBox = new PT32USB.IPListBox();
            this.portBox = new System.Windows.Forms.TextBox();
            this.pripojitButton = new System.Windows.Forms.Button();
            this.loadMemory = new System.Windows.Forms.Button();
            this.eraseMemory = new System.Windows.Forms.Button();
            this.buttonReadAllData = new System.Windows.Forms.Button();
            this.buttonAllData = new System.Windows.Forms.Button();
            this.nacitaniBar = new System.Windows.Forms.ProgressBar();
            this.label1 = new System.Windows.Forms.Label();
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            this.ballonInfo1 = new PT32USB.BallonInfo();
            this.saveFile = new System.Windows.Forms.SaveFileDialog();
            this.usbTimer = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.RezimBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ProgramyBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.KonstantyBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.JazykBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GraphBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.connectBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.actionBox)).BeginInit();
            this.SuspendLayout();
            // 
            // RezimBox
            // 
            resources.ApplyResources(this.RezimBox, "RezimBox");
            this.RezimBox.Image = global::PT32USB.Properties.Resources.REZIM;
            this.RezimBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.RezimBox.Cursor = System.Windows.Forms.Cursors.Hand;
            this.RezimBox.Name = "RezimBox";
            this.RezimBox.TabStop = false;
            this.RezimBox.Click += new System.EventHandler(this.RezimBox_Click);
            this.RezimBox.MouseEnter += new System.EventHandler(this.RezimBox_MouseEnter);
            this.RezimBox.MouseLeave += new System.EventHandler(this.RezimBox_MouseLeave);
            // 
            // rezimLabel
            // 
            resources.ApplyResources(this.rezimLabel, "rezimLabel");
            this.rezimLabel.BackColor = System.Drawing.Color.Transparent;
            this.rezimLabel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.rezimLabel.Name = "rezimLabel";
            this.rezimLabel.Click += new System.EventHandler(this.rezimLabel_Click);
            this.rezimLabel.MouseEnter += new System.EventHandler(this.rezimLabel_MouseEnter);
            this.rezimLabel.MouseLeave += new System.EventHandler(this.rezimLabel_MouseLeave);
            // 
            // ProgramyBox
            // 
            resources.ApplyResources(this.ProgramyBox, "ProgramyBox");
            this.ProgramyBox.Image = global::PT32USB.Properties.Resources.PROGRAMY;
            this.ProgramyBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.ProgramyBox.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ProgramyBox.Name = "ProgramyBox";
            this.ProgramyBox.TabStop = false;
            this.ProgramyBox.Click += new System.EventHandler(this.ProgramyBox_Click);
            this.ProgramyBox.MouseEnter += new System.EventHandler(this.ProgramyBox_MouseEnter);
            this.ProgramyBox.MouseLeave += new System.EventHandler(this.ProgramyBox_MouseLeave);
            // 
            // programyLabel
            // 
            resources.ApplyResources(this.programyLabel, "programyLabel");
            this.programyLabel.BackColor = System.Drawing.Color.Transparent;
            this.programyLabel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.programyLabel.Name = "programyLabel";
            this.programyLabel.Click += new System.EventHandler(this.programyLabel_Click);
            this.programyLabel.MouseEnter += new System.EventHandler(this.programyLabel_MouseEnter);
            this.programyLabel.MouseLeave += new System.EventHandler(this.programyLabel_MouseLeave);
            // 
            // KonstantyBox
            // 
            resources.ApplyResources(this.KonstantyBox, "KonstantyBox");
            this.KonstantyBox.Image = global::PT32USB.Properties.Resources.Konstanty;
            this.KonstantyBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.KonstantyBox.Cursor = System.Windows.Forms.Cursors.Hand;
            this.KonstantyBox.Name = "KonstantyBox";
            this.KonstantyBox.TabStop = false;
            this.KonstantyBox.Click += new System.EventHandler(this.KonstantyBox_Click);
            this.KonstantyBox.MouseEnter += new System.EventHandler(this.KonstantyBox_MouseEnter);
            this.KonstantyBox.MouseLeave += new System.EventHandler(this.KonstantyBox_MouseLeave);
            // 
            // konstantyLabel
            // 
            resources.ApplyResources(this.konstantyLabel, "konstantyLabel");
            this.konstantyLabel.BackColor = System.Drawing.Color.Transparent;
            this.konstantyLabel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.konstantyLabel.Name = "konstantyLabel";
            this.konstantyLabel.Click += new System.EventHandler(this.konstantyLabel_Click);
            this.konstantyLabel.MouseEnter += new System.EventHandler(this.konstantyLabel_MouseEnter);
            this.konstantyLabel.MouseLeave += new System.EventHandler(this.konstantyLabel_MouseLeave);
            // 
            // JazykBox
            // 
            resources.ApplyResources(this.JazykBox, "JazykBox");
            this.JazykBox.Image = global::PT32USB.Properties.Resources.Jazyk;
            this.JazykBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.JazykBox.Cursor = System.Windows.Forms.Cursors.Hand;
            this.JazykBox.Name = "JazykBox";
            this.JazykBox.TabStop = false;
            this.JazykBox.Click += new System.EventHandler(this.JazykBox_Click);
            this.JazykBox.MouseEnter += new System.EventHandler(this.JazykBox_MouseEnter);
            this.JazykBox.MouseLeave += new System.EventHandler(this.JazykBox_MouseLeave);
            // 
            // jazykLabel
            // 
            resources.ApplyResources(this.jazykLabel, "jazykLabel");
            this.jazykLabel.BackColor = System.Drawing.Color.Transparent;
            this.jazykLabel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.jazykLabel.Name = "jazykLabel";
            this.jazykLabel.Click += new System.EventHandler(this.jazykLabel_Click);
            this.jazykLabel.MouseEnter += new System.EventHandler(this.jazykLabel_MouseEnter);
            this.jazykLabel.MouseLeave += new System.EventHandler(this.jazykLabel_MouseLeave);
            // 
            // GraphBox
            // 
            resources.ApplyResources(this.GraphBox, "GraphBox");
            this.GraphBox.Image = global::PT32USB.Properties.Resources.Graf;
            this.GraphBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.GraphBox.Cursor = System.Windows.Forms.Cursors.Hand;
            this.GraphBox.Name = "GraphBox";
            this.GraphBox.TabStop = false;
            this.GraphBox.Click += new System.EventHandler(this.GraphBox_Click);
            this.GraphBox.MouseEnter += new System.EventHandler(this.GraphBox_MouseEnter);
            this.GraphBox.MouseLeave += new System.EventHandler(this.GraphBox_MouseLeave);
            // 
            // grafLabel
            // 
            resources.ApplyResources(this.grafLabel, "grafLabel");
            this.grafLabel.BackColor = System.Drawing.Color.Transparent;
            this.grafLabel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.grafLabel.Name = "grafLabel";
            this.grafLabel.Click += new System.EventHandler(this.grafLabel_Click);
            this.grafLabel.MouseEnter += new System.EventHandler(this.grafLabel_MouseEnter);
            this.grafLabel.MouseLeave += new System.EventHandler(this.grafLabel_MouseLeave);
            // 
            // connectBox
            // 
            resources.ApplyResources(this.connectBox, "connectBox");
            this.connectBox.Image = global::PT32USB.Properties.Resources.Disconnected;
            this.connectBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.connectBox.Name = "connectBox";
            this.connectBox.TabStop = false;
            // 
            // connectLabel
            // 
            resources.ApplyResources(this.connectLabel, "connectLabel");
            this.connectLabel.BackColor = System.Drawing.Color.Transparent;
            this.connectLabel.Name = "connectLabel";
            // 
            // currentLabel
            // 
            resources.ApplyResources(this.currentLabel, "currentLabel");
            this.currentLabel.BackColor = System.Drawing.Color.Transparent;
            this.currentLabel.Visible = false;
            this.currentLabel.Name = "currentLabel";
            // 
            // current
            // 
            resources.ApplyResources(this.current, "current");
            this.current.BackColor = System.Drawing.Color.Transparent;
            this.current.Visible = false;
            this.current.Name = "current";
            // 
            // requiredLabel
            // 
            resources.ApplyResources(this.requiredLabel, "requiredLabel");
            this.requiredLabel.BackColor = System.Drawing.Color.Transparent;
            this.requiredLabel.Visible = false;
            this.requiredLabel.Name = "requiredLabel";
            // 
            // required
            // 
            resources.ApplyResources(this.required, "required");
            this.required.BackColor = System.Drawing.Color.Transparent;
            this.required.Visible = false;
            this.required.Name = "required";
            // 
            // actionBox
            // 
            resources.ApplyResources(this.actionBox, "actionBox");
            this.actionBox.Image = global::PT32USB.Properties.Resources.fire32;
            this.actionBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.actionBox.Visible = false;
            this.actionBox.Name = "actionBox";
            this.actionBox.TabStop = false;
            // 
            // firmwareLabel
            // 
            resources.ApplyResources(this.firmwareLabel, "firmwareLabel");
            this.firmwareLabel.BackColor = System.Drawing.Color.Transparent;
            this.firmwareLabel.Visible = false;
            this.firmwareLabel.Name = "firmwareLabel";
            // 
            // ipLabel
            // 
            resources.ApplyResources(this.ipLabel, "ipLabel");
            this.ipLabel.BackColor = System.Drawing.Color.Transparent;
            this.ipLabel.Name = "ipLabel";
            // 
            // ipBox
            // 
            resources.ApplyResources(this.ipBox, "ipBox");
            this.ipBox.FormattingEnabled = true;
            this.ipBox.Name = "ipBox";
            this.ipBox.ItemSelectedChange += new PT32USB.IPListBoxSelectedEventHandler(this.ipBox_ItemSelectedChange);
            // 
            // portBox
            // 
            resources.ApplyResources(this.portBox, "portBox");
            this.portBox.Name = "portBox";
            this.portBox.TextChanged += new System.EventHandler(this.portBox_TextChanged);
            // 
            // pripojitButton
            // 
            resources.ApplyResources(this.pripojitButton, "pripojitButton");
            this.pripojitButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.pripojitButton.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(162)))), ((int)(((byte)(232)))));
            this.pripojitButton.FlatAppearance.BorderSize = 2;
            this.pripojitButton.Name = "pripojitButton";
            this.pripojitButton.Click += new System.EventHandler(this.pripojitButton_Click);
            this.pripojitButton.EnabledChanged += new System.EventHandler(this.pripojitButton_EnabledChanged);
            // 
            // loadMemory
            // 
            resources.ApplyResources(this.loadMemory, "loadMemory");
            this.loadMemory.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.loadMemory.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(162)))), ((int)(((byte)(232)))));
            this.loadMemory.FlatAppearance.BorderSize = 2;
            this.loadMemory.Name = "loadMemory";
            this.loadMemory.Click += new System.EventHandler(this.loadMemory_Click);
            // 
            // eraseMemory
            // 
            resources.ApplyResources(this.eraseMemory, "eraseMemory");
            this.eraseMemory.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.eraseMemory.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(162)))), ((int)(((byte)(232)))));
            this.eraseMemory.FlatAppearance.BorderSize = 2;
            this.eraseMemory.Name = "eraseMemory";
            this.eraseMemory.Click += new System.EventHandler(this.eraseMemory_Click);
            // 
            // buttonReadAllData
            // 
            resources.ApplyResources(this.buttonReadAllData, "buttonReadAllData");
            this.buttonReadAllData.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonReadAllData.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(162)))), ((int)(((byte)(232)))));
            this.buttonReadAllData.FlatAppearance.BorderSize = 2;
            this.buttonReadAllData.Name = "buttonReadAllData";
            this.buttonReadAllData.Click += new System.EventHandler(this.buttonReadAllData_Click);
            // 
            // buttonAllData
            // 
            resources.ApplyResources(this.buttonAllData, "buttonAllData");
            this.buttonAllData.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonAllData.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(162)))), ((int)(((byte)(232)))));
            this.buttonAllData.FlatAppearance.BorderSize = 2;
            this.buttonAllData.Name = "buttonAllData";
            this.buttonAllData.Click += new System.EventHandler(this.buttonAllData_Click);
            // 
            // nacitaniBar
            // 
            resources.ApplyResources(this.nacitaniBar, "nacitaniBar");
            this.nacitaniBar.Visible = false;
            this.nacitaniBar.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.nacitaniBar.Name = "nacitaniBar";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.label1.Name = "label1";
            this.label1.Click += new System.EventHandler(this.label1_Click);
            this.label1.MouseEnter += new System.EventHandler(this.label1_MouseEnter);
            this.label1.MouseLeave += new System.EventHandler(this.label1_MouseLeave);
            // 
            // linkLabel1
            // 
            resources.ApplyResources(this.linkLabel1, "linkLabel1");
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
            // 
            // ballonInfo1
            // 
            resources.ApplyResources(this.ballonInfo1, "ballonInfo1");
            this.ballonInfo1.Name = "ballonInfo1";
            this.ballonInfo1.Click += new System.EventHandler(this.ballonInfo1_Click);
            // 
            // saveFile
            // 
            this.saveFile.DefaultExt = "txt";
            resources.ApplyResources(this.saveFile, "saveFile");
            // 
            // usbTimer
            // 
            this.usbTimer.Interval = 68;
            this.usbTimer.Tick += new System.EventHandler(this.usbTimer_Tick);
            // 
            // Form1
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.ballonInfo1);
            this.Controls.Add(this.linkLabel1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.nacitaniBar);
            this.Controls.Add(this.buttonAllData);
            this.Controls.Add(this.buttonReadAllData);
            this.Controls.Add(this.eraseMemory);
            this.Controls.Add(this.loadMemory);
            this.Controls.Add(this.pripojitButton);
            this.Controls.Add(this.portBox);
            this.Controls.Add(this.ipBox);
            this.Controls.Add(this.ipLabel);
            this.Controls.Add(this.firmwareLabel);
            this.Controls.Add(this.actionBox);
            this.Controls.Add(this.required);
            this.Controls.Add(this.requiredLabel);
            this.Controls.Add(this.current);
            this.Controls.Add(this.currentLabel);
            this.Controls.Add(this.connectLabel);
            this.Controls.Add(this.connectBox);
            this.Controls.Add(this.grafLabel);
            this.Controls.Add(this.GraphBox);
            this.Controls.Add(this.jazykLabel);
            this.Controls.Add(this.JazykBox);
            this.Controls.Add(this.konstantyLabel);
            this.Controls.Add(this.KonstantyBox);
            this.Controls.Add(this.programyLabel);
            this.Controls.Add(this.ProgramyBox);
            this.Controls.Add(this.rezimLabel);
            this.Controls.Add(this.RezimBox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "Form1";
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.Form1_Paint);
            ((System.ComponentModel.ISupportInitialize)(this.RezimBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ProgramyBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.KonstantyBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.JazykBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GraphBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.connectBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.actionBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.PictureBox RezimBox;
        private System.Windows.Forms.Label rezimLabel;
        private System.Windows.Forms.PictureBox ProgramyBox;
        private System.Windows.Forms.Label programyLabel;
        private System.Windows.Forms.PictureBox KonstantyBox;
        private System.Windows.Forms.Label konstantyLabel;
        private System.Windows.Forms.PictureBox JazykBox;
        private System.Windows.Forms.Label jazykLabel;
        private System.Windows.Forms.Label grafLabel;
        private System.Windows.Forms.PictureBox connectBox;
        private System.Windows.Forms.Label connectLabel;
        private System.Windows.Forms.Label currentLabel;
        private System.Windows.Forms.Label current;
        private System.Windows.Forms.Label requiredLabel;
        private System.Windows.Forms.Label required;
        private System.Windows.Forms.PictureBox actionBox;
        private System.Windows.Forms.Label firmwareLabel;
        private System.Windows.Forms.Label ipLabel;
        private PT32USB.IPListBox ipBox;
        private System.Windows.Forms.TextBox portBox;
        private System.Windows.Forms.Button pripojitButton;
        private System.Windows.Forms.Button loadMemory;
        private System.Windows.Forms.Button eraseMemory;
        private System.Windows.Forms.Button buttonReadAllData;
        private System.Windows.Forms.Button buttonAllData;
        private System.Windows.Forms.ProgressBar nacitaniBar;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.LinkLabel linkLabel1;
        private PT32USB.BallonInfo ballonInfo1;
        private System.Windows.Forms.SaveFileDialog saveFile;
        private System.Windows.Forms.Timer usbTimer;
    }
}
