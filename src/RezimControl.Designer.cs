namespace PT32USB
{
    partial class RezimControl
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RezimControl));
            this.rezimBox = new System.Windows.Forms.ComboBox();
            this.dovolenaBox = new System.Windows.Forms.ComboBox();
            this.programBox = new System.Windows.Forms.ComboBox();
            this.hodinBox = new System.Windows.Forms.TextBox();
            this.minutBox = new System.Windows.Forms.TextBox();
            this.labeldvojtecka = new System.Windows.Forms.Label();
            this.labelZpet = new System.Windows.Forms.Label();
            this.rezimLabel = new System.Windows.Forms.Label();
            this.programLabel = new System.Windows.Forms.Label();
            this.zmenaLabel = new System.Windows.Forms.Label();
            this.dovolenaLabel = new System.Windows.Forms.Label();
            this.teplotaLabel = new System.Windows.Forms.Label();
            this.datumLabel = new System.Windows.Forms.Label();
            this.casLabel = new System.Windows.Forms.Label();
            this.teplotaBox = new System.Windows.Forms.MaskedTextBox();
            this.dteplotaBox = new System.Windows.Forms.MaskedTextBox();
            this.teplotaMinus = new System.Windows.Forms.Button();
            this.teplotaPlus = new System.Windows.Forms.Button();
            this.teplotaDMinus = new System.Windows.Forms.Button();
            this.teplotaDPlus = new System.Windows.Forms.Button();
            this.datumDovolene = new PT32USB.BCDateTimePicker();
            this.BackBox = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.BackBox)).BeginInit();
            this.SuspendLayout();
            // 
            // rezimBox
            // 
            this.rezimBox.Cursor = System.Windows.Forms.Cursors.Hand;
            this.rezimBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.rezimBox, "rezimBox");
            this.rezimBox.Items.AddRange(new object[] {
            resources.GetString("rezimBox.Items"),
            resources.GetString("rezimBox.Items1"),
            resources.GetString("rezimBox.Items2")});
            this.rezimBox.Name = "rezimBox";
            this.rezimBox.SelectedIndexChanged += new System.EventHandler(this.rezimBox_SelectedIndexChanged);
            // 
            // dovolenaBox
            // 
            this.dovolenaBox.Cursor = System.Windows.Forms.Cursors.Hand;
            this.dovolenaBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.dovolenaBox, "dovolenaBox");
            this.dovolenaBox.Items.AddRange(new object[] {
            resources.GetString("dovolenaBox.Items"),
            resources.GetString("dovolenaBox.Items1")});
            this.dovolenaBox.Name = "dovolenaBox";
            this.dovolenaBox.SelectedIndexChanged += new System.EventHandler(this.dovolenaBox_SelectedIndexChanged);
            // 
            // programBox
            // 
            this.programBox.Cursor = System.Windows.Forms.Cursors.Hand;
            this.programBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.programBox, "programBox");
            this.programBox.Items.AddRange(new object[] {
            resources.GetString("programBox.Items"),
            resources.GetString("programBox.Items1"),
            resources.GetString("programBox.Items2"),
            resources.GetString("programBox.Items3"),
            resources.GetString("programBox.Items4"),
            resources.GetString("programBox.Items5"),
            resources.GetString("programBox.Items6"),
            resources.GetString("programBox.Items7"),
            resources.GetString("programBox.Items8")});
            this.programBox.Name = "programBox";
            this.programBox.SelectedIndexChanged += new System.EventHandler(this.programBox_SelectedIndexChanged);
            // 
            // hodinBox
            // 
            this.hodinBox.BackColor = System.Drawing.SystemColors.ControlLight;
            resources.ApplyResources(this.hodinBox, "hodinBox");
            this.hodinBox.HideSelection = false;
            this.hodinBox.Name = "hodinBox";
            this.hodinBox.TextChanged += new System.EventHandler(this.hodinBox_TextChanged);
            // 
            // minutBox
            // 
            this.minutBox.BackColor = System.Drawing.SystemColors.ControlLight;
            resources.ApplyResources(this.minutBox, "minutBox");
            this.minutBox.HideSelection = false;
            this.minutBox.Name = "minutBox";
            this.minutBox.TextChanged += new System.EventHandler(this.minutBox_TextChanged);
            // 
            // labeldvojtecka
            // 
            resources.ApplyResources(this.labeldvojtecka, "labeldvojtecka");
            this.labeldvojtecka.BackColor = System.Drawing.Color.Transparent;
            this.labeldvojtecka.Name = "labeldvojtecka";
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
            // rezimLabel
            // 
            this.rezimLabel.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.rezimLabel, "rezimLabel");
            this.rezimLabel.Name = "rezimLabel";
            // 
            // programLabel
            // 
            this.programLabel.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.programLabel, "programLabel");
            this.programLabel.Name = "programLabel";
            // 
            // zmenaLabel
            // 
            this.zmenaLabel.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.zmenaLabel, "zmenaLabel");
            this.zmenaLabel.Name = "zmenaLabel";
            // 
            // dovolenaLabel
            // 
            this.dovolenaLabel.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.dovolenaLabel, "dovolenaLabel");
            this.dovolenaLabel.Name = "dovolenaLabel";
            // 
            // teplotaLabel
            // 
            this.teplotaLabel.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.teplotaLabel, "teplotaLabel");
            this.teplotaLabel.Name = "teplotaLabel";
            // 
            // datumLabel
            // 
            this.datumLabel.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.datumLabel, "datumLabel");
            this.datumLabel.Name = "datumLabel";
            // 
            // casLabel
            // 
            this.casLabel.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.casLabel, "casLabel");
            this.casLabel.Name = "casLabel";
            // 
            // teplotaBox
            // 
            this.teplotaBox.BackColor = System.Drawing.SystemColors.ControlLight;
            resources.ApplyResources(this.teplotaBox, "teplotaBox");
            this.teplotaBox.HideSelection = false;
            this.teplotaBox.Name = "teplotaBox";
            this.teplotaBox.Leave += new System.EventHandler(this.teplotaBox_Leave);
            // 
            // dteplotaBox
            // 
            this.dteplotaBox.BackColor = System.Drawing.SystemColors.ControlLight;
            resources.ApplyResources(this.dteplotaBox, "dteplotaBox");
            this.dteplotaBox.HideSelection = false;
            this.dteplotaBox.Name = "dteplotaBox";
            this.dteplotaBox.Leave += new System.EventHandler(this.dteplotaBox_Leave);
            // 
            // teplotaMinus
            // 
            this.teplotaMinus.Cursor = System.Windows.Forms.Cursors.Hand;
            this.teplotaMinus.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(0, 162, 232);
            this.teplotaMinus.FlatAppearance.BorderSize = 2;
            resources.ApplyResources(this.teplotaMinus, "teplotaMinus");
            this.teplotaMinus.Name = "teplotaMinus";
            this.teplotaMinus.UseMnemonic = false;
            this.teplotaMinus.UseVisualStyleBackColor = true;
            this.teplotaMinus.EnabledChanged += new System.EventHandler(this.teplotaMinus_EnabledChanged);
            this.teplotaMinus.Click += new System.EventHandler(this.teplotaMinus_Click);
            // 
            // teplotaPlus
            // 
            this.teplotaPlus.Cursor = System.Windows.Forms.Cursors.Hand;
            this.teplotaPlus.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(0, 162, 232);
            this.teplotaPlus.FlatAppearance.BorderSize = 2;
            resources.ApplyResources(this.teplotaPlus, "teplotaPlus");
            this.teplotaPlus.Name = "teplotaPlus";
            this.teplotaPlus.UseMnemonic = false;
            this.teplotaPlus.UseVisualStyleBackColor = true;
            this.teplotaPlus.EnabledChanged += new System.EventHandler(this.teplotaPlus_EnabledChanged);
            this.teplotaPlus.Click += new System.EventHandler(this.teplotaPlus_Click);
            // 
            // teplotaDMinus
            // 
            this.teplotaDMinus.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.teplotaDMinus, "teplotaDMinus");
            this.teplotaDMinus.FlatAppearance.BorderColor = System.Drawing.Color.DarkGray;
            this.teplotaDMinus.FlatAppearance.BorderSize = 2;
            this.teplotaDMinus.Name = "teplotaDMinus";
            this.teplotaDMinus.UseMnemonic = false;
            this.teplotaDMinus.UseVisualStyleBackColor = true;
            this.teplotaDMinus.EnabledChanged += new System.EventHandler(this.teplotaDMinus_EnabledChanged);
            this.teplotaDMinus.Click += new System.EventHandler(this.teplotaDMinus_Click);
            // 
            // teplotaDPlus
            // 
            this.teplotaDPlus.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.teplotaDPlus, "teplotaDPlus");
            this.teplotaDPlus.FlatAppearance.BorderColor = System.Drawing.Color.DarkGray;
            this.teplotaDPlus.FlatAppearance.BorderSize = 2;
            this.teplotaDPlus.Name = "teplotaDPlus";
            this.teplotaDPlus.UseMnemonic = false;
            this.teplotaDPlus.UseVisualStyleBackColor = true;
            this.teplotaDPlus.EnabledChanged += new System.EventHandler(this.teplotaDPlus_EnabledChanged);
            this.teplotaDPlus.Click += new System.EventHandler(this.teplotaDPlus_Click);
            // 
            // datumDovolene
            // 
            this.datumDovolene.BackColor = System.Drawing.SystemColors.ControlLight;
            this.datumDovolene.BackDisabledColor = System.Drawing.SystemColors.ControlLight;
            this.datumDovolene.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.datumDovolene, "datumDovolene");
            this.datumDovolene.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.datumDovolene.MaxDate = new System.DateTime(2099, 12, 31, 0, 0, 0, 0);
            this.datumDovolene.MinDate = new System.DateTime(2014, 1, 1, 0, 0, 0, 0);
            this.datumDovolene.Name = "datumDovolene";
            this.datumDovolene.ValueChanged += new System.EventHandler(this.datumDovolene_ValueChanged);
            // 
            // BackBox
            // 
            this.BackBox.BackColor = System.Drawing.Color.Transparent;
            this.BackBox.Cursor = System.Windows.Forms.Cursors.Hand;
            this.BackBox.Image = global::PT32USB.Properties.Resources.Back;
            resources.ApplyResources(this.BackBox, "BackBox");
            this.BackBox.Name = "BackBox";
            this.BackBox.TabStop = false;
            this.BackBox.Click += new System.EventHandler(this.BackBox_Click);
            this.BackBox.MouseEnter += new System.EventHandler(this.BackBox_MouseEnter);
            this.BackBox.MouseLeave += new System.EventHandler(this.BackBox_MouseLeave);
            // 
            // RezimControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.Controls.Add(this.teplotaDMinus);
            this.Controls.Add(this.teplotaDPlus);
            this.Controls.Add(this.teplotaMinus);
            this.Controls.Add(this.teplotaPlus);
            this.Controls.Add(this.datumDovolene);
            this.Controls.Add(this.dteplotaBox);
            this.Controls.Add(this.teplotaBox);
            this.Controls.Add(this.casLabel);
            this.Controls.Add(this.datumLabel);
            this.Controls.Add(this.teplotaLabel);
            this.Controls.Add(this.dovolenaLabel);
            this.Controls.Add(this.zmenaLabel);
            this.Controls.Add(this.programLabel);
            this.Controls.Add(this.rezimLabel);
            this.Controls.Add(this.labelZpet);
            this.Controls.Add(this.labeldvojtecka);
            this.Controls.Add(this.minutBox);
            this.Controls.Add(this.hodinBox);
            this.Controls.Add(this.programBox);
            this.Controls.Add(this.dovolenaBox);
            this.Controls.Add(this.rezimBox);
            this.Controls.Add(this.BackBox);
            this.DoubleBuffered = true;
            this.Name = "RezimControl";
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.RezimControl_Paint);
            ((System.ComponentModel.ISupportInitialize)(this.BackBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.PictureBox BackBox;
        private System.Windows.Forms.ComboBox dovolenaBox;
        private System.Windows.Forms.ComboBox programBox;
        private System.Windows.Forms.ComboBox rezimBox;
        private System.Windows.Forms.TextBox hodinBox;
        private System.Windows.Forms.TextBox minutBox;
        private System.Windows.Forms.Label labeldvojtecka;
        private System.Windows.Forms.Label labelZpet;
        private System.Windows.Forms.Label rezimLabel;
        private System.Windows.Forms.Label programLabel;
        private System.Windows.Forms.Label zmenaLabel;
        private System.Windows.Forms.Label dovolenaLabel;
        private System.Windows.Forms.Label teplotaLabel;
        private System.Windows.Forms.Label datumLabel;
        private System.Windows.Forms.Label casLabel;
        private System.Windows.Forms.MaskedTextBox teplotaBox;
        private System.Windows.Forms.MaskedTextBox dteplotaBox;
        private BCDateTimePicker datumDovolene;
        private System.Windows.Forms.Button teplotaMinus;
        private System.Windows.Forms.Button teplotaPlus;
        private System.Windows.Forms.Button teplotaDMinus;
        private System.Windows.Forms.Button teplotaDPlus;
    }
}
