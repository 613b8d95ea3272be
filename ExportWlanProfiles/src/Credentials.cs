/*
 * Shows a dialog that gathers a certificate name, user ID, password and proxy settings for one
 * profile, and hands them back to the caller through its public fields. The constructor fills in
 * the profile name and turns off the certificate and user ID fields when the profile is not
 * 802.1X. The proxy combo box decides which proxy controls are visible, and the authentication
 * check box further decides the credential boxes. OK copies every field out, and Cancel leaves the
 * initial values in place.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace Export_Wlan_Profiles
{
    public partial class Credentials : Form
    {
        /// <summary>
        /// When the caller sets this to true before the form is shown, each activation disables the
        /// password controls.
        /// </summary>
        public bool m_bIsOpen;
        public string szCertName = "";
        public string szUserID = "";
        public string szPassword = "";
        public ProxySettings proxySettings = new ProxySettings();

        public Credentials(string szProfileName, bool bIs8021X)
        {
            InitializeComponent();
            // Moving from no selection to index 0 raises SelectedIndexChanged, which hides every
            // proxy control before the form is first shown.
            ProxySettingscomboBox.SelectedIndex = 0;


            // The label's own text is used as the format string, so its placeholder receives the
            // profile name.
            labelProfileName.Text = String.Format(labelProfileName.Text, szProfileName);
            if (!bIs8021X)
            {
                lbCertName.Enabled = false;
                tbCertName.Enabled = false;
                lbUserId.Enabled = false;
                tbUserID.Enabled = false;
            }
        }



        private void btnOK_Click(object sender, EventArgs e)
        {
            szCertName = tbCertName.Text;
            szUserID = tbUserID.Text;
            szPassword = textBoxPassword.Text;

            // The combo index is cast straight to the enum, so the item order must follow
            // ProxyType's numeric values; index 2, for example, becomes the value 2.
            proxySettings.proxyType = (ProxySettings.ProxyType) ProxySettingscomboBox.SelectedIndex;
            // Text from hidden controls is copied too, so the caller must rely on proxyType to
            // decide which of these fields apply.
            proxySettings.ProxyHostName = ProxyHostNametextBox.Text;
            proxySettings.ProxyPort = ProxyPorttextBox.Text;
            proxySettings.AuthRequired = AuthReqcheckBox.Checked;
            proxySettings.ProxyUsername = ProxyUserNametextBox.Text;
            proxySettings.ProxyPassword = ProxyPasswordtextBox.Text;
            proxySettings.PacFilePath = PacFileLoctextBox.Text;
            proxySettings.BypassProxy = BypassProxyFortextBox.Text;

            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // No DialogResult is set here; closing a modal form reports Cancel, and all public
            // fields keep their initial values.
            Close();
        }

        private void checkBoxShowPwd_CheckedChanged(object sender, EventArgs e)
        {
            // Unchecked masks the password with the system character; checked shows it as plain
            // text.
            if (checkBoxShowPwd.Checked)
            {
                textBoxPassword.UseSystemPasswordChar = false;
            }
            else
            {
                textBoxPassword.UseSystemPasswordChar = true;
            }
        }


        private void ProxySettingscomboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            switch (ProxySettingscomboBox.SelectedIndex)
            {
                // default mode ask from system
                case 0:
                    {
                        // hide all the labels and text boxes
                        ProxyHostNametextBox.Hide();
                        ProxyHostNameLabel.Hide();
                        ProxyPortlabel.Hide();
                        ProxyPorttextBox.Hide();
                        BypassProxyForlabel.Hide();
                        BypassProxyFortextBox.Hide();
                        AuthReqcheckBox.Hide();
                        ProxyUserNameLabel.Hide();
                        ProxyUserNametextBox.Hide();
                        ProxyPasswordlabel.Hide();
                        ProxyPasswordtextBox.Hide();
                        PacFileLoclabel.Hide();
                        PacFileLoctextBox.Hide();
                        break;
                    }
                    // custom proxy mode 
                case 1:
                    {
                        // show the host, port and bypass labels and text boxes
                        ProxyHostNametextBox.Show();
                        ProxyHostNameLabel.Show();
                        ProxyPortlabel.Show();
                        ProxyPorttextBox.Show();
                        BypassProxyForlabel.Show();
                        BypassProxyFortextBox.Show();
                        AuthReqcheckBox.Hide();
                        ProxyUserNameLabel.Hide();
                        ProxyUserNametextBox.Hide();
                        ProxyPasswordlabel.Hide();
                        ProxyPasswordtextBox.Hide();
                        PacFileLoclabel.Hide();
                        PacFileLoctextBox.Hide();
                        break;
                    }
                // pac file to automatically detect the proxy configuration
                case 2:
                    {
                        // show only the pac file label and text box
                        ProxyHostNametextBox.Hide();
                        ProxyHostNameLabel.Hide();
                        ProxyPortlabel.Hide();
                        ProxyPorttextBox.Hide();
                        BypassProxyForlabel.Hide();
                        BypassProxyFortextBox.Hide();
                        AuthReqcheckBox.Hide();
                        ProxyUserNameLabel.Hide();
                        ProxyUserNametextBox.Hide();
                        ProxyPasswordlabel.Hide();
                        ProxyPasswordtextBox.Hide();
                        PacFileLoclabel.Show();
                        PacFileLoctextBox.Show();
                        break;
                    }
                // authenticated mode
                case 3:
                    {
                        // In this mode the host and port are shown with the authentication check
                        // box, and the bypass list is hidden.
                        ProxyHostNametextBox.Show();
                        ProxyHostNameLabel.Show();
                        ProxyPortlabel.Show();
                        ProxyPorttextBox.Show();
                        BypassProxyForlabel.Hide();
                        BypassProxyFortextBox.Hide();
                        AuthReqcheckBox.Show();
                        // Restores the credential boxes from the check box's current state, so
                        // returning to this mode shows them again if it was left checked.
                        EnableDisableAuthControls();
                        PacFileLoclabel.Hide();
                        PacFileLoctextBox.Hide();
                        break;
                    }
            }            
        }

        private void AuthReqcheckBox_CheckedChanged(object sender, EventArgs e)
        {
            EnableDisableAuthControls();
        }

        private void EnableDisableAuthControls()
        {
            // Only the visibility of the four credential controls changes; their text is kept
            // while they are hidden.
            if (AuthReqcheckBox.Checked)
            {
                // if the user supplys credentials
                ProxyUserNameLabel.Show();
                ProxyUserNametextBox.Show();
                ProxyPasswordlabel.Show();
                ProxyPasswordtextBox.Show();
            }
            else
            {
                // if the user do not supply credentials
                ProxyUserNameLabel.Hide();
                ProxyUserNametextBox.Hide();
                ProxyPasswordlabel.Hide();
                ProxyPasswordtextBox.Hide();
            }
        }

        private void groupBox1_SizeChanged(object sender, EventArgs e)
        {
            // Keeps the buttons 20 pixels below the group box; a group at Y 100 with height 200
            // puts them at Y 320, and their X stays the same.
            btnOK.Location = new Point(btnOK.Location.X, groupBox1.Location.Y + groupBox1.Size.Height + 20);
            btnCancel.Location = new Point(btnCancel.Location.X, groupBox1.Location.Y + groupBox1.Size.Height + 20);
        }

        private void Credentials_Activated(object sender, EventArgs e)
        {
            if (m_bIsOpen)
            {
                lbPassword.Enabled = false;
                textBoxPassword.Enabled = false;
                checkBoxShowPwd.Enabled = false;
            }
        }
    }
}
