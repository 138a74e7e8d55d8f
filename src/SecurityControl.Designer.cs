namespace PT32USB
{
    partial class SecurityControl
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SecurityControl));
            this.zamekLabel = new System.Windows.Forms.Label();
            this.zamekBox = new System.Windows.Forms.ComboBox();
            this.kodKlLabel = new System.Windows.Forms.Label();
            this.kodKlBox = new System.Windows.Forms.MaskedTextBox();
            this.hesloBox = new System.Windows.Forms.MaskedTextBox();
            this.hesloCheckBox = new System.Windows.Forms.CheckBox();
            this.hesloGroupBox = new System.Windows.Forms.GroupBox();
            this.passLabel = new System.Windows.Forms.Label();
            this.testComPass = new System.Windows.Forms.Button();
            this.sendSecPass = new System.Windows.Forms.Button();
            this.passBox = new System.Windows.Forms.TextBox();
            this.hesloGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // zamekLabel
            // 
            resources.ApplyResources(this.zamekLabel, "zamekLabel");
            this.zamekLabel.Name = "zamekLabel";
            // 
            // zamekBox
            // 
            resources.ApplyResources(this.zamekBox, "zamekBox");
            this.zamekBox.Cursor = System.Windows.Forms.Cursors.Hand;
            this.zamekBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.zamekBox.FormattingEnabled = true;
            this.zamekBox.Items.AddRange(new object[] {
            resources.GetString("zamekBox.Items"),
            resources.GetString("zamekBox.Items1")});
            this.zamekBox.Name = "zamekBox";
            this.zamekBox.SelectedIndexChanged += new System.EventHandler(this.zamekBox_SelectedIndexChanged);
            // 
            // kodKlLabel
            // 
            resources.ApplyResources(this.kodKlLabel, "kodKlLabel");
            this.kodKlLabel.Name = "kodKlLabel";
            // 
            // kodKlBox
            // 
            resources.ApplyResources(this.kodKlBox, "kodKlBox");
            this.kodKlBox.BackColor = System.Drawing.SystemColors.ControlLight;
            this.kodKlBox.Name = "kodKlBox";
            this.kodKlBox.Leave += new System.EventHandler(this.kodKlBox_Leave);
            // 
            // hesloBox
            // 
            resources.ApplyResources(this.hesloBox, "hesloBox");
            this.hesloBox.BackColor = System.Drawing.SystemColors.ControlLight;
            this.hesloBox.Name = "hesloBox";
            this.hesloBox.Leave += new System.EventHandler(this.hesloBox_Leave);
            // 
            // hesloCheckBox
            // 
            resources.ApplyResources(this.hesloCheckBox, "hesloCheckBox");
            this.hesloCheckBox.Cursor = System.Windows.Forms.Cursors.Hand;
            this.hesloCheckBox.Name = "hesloCheckBox";
            this.hesloCheckBox.UseVisualStyleBackColor = true;
            this.hesloCheckBox.CheckedChanged += new System.EventHandler(this.hesloCheckBox_CheckedChanged);
            // 
            // hesloGroupBox
            // 
            resources.ApplyResources(this.hesloGroupBox, "hesloGroupBox");
            this.hesloGroupBox.Controls.Add(this.passLabel);
            this.hesloGroupBox.Controls.Add(this.testComPass);
            this.hesloGroupBox.Controls.Add(this.sendSecPass);
            this.hesloGroupBox.Controls.Add(this.passBox);
            this.hesloGroupBox.Name = "hesloGroupBox";
            this.hesloGroupBox.TabStop = false;
            // 
            // passLabel
            // 
            resources.ApplyResources(this.passLabel, "passLabel");
            this.passLabel.ForeColor = System.Drawing.Color.Gray;
            this.passLabel.Name = "passLabel";
            // 
            // testComPass
            // 
            resources.ApplyResources(this.testComPass, "testComPass");
            this.testComPass.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.testComPass.Cursor = System.Windows.Forms.Cursors.Hand;
            this.testComPass.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(162)))), ((int)(((byte)(232)))));
            this.testComPass.FlatAppearance.BorderSize = 2;
            this.testComPass.Name = "testComPass";
            this.testComPass.UseMnemonic = false;
            this.testComPass.UseVisualStyleBackColor = true;
            this.testComPass.EnabledChanged += new System.EventHandler(this.testComPass_EnabledChanged);
            this.testComPass.Click += new System.EventHandler(this.testComPass_Click);
            // 
            // sendSecPass
            // 
            resources.ApplyResources(this.sendSecPass, "sendSecPass");
            this.sendSecPass.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.sendSecPass.Cursor = System.Windows.Forms.Cursors.Hand;
            this.sendSecPass.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.sendSecPass.FlatAppearance.BorderSize = 2;
            this.sendSecPass.Name = "sendSecPass";
            this.sendSecPass.UseMnemonic = false;
            this.sendSecPass.UseVisualStyleBackColor = true;
            this.sendSecPass.EnabledChanged += new System.EventHandler(this.sendSecPass_EnabledChanged);
            this.sendSecPass.Click += new System.EventHandler(this.sendSecPass_Click);
            // 
            // passBox
            // 
            resources.ApplyResources(this.passBox, "passBox");
            this.passBox.BackColor = System.Drawing.SystemColors.ControlLight;
            this.passBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.passBox.Name = "passBox";
            this.passBox.TextChanged += new System.EventHandler(this.passBox_TextChanged);
            // 
            // SecurityControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.hesloGroupBox);
            this.Controls.Add(this.hesloCheckBox);
            this.Controls.Add(this.hesloBox);
            this.Controls.Add(this.kodKlBox);
            this.Controls.Add(this.kodKlLabel);
            this.Controls.Add(this.zamekLabel);
            this.Controls.Add(this.zamekBox);
            this.Name = "SecurityControl";
            this.hesloGroupBox.ResumeLayout(false);
            this.hesloGroupBox.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label zamekLabel;
        private System.Windows.Forms.ComboBox zamekBox;
        private System.Windows.Forms.Label kodKlLabel;
        private System.Windows.Forms.MaskedTextBox kodKlBox;
        private System.Windows.Forms.MaskedTextBox hesloBox;
        private System.Windows.Forms.CheckBox hesloCheckBox;
        private System.Windows.Forms.GroupBox hesloGroupBox;
        private System.Windows.Forms.Button sendSecPass;
        private System.Windows.Forms.Button testComPass;
        private System.Windows.Forms.Label passLabel;
        private System.Windows.Forms.TextBox passBox;
    }
}
