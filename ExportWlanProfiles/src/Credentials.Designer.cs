namespace Export_Wlan_Profiles
{
    partial class Credentials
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Credentials));
            this.labelProfileName = new System.Windows.Forms.Label();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.PacFileLoctextBox = new System.Windows.Forms.TextBox();
            this.PacFileLoclabel = new System.Windows.Forms.Label();
            this.ProxyPasswordtextBox = new System.Windows.Forms.TextBox();
            this.ProxyPasswordlabel = new System.Windows.Forms.Label();
            this.ProxyUserNametextBox = new System.Windows.Forms.TextBox();
            this.ProxyUserNameLabel = new System.Windows.Forms.Label();
            this.AuthReqcheckBox = new System.Windows.Forms.CheckBox();
            this.BypassProxyFortextBox = new System.Windows.Forms.TextBox();
            this.BypassProxyForlabel = new System.Windows.Forms.Label();
            this.ProxyPorttextBox = new System.Windows.Forms.TextBox();
            this.ProxyPortlabel = new System.Windows.Forms.Label();
            this.ProxyHostNametextBox = new System.Windows.Forms.TextBox();
            this.ProxyHostNameLabel = new System.Windows.Forms.Label();
            this.ProxySettingslabel = new System.Windows.Forms.Label();
            this.ProxySettingscomboBox = new System.Windows.Forms.ComboBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.checkBoxShowPwd = new System.Windows.Forms.CheckBox();
            this.lbPassword = new System.Windows.Forms.Label();
            this.tbUserID = new System.Windows.Forms.TextBox();
            this.lbUserId = new System.Windows.Forms.Label();
            this.tbCertName = new System.Windows.Forms.TextBox();
            this.lbCertName = new System.Windows.Forms.Label();
            this.textBoxPassword = new System.Windows.Forms.TextBox();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelProfileName
            // 
            this.labelProfileName.AccessibleDescription = null;
            this.labelProfileName.AccessibleName = null;
            resources.ApplyResources(this.labelProfileName, "labelProfileName");
            this.labelProfileName.Font = null;
            this.labelProfileName.Name = "labelProfileName";
            // 
            // btnOK
            // 
            this.btnOK.AccessibleDescription = null;
            this.btnOK.AccessibleName = null;
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.BackgroundImage = null;
            this.btnOK.Font = null;
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.AccessibleDescription = null;
            this.btnCancel.AccessibleName = null;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.BackgroundImage = null;
            this.btnCancel.Font = null;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.AccessibleDescription = null;
            this.groupBox1.AccessibleName = null;
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.BackgroundImage = null;
            this.groupBox1.Controls.Add(this.PacFileLoctextBox);
            this.groupBox1.Controls.Add(this.PacFileLoclabel);
            this.groupBox1.Controls.Add(this.ProxyPasswordtextBox);
            this.groupBox1.Controls.Add(this.ProxyPasswordlabel);
            this.groupBox1.Controls.Add(this.ProxyUserNametextBox);
            this.groupBox1.Controls.Add(this.ProxyUserNameLabel);
            this.groupBox1.Controls.Add(this.AuthReqcheckBox);
            this.groupBox1.Controls.Add(this.BypassProxyFortextBox);
            this.groupBox1.Controls.Add(this.BypassProxyForlabel);
            this.groupBox1.Controls.Add(this.ProxyPorttextBox);
            this.groupBox1.Controls.Add(this.ProxyPortlabel);
            this.groupBox1.Controls.Add(this.ProxyHostNametextBox);
            this.groupBox1.Controls.Add(this.ProxyHostNameLabel);
            this.groupBox1.Controls.Add(this.ProxySettingslabel);
            this.groupBox1.Controls.Add(this.ProxySettingscomboBox);
            this.groupBox1.Font = null;
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            this.groupBox1.SizeChanged += new System.EventHandler(this.groupBox1_SizeChanged);
            // 
            // PacFileLoctextBox
            // 
            this.PacFileLoctextBox.AccessibleDescription = null;
            this.PacFileLoctextBox.AccessibleName = null;
            resources.ApplyResources(this.PacFileLoctextBox, "PacFileLoctextBox");
            this.PacFileLoctextBox.BackgroundImage = null;
            this.PacFileLoctextBox.Font = null;
            this.PacFileLoctextBox.Name = "PacFileLoctextBox";
            // 
            // PacFileLoclabel
            // 
            this.PacFileLoclabel.AccessibleDescription = null;
            this.PacFileLoclabel.AccessibleName = null;
            resources.ApplyResources(this.PacFileLoclabel, "PacFileLoclabel");
            this.PacFileLoclabel.Font = null;
            this.PacFileLoclabel.Name = "PacFileLoclabel";
            // 
            // ProxyPasswordtextBox
            // 
            this.ProxyPasswordtextBox.AccessibleDescription = null;
            this.ProxyPasswordtextBox.AccessibleName = null;
            resources.ApplyResources(this.ProxyPasswordtextBox, "ProxyPasswordtextBox");
            this.ProxyPasswordtextBox.BackgroundImage = null;
            this.ProxyPasswordtextBox.Font = null;
            this.ProxyPasswordtextBox.Name = "ProxyPasswordtextBox";
            this.ProxyPasswordtextBox.UseSystemPasswordChar = true;
            // 
            // ProxyPasswordlabel
            // 
            this.ProxyPasswordlabel.AccessibleDescription = null;
            this.ProxyPasswordlabel.AccessibleName = null;
            resources.ApplyResources(this.ProxyPasswordlabel, "ProxyPasswordlabel");
            this.ProxyPasswordlabel.Font = null;
            this.ProxyPasswordlabel.Name = "ProxyPasswordlabel";
            // 
            // ProxyUserNametextBox
            // 
            this.ProxyUserNametextBox.AccessibleDescription = null;
            this.ProxyUserNametextBox.AccessibleName = null;
            resources.ApplyResources(this.ProxyUserNametextBox, "ProxyUserNametextBox");
            this.ProxyUserNametextBox.BackgroundImage = null;
            this.ProxyUserNametextBox.Font = null;
            this.ProxyUserNametextBox.Name = "ProxyUserNametextBox";
            // 
            // ProxyUserNameLabel
            // 
            this.ProxyUserNameLabel.AccessibleDescription = null;
            this.ProxyUserNameLabel.AccessibleName = null;
            resources.ApplyResources(this.ProxyUserNameLabel, "ProxyUserNameLabel");
            this.ProxyUserNameLabel.Font = null;
            this.ProxyUserNameLabel.Name = "ProxyUserNameLabel";
            // 
            // AuthReqcheckBox
            // 
            this.AuthReqcheckBox.AccessibleDescription = null;
            this.AuthReqcheckBox.AccessibleName = null;
            resources.ApplyResources(this.AuthReqcheckBox, "AuthReqcheckBox");
            this.AuthReqcheckBox.BackgroundImage = null;
            this.AuthReqcheckBox.Font = null;
            this.AuthReqcheckBox.Name = "AuthReqcheckBox";
            this.AuthReqcheckBox.UseVisualStyleBackColor = true;
            this.AuthReqcheckBox.CheckedChanged += new System.EventHandler(this.AuthReqcheckBox_CheckedChanged);
            // 
            // BypassProxyFortextBox
            // 
            this.BypassProxyFortextBox.AccessibleDescription = null;
            this.BypassProxyFortextBox.AccessibleName = null;
            resources.ApplyResources(this.BypassProxyFortextBox, "BypassProxyFortextBox");
            this.BypassProxyFortextBox.BackgroundImage = null;
            this.BypassProxyFortextBox.Font = null;
            this.BypassProxyFortextBox.Name = "BypassProxyFortextBox";
            // 
            // BypassProxyForlabel
            // 
            this.BypassProxyForlabel.AccessibleDescription = null;
            this.BypassProxyForlabel.AccessibleName = null;
            resources.ApplyResources(this.BypassProxyForlabel, "BypassProxyForlabel");
            this.BypassProxyForlabel.Font = null;
            this.BypassProxyForlabel.Name = "BypassProxyForlabel";
            // 
            // ProxyPorttextBox
            // 
            this.ProxyPorttextBox.AccessibleDescription = null;
            this.ProxyPorttextBox.AccessibleName = null;
            resources.ApplyResources(this.ProxyPorttextBox, "ProxyPorttextBox");
            this.ProxyPorttextBox.BackgroundImage = null;
            this.ProxyPorttextBox.Font = null;
            this.ProxyPorttextBox.Name = "ProxyPorttextBox";
            // 
            // ProxyPortlabel
            // 
            this.ProxyPortlabel.AccessibleDescription = null;
            this.ProxyPortlabel.AccessibleName = null;
            resources.ApplyResources(this.ProxyPortlabel, "ProxyPortlabel");
            this.ProxyPortlabel.Font = null;
            this.ProxyPortlabel.Name = "ProxyPortlabel";
            // 
            // ProxyHostNametextBox
            // 
            this.ProxyHostNametextBox.AccessibleDescription = null;
            this.ProxyHostNametextBox.AccessibleName = null;
            resources.ApplyResources(this.ProxyHostNametextBox, "ProxyHostNametextBox");
            this.ProxyHostNametextBox.BackgroundImage = null;
            this.ProxyHostNametextBox.Font = null;
            this.ProxyHostNametextBox.Name = "ProxyHostNametextBox";
            // 
            // ProxyHostNameLabel
            // 
            this.ProxyHostNameLabel.AccessibleDescription = null;
            this.ProxyHostNameLabel.AccessibleName = null;
            resources.ApplyResources(this.ProxyHostNameLabel, "ProxyHostNameLabel");
            this.ProxyHostNameLabel.Font = null;
            this.ProxyHostNameLabel.Name = "ProxyHostNameLabel";
            // 
            // ProxySettingslabel
            // 
            this.ProxySettingslabel.AccessibleDescription = null;
            this.ProxySettingslabel.AccessibleName = null;
            resources.ApplyResources(this.ProxySettingslabel, "ProxySettingslabel");
            this.ProxySettingslabel.Font = null;
            this.ProxySettingslabel.Name = "ProxySettingslabel";
            // 
            // ProxySettingscomboBox
            // 
            this.ProxySettingscomboBox.AccessibleDescription = null;
            this.ProxySettingscomboBox.AccessibleName = null;
            resources.ApplyResources(this.ProxySettingscomboBox, "ProxySettingscomboBox");
            this.ProxySettingscomboBox.BackgroundImage = null;
            this.ProxySettingscomboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ProxySettingscomboBox.Font = null;
            this.ProxySettingscomboBox.FormattingEnabled = true;
            this.ProxySettingscomboBox.Items.AddRange(new object[] {
            resources.GetString("ProxySettingscomboBox.Items"),
            resources.GetString("ProxySettingscomboBox.Items1"),
            resources.GetString("ProxySettingscomboBox.Items2"),
            resources.GetString("ProxySettingscomboBox.Items3")});
            this.ProxySettingscomboBox.Name = "ProxySettingscomboBox";
            this.ProxySettingscomboBox.SelectedIndexChanged += new System.EventHandler(this.ProxySettingscomboBox_SelectedIndexChanged);
            // 
            // groupBox2
            // 
            this.groupBox2.AccessibleDescription = null;
            this.groupBox2.AccessibleName = null;
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.BackgroundImage = null;
            this.groupBox2.Controls.Add(this.checkBoxShowPwd);
            this.groupBox2.Controls.Add(this.lbPassword);
            this.groupBox2.Controls.Add(this.tbUserID);
            this.groupBox2.Controls.Add(this.lbUserId);
            this.groupBox2.Controls.Add(this.tbCertName);
            this.groupBox2.Controls.Add(this.lbCertName);
            this.groupBox2.Controls.Add(this.textBoxPassword);
            this.groupBox2.Font = null;
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // checkBoxShowPwd
            // 
            this.checkBoxShowPwd.AccessibleDescription = null;
            this.checkBoxShowPwd.AccessibleName = null;
            resources.ApplyResources(this.checkBoxShowPwd, "checkBoxShowPwd");
            this.checkBoxShowPwd.BackgroundImage = null;
            this.checkBoxShowPwd.Font = null;
            this.checkBoxShowPwd.Name = "checkBoxShowPwd";
            this.checkBoxShowPwd.UseVisualStyleBackColor = true;
            this.checkBoxShowPwd.CheckedChanged += new System.EventHandler(this.checkBoxShowPwd_CheckedChanged);
            // 
            // lbPassword
            // 
            this.lbPassword.AccessibleDescription = null;
            this.lbPassword.AccessibleName = null;
            resources.ApplyResources(this.lbPassword, "lbPassword");
            this.lbPassword.Font = null;
            this.lbPassword.Name = "lbPassword";
            // 
            // tbUserID
            // 
            this.tbUserID.AccessibleDescription = null;
            this.tbUserID.AccessibleName = null;
            resources.ApplyResources(this.tbUserID, "tbUserID");
            this.tbUserID.BackgroundImage = null;
            this.tbUserID.Font = null;
            this.tbUserID.Name = "tbUserID";
            // 
            // lbUserId
            // 
            this.lbUserId.AccessibleDescription = null;
            this.lbUserId.AccessibleName = null;
            resources.ApplyResources(this.lbUserId, "lbUserId");
            this.lbUserId.Font = null;
            this.lbUserId.Name = "lbUserId";
            // 
            // tbCertName
            // 
            this.tbCertName.AccessibleDescription = null;
            this.tbCertName.AccessibleName = null;
            resources.ApplyResources(this.tbCertName, "tbCertName");
            this.tbCertName.BackgroundImage = null;
            this.tbCertName.Font = null;
            this.tbCertName.Name = "tbCertName";
            // 
            // lbCertName
            // 
            this.lbCertName.AccessibleDescription = null;
            this.lbCertName.AccessibleName = null;
            resources.ApplyResources(this.lbCertName, "lbCertName");
            this.lbCertName.Font = null;
            this.lbCertName.Name = "lbCertName";
            // 
            // textBoxPassword
            // 
            this.textBoxPassword.AccessibleDescription = null;
            this.textBoxPassword.AccessibleName = null;
            resources.ApplyResources(this.textBoxPassword, "textBoxPassword");
            this.textBoxPassword.BackgroundImage = null;
            this.textBoxPassword.Font = null;
            this.textBoxPassword.Name = "textBoxPassword";
            this.textBoxPassword.UseSystemPasswordChar = true;
            // 
            // Credentials
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.labelProfileName);
            this.Font = null;
            this.Icon = null;
            this.Name = "Credentials";
            this.Activated += new System.EventHandler(this.Credentials_Activated);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label labelProfileName;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TextBox PacFileLoctextBox;
        private System.Windows.Forms.Label PacFileLoclabel;
        private System.Windows.Forms.TextBox ProxyPasswordtextBox;
        private System.Windows.Forms.Label ProxyPasswordlabel;
        private System.Windows.Forms.TextBox ProxyUserNametextBox;
        private System.Windows.Forms.Label ProxyUserNameLabel;
        private System.Windows.Forms.CheckBox AuthReqcheckBox;
        private System.Windows.Forms.TextBox BypassProxyFortextBox;
        private System.Windows.Forms.Label BypassProxyForlabel;
        private System.Windows.Forms.TextBox ProxyPorttextBox;
        private System.Windows.Forms.Label ProxyPortlabel;
        private System.Windows.Forms.TextBox ProxyHostNametextBox;
        private System.Windows.Forms.Label ProxyHostNameLabel;
        private System.Windows.Forms.Label ProxySettingslabel;
        private System.Windows.Forms.ComboBox ProxySettingscomboBox;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.CheckBox checkBoxShowPwd;
        private System.Windows.Forms.Label lbPassword;
        private System.Windows.Forms.TextBox tbUserID;
        private System.Windows.Forms.Label lbUserId;
        private System.Windows.Forms.TextBox tbCertName;
        private System.Windows.Forms.Label lbCertName;
        private System.Windows.Forms.TextBox textBoxPassword;
    }
}
