/*
 * Mirrors the presenter's state in a compose window and forwards user input back to it.
 * Synchronize and SynchronizeMessage run on the UI thread through Invoke and copy address,
 * counter, length limit, status-report flag, send permission and body from the presenter; the
 * TextChanged handlers send edits the other way. Each direction compares against the presenter's
 * value first, so text written by the view's own update does not come back as a new edit. Closing
 * by button, title bar or Stop ends in the presenter's ClickButtonClose.
 */
using System;
using System.Windows.Forms;

using Semc.MobileComputing.Pcsw.Card.Resources;

namespace F3507gAPI_SMS
{
    /// <summary>
    /// Compose window: recipients, text, the part and character counter and the status report
    /// box. Shown modelessly; the presenter uses it right after Start.
    /// </summary>
    public class WriteMessageView : BlankForm
    {
        private WriteMessagePresenter myPresenter;

        public WriteMessageView(WriteMessagePresenter presenter)
        {
            myPresenter = presenter;
            InitializeComponent();
            this.Text = ViewResources.MessagesViews.MessagesView_MenuItem_New;
        }

        public void Start()
        {
            Show();
            BringToFront();
        }

        public void Stop()
        {
            Close();
        }

        public void Synchronize()
        {
            textBoxBody.Invoke(new SetFunction(DataUpdate));
        }

        private void DataUpdate()
        {
            // A null address is shown as empty; assigning only when it differs avoids raising
            // TextChanged and resetting the caret on every refresh.
            string address = myPresenter.Address ?? string.Empty;
            if (textBoxAddress.Text != address)
            {
                textBoxAddress.Text = address;
            }
            // The counter text comes from the presenter's CalculateChar applied to the presenter's
            // body, not to the box's current text.
            labelCount.Text = myPresenter.CalculateChar(myPresenter.Body ?? string.Empty);
            textBoxBody.MaxLength = myPresenter.MaxLength;
            // Setting Checked to a new value raises CheckedChanged, which writes the same value
            // back to the presenter.
            checkBoxStatusReport.Checked = myPresenter.CheckChangedStatusReport;
            buttonSend.Enabled = myPresenter.SendAllowed;
        }

        public void SynchronizeMessage()
        {
            textBoxBody.Invoke(new SetFunction(MessageUpdate));
        }

        private void MessageUpdate()
        {
            string body = myPresenter.Body ?? string.Empty;
            if (textBoxBody.Text != body)
            {
                textBoxBody.Text = body;
            }
        }

        public void SetBodyFocus()
        {
            textBoxBody.Focus();
            // Puts the caret after the last character so typing continues at the end.
            textBoxBody.SelectionStart = textBoxBody.TextLength;
        }

        #region Event Handlers
        private void textBoxAddress_TextChanged(object sender, EventArgs e)
        {
            if (textBoxAddress.Text != (myPresenter.Address ?? string.Empty))
            {
                myPresenter.SetTextAddress(textBoxAddress.Text);
            }
        }

        private void textBoxBody_TextChanged(object sender, EventArgs e)
        {
            if (textBoxBody.Text != (myPresenter.Body ?? string.Empty))
            {
                myPresenter.SetTextBody(textBoxBody.Text);
            }
        }

        private void checkBoxStatusReport_CheckedChanged(object sender, EventArgs e)
        {
            myPresenter.CheckChangedStatusReport = checkBoxStatusReport.Checked;
        }

        private void buttonAddress_Click(object sender, EventArgs e)
        {
            myPresenter.ClickButtonAddress();
        }

        private void buttonSend_Click(object sender, EventArgs e)
        {
            myPresenter.ClickButtonSend();
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            // Close raises FormClosing, whose handler below notifies the presenter, so this button
            // and the title-bar close both reach ClickButtonClose.
            Close();
        }

        private void WriteMessageView_FormClosing(object sender, FormClosingEventArgs e)
        {
            myPresenter.ClickButtonClose();
        }
        #endregion

