namespace PT32USB
{
    partial class JazykControl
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(JazykControl));
            this.cestinaBox = new System.Windows.Forms.PictureBox();
            this.cestinaLabel = new System.Windows.Forms.Label();
            this.anglictinaBox = new System.Windows.Forms.PictureBox();
            this.anglictinaLabel = new System.Windows.Forms.Label();
            this.nemcinaBox = new System.Windows.Forms.PictureBox();
            this.nemcinaLabel = new System.Windows.Forms.Label();
            this.polstinaBox = new System.Windows.Forms.PictureBox();
            this.polstinaLabel = new System.Windows.Forms.Label();
            this.BackBox = new System.Windows.Forms.PictureBox();
            this.labelZpet = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.cestinaBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.anglictinaBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nemcinaBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.polstinaBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.BackBox)).BeginInit();
            this.SuspendLayout();
            // 
            // cestinaBox
            // 
            this.cestinaBox.BackColor = System.Drawing.Color.Transparent;
            this.cestinaBox.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cestinaBox.Image = global::PT32USB.Properties.Resources.Czech;
            resources.ApplyResources(this.cestinaBox, "cestinaBox");
            this.cestinaBox.Name = "cestinaBox";
            this.cestinaBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.cestinaBox.TabStop = false;
            this.cestinaBox.Click += new System.EventHandler(this.cestinaBox_Click);
            this.cestinaBox.MouseEnter += new System.EventHandler(this.cestinaBox_MouseEnter);
            this.cestinaBox.MouseLeave += new System.EventHandler(this.cestinaBox_MouseLeave);
            // 
            // cestinaLabel
            // 
            this.cestinaLabel.BackColor = System.Drawing.Color.Transparent;
            this.cestinaLabel.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.cestinaLabel, "cestinaLabel");
            this.cestinaLabel.Name = "cestinaLabel";
            this.cestinaLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.cestinaLabel.Click += new System.EventHandler(this.cestinaBox_Click);
            this.cestinaLabel.MouseEnter += new System.EventHandler(this.cestinaBox_MouseEnter);
            this.cestinaLabel.MouseLeave += new System.EventHandler(this.cestinaBox_MouseLeave);
            // 
            // anglictinaBox
            // 
            this.anglictinaBox.BackColor = System.Drawing.Color.Transparent;
            this.anglictinaBox.Cursor = System.Windows.Forms.Cursors.Hand;
            this.anglictinaBox.Image = global::PT32USB.Properties.Resources.United_Kingdom;
            resources.ApplyResources(this.anglictinaBox, "anglictinaBox");
            this.anglictinaBox.Name = "anglictinaBox";
            this.anglictinaBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.anglictinaBox.TabStop = false;
            this.anglictinaBox.Click += new System.EventHandler(this.anglictinaBox_Click);
            this.anglictinaBox.MouseEnter += new System.EventHandler(this.anglictinaBox_MouseEnter);
            this.anglictinaBox.MouseLeave += new System.EventHandler(this.anglictinaBox_MouseLeave);
            // 
            // anglictinaLabel
            // 
            this.anglictinaLabel.BackColor = System.Drawing.Color.Transparent;
            this.anglictinaLabel.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.anglictinaLabel, "anglictinaLabel");
            this.anglictinaLabel.Name = "anglictinaLabel";
            this.anglictinaLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.anglictinaLabel.Click += new System.EventHandler(this.anglictinaBox_Click);
            this.anglictinaLabel.MouseEnter += new System.EventHandler(this.anglictinaBox_MouseEnter);
            this.anglictinaLabel.MouseLeave += new System.EventHandler(this.anglictinaBox_MouseLeave);
            // 
            // nemcinaBox
            // 
            this.nemcinaBox.BackColor = System.Drawing.Color.Transparent;
            this.nemcinaBox.Cursor = System.Windows.Forms.Cursors.Hand;
            this.nemcinaBox.Image = global::PT32USB.Properties.Resources.Germany;
            resources.ApplyResources(this.nemcinaBox, "nemcinaBox");
            this.nemcinaBox.Name = "nemcinaBox";
            this.nemcinaBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.nemcinaBox.TabStop = false;
            this.nemcinaBox.Click += new System.EventHandler(this.nemcinaBox_Click);
            this.nemcinaBox.MouseEnter += new System.EventHandler(this.nemcinaBox_MouseEnter);
            this.nemcinaBox.MouseLeave += new System.EventHandler(this.nemcinaBox_MouseLeave);
            // 
            // nemcinaLabel
            // 
            this.nemcinaLabel.BackColor = System.Drawing.Color.Transparent;
            this.nemcinaLabel.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.nemcinaLabel, "nemcinaLabel");
            this.nemcinaLabel.Name = "nemcinaLabel";
            this.nemcinaLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.nemcinaLabel.Click += new System.EventHandler(this.nemcinaBox_Click);
            this.nemcinaLabel.MouseEnter += new System.EventHandler(this.nemcinaBox_MouseEnter);
            this.nemcinaLabel.MouseLeave += new System.EventHandler(this.nemcinaBox_MouseLeave);
            // 
            // polstinaBox
            // 
            this.polstinaBox.BackColor = System.Drawing.Color.Transparent;
            this.polstinaBox.Cursor = System.Windows.Forms.Cursors.Hand;
            this.polstinaBox.Image = global::PT32USB.Properties.Resources.Poland;
            resources.ApplyResources(this.polstinaBox, "polstinaBox");
            this.polstinaBox.Name = "polstinaBox";
            this.polstinaBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.polstinaBox.TabStop = false;
            this.polstinaBox.Click += new System.EventHandler(this.polstinaBox_Click);
            this.polstinaBox.MouseEnter += new System.EventHandler(this.polstinaBox_MouseEnter);
            this.polstinaBox.MouseLeave += new System.EventHandler(this.polstinaBox_MouseLeave);
            // 
            // polstinaLabel
            // 
            this.polstinaLabel.BackColor = System.Drawing.Color.Transparent;
            this.polstinaLabel.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.polstinaLabel, "polstinaLabel");
            this.polstinaLabel.Name = "polstinaLabel";
            this.polstinaLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.polstinaLabel.Click += new System.EventHandler(this.polstinaBox_Click);
            this.polstinaLabel.MouseEnter += new System.EventHandler(this.polstinaBox_MouseEnter);
            this.polstinaLabel.MouseLeave += new System.EventHandler(this.polstinaBox_MouseLeave);
            // 
            // BackBox
            // 
            this.BackBox.BackColor = System.Drawing.Color.Transparent;
            this.BackBox.Cursor = System.Windows.Forms.Cursors.Hand;
            this.BackBox.Image = global::PT32USB.Properties.Resources.Back;
            resources.ApplyResources(this.BackBox, "BackBox");
            this.BackBox.Name = "BackBox";
            this.BackBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.BackBox.TabStop = false;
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
            this.labelZpet.Click += new System.EventHandler(this.BackBox_Click);
            this.labelZpet.MouseEnter += new System.EventHandler(this.BackBox_MouseEnter);
            this.labelZpet.MouseLeave += new System.EventHandler(this.BackBox_MouseLeave);
            // 
            // JazykControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.Controls.Add(this.cestinaBox);
            this.Controls.Add(this.cestinaLabel);
            this.Controls.Add(this.anglictinaBox);
            this.Controls.Add(this.anglictinaLabel);
            this.Controls.Add(this.nemcinaBox);
            this.Controls.Add(this.nemcinaLabel);
            this.Controls.Add(this.polstinaBox);
            this.Controls.Add(this.polstinaLabel);
            this.Controls.Add(this.BackBox);
            this.Controls.Add(this.labelZpet);
            this.Name = "JazykControl";
            ((System.ComponentModel.ISupportInitialize)(this.cestinaBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.anglictinaBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nemcinaBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.polstinaBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.BackBox)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.PictureBox cestinaBox;
        private System.Windows.Forms.Label cestinaLabel;
        private System.Windows.Forms.PictureBox anglictinaBox;
        private System.Windows.Forms.Label anglictinaLabel;
        private System.Windows.Forms.PictureBox nemcinaBox;
        private System.Windows.Forms.Label nemcinaLabel;
        private System.Windows.Forms.PictureBox polstinaBox;
        private System.Windows.Forms.Label polstinaLabel;
        private System.Windows.Forms.PictureBox BackBox;
        private System.Windows.Forms.Label labelZpet;
    }
}
