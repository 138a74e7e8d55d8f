namespace PT32USB 
{
    partial class WifiConfig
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WifiConfig));
            this.searchButton = new System.Windows.Forms.Button();
            this.connectButton = new System.Windows.Forms.Button();
            this.wifiSeznamBox = new System.Windows.Forms.ListView();
            this.imageListB = new System.Windows.Forms.ImageList(this.components);
            this.signalList = new System.Windows.Forms.ImageList(this.components);
            this.dhcpBox = new System.Windows.Forms.CheckBox();
            this.portBox = new System.Windows.Forms.MaskedTextBox();
            this.ipBox = new PT32USB.IPTextBox();
            this.ipLabel = new System.Windows.Forms.Label();
            this.portLabel = new System.Windows.Forms.Label();
            this.passBox = new System.Windows.Forms.TextBox();
            this.passLabel = new System.Windows.Forms.Label();
            this.dhcp = new System.Windows.Forms.GroupBox();
            this.dnsBox = new PT32USB.IPTextBox();
            this.dnsLabel = new System.Windows.Forms.Label();
            this.branaBox = new PT32USB.IPTextBox();
            this.branaLabel = new System.Windows.Forms.Label();
            this.maskaLabel = new System.Windows.Forms.Label();
            this.maskaBox = new PT32USB.IPTextBox();
            this.apRadio = new System.Windows.Forms.RadioButton();
            this.rucniRadio = new System.Windows.Forms.RadioButton();
            this.ssidLabel = new System.Windows.Forms.Label();
            this.ssidBox = new System.Windows.Forms.TextBox();
            this.wifiRezimLabel = new System.Windows.Forms.Label();
            this.ssidL = new System.Windows.Forms.Label();
            this.ssidB = new System.Windows.Forms.TextBox();
            this.securityCombo = new System.Windows.Forms.ComboBox();
            this.dhcp.SuspendLayout();
            this.SuspendLayout();
            // 
            // searchButton
            // 
            this.searchButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.searchButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.searchButton.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.searchButton.FlatAppearance.BorderSize = 2;
            resources.ApplyResources(this.searchButton, "searchButton");
            this.searchButton.Name = "searchButton";
            this.searchButton.UseVisualStyleBackColor = false;
            this.searchButton.Click += new System.EventHandler(this.searchButton_Click);
            // 
            // connectButton
            // 
            this.connectButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.connectButton.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.connectButton, "connectButton");
            this.connectButton.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.connectButton.FlatAppearance.BorderSize = 2;
            this.connectButton.Name = "connectButton";
            this.connectButton.UseVisualStyleBackColor = false;
            this.connectButton.EnabledChanged += new System.EventHandler(this.connectButton_EnabledChanged);
            this.connectButton.Click += new System.EventHandler(this.connectButton_Click);
            // 
            // wifiSeznamBox
            // 
            this.wifiSeznamBox.BackColor = System.Drawing.SystemColors.ControlLight;
            this.wifiSeznamBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.wifiSeznamBox, "wifiSeznamBox");
            this.wifiSeznamBox.FullRowSelect = true;
            this.wifiSeznamBox.GridLines = true;
            this.wifiSeznamBox.HideSelection = false;
            this.wifiSeznamBox.LargeImageList = this.imageListB;
            this.wifiSeznamBox.MultiSelect = false;
            this.wifiSeznamBox.Name = "wifiSeznamBox";
            this.wifiSeznamBox.ShowGroups = false;
            this.wifiSeznamBox.SmallImageList = this.signalList;
            this.wifiSeznamBox.UseCompatibleStateImageBehavior = false;
            this.wifiSeznamBox.View = System.Windows.Forms.View.List;
            this.wifiSeznamBox.SelectedIndexChanged += new System.EventHandler(this.wifiSeznamBox_SelectedIndexChanged);
            // 
            // imageListB
            // 
            this.imageListB.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListB.ImageStream")));
            this.imageListB.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListB.Images.SetKeyName(0, "signal1B.png");
            this.imageListB.Images.SetKeyName(1, "signal2B.png");
            this.imageListB.Images.SetKeyName(2, "signal3B.png");
            // 
            // signalList
            // 
            this.signalList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("signalList.ImageStream")));
            this.signalList.TransparentColor = System.Drawing.Color.Transparent;
            this.signalList.Images.SetKeyName(0, "signal1.png");
            this.signalList.Images.SetKeyName(1, "signal2.png");
            this.signalList.Images.SetKeyName(2, "signal3.png");
            // 
            // dhcpBox
            // 
            resources.ApplyResources(this.dhcpBox, "dhcpBox");
            this.dhcpBox.Checked = true;
            this.dhcpBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.dhcpBox.Name = "dhcpBox";
            this.dhcpBox.UseVisualStyleBackColor = true;
            this.dhcpBox.CheckedChanged += new System.EventHandler(this.dhcpBox_CheckedChanged);
            // 
            // portBox
            // 
            this.portBox.BackColor = System.Drawing.SystemColors.ControlLight;
            this.portBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.portBox, "portBox");
            this.portBox.Name = "portBox";
            this.portBox.TextChanged += new System.EventHandler(this.portBox_TextChanged);
            this.portBox.Leave += new System.EventHandler(this.portBox_Leave);
            // 
            // ipBox
            // 
            this.ipBox.BackColor = System.Drawing.SystemColors.ControlLight;
            this.ipBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.ipBox, "ipBox");
            this.ipBox.Name = "ipBox";
            this.ipBox.ToolTipText = "";
            this.ipBox.Leave += new System.EventHandler(this.ipBox_Leave);
            // 
            // ipLabel
            // 
            resources.ApplyResources(this.ipLabel, "ipLabel");
            this.ipLabel.ForeColor = System.Drawing.Color.Gray;
            this.ipLabel.Name = "ipLabel";
            // 
            // portLabel
            // 
            resources.ApplyResources(this.portLabel, "portLabel");
            this.portLabel.ForeColor = System.Drawing.Color.Gray;
            this.portLabel.Name = "portLabel";
            // 
            // passBox
            // 
            this.passBox.BackColor = System.Drawing.SystemColors.ControlLight;
            this.passBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.passBox, "passBox");
            this.passBox.Name = "passBox";
            // 
            // passLabel
            // 
            resources.ApplyResources(this.passLabel, "passLabel");
            this.passLabel.ForeColor = System.Drawing.Color.Gray;
            this.passLabel.Name = "passLabel";
            // 
            // dhcp
            // 
            this.dhcp.Controls.Add(this.dnsBox);
            this.dhcp.Controls.Add(this.dnsLabel);
            this.dhcp.Controls.Add(this.branaBox);
            this.dhcp.Controls.Add(this.branaLabel);
            this.dhcp.Controls.Add(this.maskaLabel);
            this.dhcp.Controls.Add(this.maskaBox);
            this.dhcp.Controls.Add(this.dhcpBox);
            this.dhcp.Controls.Add(this.ipBox);
            this.dhcp.Controls.Add(this.ipLabel);
            resources.ApplyResources(this.dhcp, "dhcp");
            this.dhcp.Name = "dhcp";
            this.dhcp.TabStop = false;
            // 
            // dnsBox
            // 
            this.dnsBox.BackColor = System.Drawing.SystemColors.ControlLight;
            this.dnsBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.dnsBox, "dnsBox");
            this.dnsBox.Name = "dnsBox";
            this.dnsBox.ToolTipText = "";
            this.dnsBox.Leave += new System.EventHandler(this.dnsBox_Leave);
            // 
            // dnsLabel
            // 
            resources.ApplyResources(this.dnsLabel, "dnsLabel");
            this.dnsLabel.ForeColor = System.Drawing.Color.Gray;
            this.dnsLabel.Name = "dnsLabel";
            // 
            // branaBox
            // 
            this.branaBox.BackColor = System.Drawing.SystemColors.ControlLight;
            this.branaBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.branaBox, "branaBox");
            this.branaBox.Name = "branaBox";
            this.branaBox.ToolTipText = "";
            this.branaBox.Leave += new System.EventHandler(this.branaBox_Leave);
            // 
            // branaLabel
            // 
            resources.ApplyResources(this.branaLabel, "branaLabel");
            this.branaLabel.ForeColor = System.Drawing.Color.Gray;
            this.branaLabel.Name = "branaLabel";
            // 
            // maskaLabel
            // 
            resources.ApplyResources(this.maskaLabel, "maskaLabel");
            this.maskaLabel.ForeColor = System.Drawing.Color.Gray;
            this.maskaLabel.Name = "maskaLabel";
            // 
            // maskaBox
            // 
            this.maskaBox.BackColor = System.Drawing.SystemColors.ControlLight;
            this.maskaBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.maskaBox, "maskaBox");
            this.maskaBox.Name = "maskaBox";
            this.maskaBox.ToolTipText = "";
            this.maskaBox.VisibleChanged += new System.EventHandler(this.maskaBox_VisibleChanged);
            this.maskaBox.Leave += new System.EventHandler(this.maskaBox_Leave);
            // 
            // apRadio
            // 
            resources.ApplyResources(this.apRadio, "apRadio");
            this.apRadio.Cursor = System.Windows.Forms.Cursors.Hand;
            this.apRadio.Name = "apRadio";
            this.apRadio.UseVisualStyleBackColor = true;
            this.apRadio.CheckedChanged += new System.EventHandler(this.apRadio_CheckedChanged);
            // 
            // rucniRadio
            // 
            resources.ApplyResources(this.rucniRadio, "rucniRadio");
            this.rucniRadio.Cursor = System.Windows.Forms.Cursors.Hand;
            this.rucniRadio.Name = "rucniRadio";
            this.rucniRadio.TabStop = true;
            this.rucniRadio.UseVisualStyleBackColor = true;
            this.rucniRadio.CheckedChanged += new System.EventHandler(this.rucniRadio_CheckedChanged);
            // 
            // ssidLabel
            // 
            resources.ApplyResources(this.ssidLabel, "ssidLabel");
            this.ssidLabel.ForeColor = System.Drawing.Color.Gray;
            this.ssidLabel.Name = "ssidLabel";
            // 
            // ssidBox
            // 
            this.ssidBox.BackColor = System.Drawing.SystemColors.ControlLight;
            this.ssidBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.ssidBox, "ssidBox");
            this.ssidBox.Name = "ssidBox";
            this.ssidBox.Leave += new System.EventHandler(this.ssidBox_Leave);
            // 
            // wifiRezimLabel
            // 
            resources.ApplyResources(this.wifiRezimLabel, "wifiRezimLabel");
            this.wifiRezimLabel.Name = "wifiRezimLabel";
            // 
            // ssidL
            // 
            resources.ApplyResources(this.ssidL, "ssidL");
            this.ssidL.ForeColor = System.Drawing.Color.Gray;
            this.ssidL.Name = "ssidL";
            // 
            // ssidB
            // 
            this.ssidB.BackColor = System.Drawing.SystemColors.ControlLight;
            this.ssidB.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.ssidB, "ssidB");
            this.ssidB.Name = "ssidB";
            // 
            // securityCombo
            // 
            this.securityCombo.BackColor = System.Drawing.SystemColors.ControlLight;
            this.securityCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.securityCombo, "securityCombo");
            this.securityCombo.FormattingEnabled = true;
            this.securityCombo.Items.AddRange(new object[] {
            resources.GetString("securityCombo.Items"),
            resources.GetString("securityCombo.Items1"),
            resources.GetString("securityCombo.Items2"),
            resources.GetString("securityCombo.Items3"),
            resources.GetString("securityCombo.Items4"),
            resources.GetString("securityCombo.Items5"),
            resources.GetString("securityCombo.Items6")});
            this.securityCombo.Name = "securityCombo";
            // 
            // WifiConfig
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.securityCombo);
            this.Controls.Add(this.ssidB);
            this.Controls.Add(this.ssidL);
            this.Controls.Add(this.wifiRezimLabel);
            this.Controls.Add(this.ssidLabel);
            this.Controls.Add(this.ssidBox);
            this.Controls.Add(this.rucniRadio);
            this.Controls.Add(this.apRadio);
            this.Controls.Add(this.dhcp);
            this.Controls.Add(this.passLabel);
            this.Controls.Add(this.passBox);
            this.Controls.Add(this.portLabel);
            this.Controls.Add(this.portBox);
            this.Controls.Add(this.wifiSeznamBox);
            this.Controls.Add(this.connectButton);
            this.Controls.Add(this.searchButton);
            this.Name = "WifiConfig";
            this.VisibleChanged += new System.EventHandler(this.WifiConfig_VisibleChanged);
            this.dhcp.ResumeLayout(false);
            this.dhcp.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button searchButton;
        private System.Windows.Forms.Button connectButton;
        private System.Windows.Forms.ListView wifiSeznamBox;
        private System.Windows.Forms.CheckBox dhcpBox;
        private System.Windows.Forms.MaskedTextBox portBox;
        private PT32USB.IPTextBox ipBox;
        private System.Windows.Forms.Label ipLabel;
        private System.Windows.Forms.Label portLabel;
        private System.Windows.Forms.TextBox passBox;
        private System.Windows.Forms.Label passLabel;
        private System.Windows.Forms.GroupBox dhcp;
        private System.Windows.Forms.Label maskaLabel;
        private PT32USB.IPTextBox maskaBox;
        private PT32USB.IPTextBox dnsBox;
        private System.Windows.Forms.Label dnsLabel;
        private PT32USB.IPTextBox branaBox;
        private System.Windows.Forms.Label branaLabel;
        private System.Windows.Forms.ImageList signalList;
        private System.Windows.Forms.RadioButton apRadio;
        private System.Windows.Forms.RadioButton rucniRadio;
        private System.Windows.Forms.Label ssidLabel;
        private System.Windows.Forms.TextBox ssidBox;
        private System.Windows.Forms.Label wifiRezimLabel;
        private System.Windows.Forms.ImageList imageListB;
        private System.Windows.Forms.Label ssidL;
        private System.Windows.Forms.TextBox ssidB;
        private System.Windows.Forms.ComboBox securityCombo;
    }
}