        private void InitializeComponent()
        {
            this.labelAddress = new Label();
            this.textBoxAddress = new TextBox();
            this.buttonAddress = new Button();
            this.textBoxBody = new TextBox();
            this.labelCount = new Label();
            this.checkBoxStatusReport = new CheckBox();
            this.buttonSend = new Button();
            this.buttonClose = new Button();
            this.PanelBody.SuspendLayout();
            this.SuspendLayout();
            // 
            // PanelBody
            // 
            this.PanelBody.Controls.Add(this.labelAddress);
            this.PanelBody.Controls.Add(this.textBoxAddress);
            this.PanelBody.Controls.Add(this.buttonAddress);
            this.PanelBody.Controls.Add(this.textBoxBody);
            this.PanelBody.Controls.Add(this.labelCount);
            this.PanelBody.Controls.Add(this.checkBoxStatusReport);
            this.PanelBody.Controls.Add(this.buttonSend);
            this.PanelBody.Controls.Add(this.buttonClose);
            // 
            // labelAddress
            // 
            this.labelAddress.AutoSize = true;
            this.labelAddress.Location = new System.Drawing.Point(8, 12);
            this.labelAddress.Name = "labelAddress";
            this.labelAddress.Text = MiscStrings.To + ":";
            // 
            // textBoxAddress
            // 
            this.textBoxAddress.Location = new System.Drawing.Point(60, 9);
            this.textBoxAddress.Name = "textBoxAddress";
            this.textBoxAddress.Size = new System.Drawing.Size(300, 20);
            this.textBoxAddress.TabIndex = 0;
            this.textBoxAddress.TextChanged += new EventHandler(this.textBoxAddress_TextChanged);
            // 
            // buttonAddress
            // 
            this.buttonAddress.Location = new System.Drawing.Point(366, 8);
            this.buttonAddress.Name = "buttonAddress";
            this.buttonAddress.Size = new System.Drawing.Size(80, 22);
            this.buttonAddress.TabIndex = 1;
            this.buttonAddress.Text = MiscStrings.To + "...";
            this.buttonAddress.Click += new EventHandler(this.buttonAddress_Click);
            // 
            // textBoxBody
            // 
            this.textBoxBody.Location = new System.Drawing.Point(8, 38);
            this.textBoxBody.Multiline = true;
            this.textBoxBody.Name = "textBoxBody";
            this.textBoxBody.ScrollBars = ScrollBars.Vertical;
            this.textBoxBody.Size = new System.Drawing.Size(438, 150);
            this.textBoxBody.TabIndex = 2;
            this.textBoxBody.TextChanged += new EventHandler(this.textBoxBody_TextChanged);
            // 
            // labelCount
            // 
            this.labelCount.AutoSize = true;
            this.labelCount.Location = new System.Drawing.Point(8, 196);
            this.labelCount.Name = "labelCount";
            // 
            // checkBoxStatusReport
            // 
            this.checkBoxStatusReport.AutoSize = true;
            this.checkBoxStatusReport.Location = new System.Drawing.Point(8, 220);
            this.checkBoxStatusReport.Name = "checkBoxStatusReport";
            this.checkBoxStatusReport.TabIndex = 3;
            this.checkBoxStatusReport.Text = "Request status report";
            this.checkBoxStatusReport.CheckedChanged += new EventHandler(this.checkBoxStatusReport_CheckedChanged);
            // 
            // buttonSend
            // 
            this.buttonSend.Location = new System.Drawing.Point(280, 218);
            this.buttonSend.Name = "buttonSend";
            this.buttonSend.Size = new System.Drawing.Size(80, 22);
            this.buttonSend.TabIndex = 4;
            this.buttonSend.Text = "Send";
            this.buttonSend.Click += new EventHandler(this.buttonSend_Click);
            // 
            // buttonClose
            // 
            this.buttonClose.Location = new System.Drawing.Point(366, 218);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(80, 22);
            this.buttonClose.TabIndex = 5;
            this.buttonClose.Text = "Close";
            this.buttonClose.Click += new EventHandler(this.buttonClose_Click);
            // 
            // WriteMessageView
            // 
            this.ClientSize = new System.Drawing.Size(456, 278);
            this.Name = "WriteMessageView";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.FormClosing += new FormClosingEventHandler(this.WriteMessageView_FormClosing);
            this.PanelBody.ResumeLayout(false);
            this.PanelBody.PerformLayout();
            this.ResumeLayout(false);
        }

        private Label labelAddress;
        private TextBox textBoxAddress;
        private Button buttonAddress;
        private TextBox textBoxBody;
        private Label labelCount;
        private CheckBox checkBoxStatusReport;
        private Button buttonSend;
        private Button buttonClose;
    }
}
