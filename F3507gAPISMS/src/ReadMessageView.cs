/*
 * Modeless form for one opened message. The constructor captions the window and buttons from
 * resources, Start shows and raises the form, and each button click and the closing event is
 * forwarded to the ReadMessagePresenter. Synchronize pulls address, time, body and the Save and
 * ReSend enabled states from the presenter through Invoke on the body text box, so the form's
 * handle must exist before the presenter calls it, which Start ensures by showing the form.
 */
using System;
using System.Windows.Forms;

using Semc.MobileComputing.Pcsw.Card.Resources;

namespace F3507gAPI_SMS
{
    /// <summary>
    /// One opened message: sender or recipient, time and text, with New, Reply, Forward, Save,
    /// Delete and ReSend. Shown modelessly; the presenter uses it right after Start.
    /// </summary>
    public class ReadMessageView : BlankForm
    {
        private ReadMessagePresenter myPresenter;

        public ReadMessageView(ReadMessagePresenter presenter)
        {
            myPresenter = presenter;
            InitializeComponent();
            this.Text = ViewResources.MessagesViews.MessagesView_MenuItem_Open;
            buttonNew.Text = ViewResources.MessagesViews.MessagesView_MenuItem_New;
            buttonReply.Text = ViewResources.MessagesViews.MessagesView_MenuItem_Reply;
            buttonForward.Text = ViewResources.MessagesViews.MessagesView_MenuItem_Forward;
            // The Save button carries the Move caption.
            buttonSave.Text = ViewResources.MessagesViews.MessagesView_MenuItem_Move;
            buttonDelete.Text = ViewResources.MessagesViews.MessagesView_MenuItem_Delete;
            buttonReSend.Text = ViewResources.MessagesViews.MessagesView_MenuItem_ReSend;
        }

        public void Start()
        {
            Show();
            BringToFront();
        }

        public void Stop()
        {
            // Close raises FormClosing, so stopping from the presenter also reaches
            // ClickButtonClose.
            Close();
        }

        public void Synchronize()
        {
            // Marshals DataUpdate onto the text box's UI thread, so the presenter may call this
            // from another thread; Invoke waits until DataUpdate has finished.
            textBoxBody.Invoke(new SetFunction(DataUpdate));
        }

        private void DataUpdate()
        {
            labelAddress.Text = myPresenter.Address;
            labelTime.Text = myPresenter.Time;
            textBoxBody.Text = myPresenter.Body;
            buttonSave.Enabled = myPresenter.SaveAllowed;
            // ReSend is enabled only when the presenter reports a failed send.
            buttonReSend.Enabled = myPresenter.SendFailed;
        }

        public void SetFromToLabelText(string text)
        {
            labelFromTo.Text = text;
        }

        public DialogResult PopupConfirmDeleteMessage()
        {
            return MessageBox.Show(
                Messages.Messages_Message_DeleteSelectedMessages,
                MiscStrings.MessageBoxCaption_ConfirmAction,
                MessageBoxButtons.YesNo,
                MessageBoxIcon.Question);
        }

        #region Event Handlers
        private void buttonNew_Click(object sender, EventArgs e)
        {
            myPresenter.ClickButtonNew();
        }

        private void buttonReply_Click(object sender, EventArgs e)
        {
            myPresenter.ClickButtonReply();
        }

        private void buttonForward_Click(object sender, EventArgs e)
        {
            myPresenter.ClickButtonForward();
        }

        private void buttonSave_Click(object sender, EventArgs e)
        {
            myPresenter.ClickButtonSave();
        }

        private void buttonDelete_Click(object sender, EventArgs e)
        {
            myPresenter.ClickButtonDelete();
        }

        private void buttonReSend_Click(object sender, EventArgs e)
        {
            myPresenter.ClickButtonReSend();
        }

        /// <summary>
        /// Runs on every close, whether started by the user or through Stop.
        /// </summary>
        private void ReadMessageView_FormClosing(object sender, FormClosingEventArgs e)
        {
            myPresenter.ClickButtonClose();
        }
        #endregion

        /// <summary>
        /// Adds the controls to PanelBody, inherited from BlankForm, and wires each button and
        /// FormClosing to the handlers above.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelFromTo = new Label();
            this.labelAddress = new Label();
            this.labelTime = new Label();
            this.textBoxBody = new TextBox();
            this.buttonNew = new Button();
            this.buttonReply = new Button();
            this.buttonForward = new Button();
            this.buttonSave = new Button();
            this.buttonDelete = new Button();
            this.buttonReSend = new Button();
            this.PanelBody.SuspendLayout();
            this.SuspendLayout();
            // 
            // PanelBody
            // 
            this.PanelBody.Controls.Add(this.labelFromTo);
            this.PanelBody.Controls.Add(this.labelAddress);
            this.PanelBody.Controls.Add(this.labelTime);
            this.PanelBody.Controls.Add(this.textBoxBody);
            this.PanelBody.Controls.Add(this.buttonNew);
            this.PanelBody.Controls.Add(this.buttonReply);
            this.PanelBody.Controls.Add(this.buttonForward);
            this.PanelBody.Controls.Add(this.buttonSave);
            this.PanelBody.Controls.Add(this.buttonDelete);
            this.PanelBody.Controls.Add(this.buttonReSend);
            // 
            // labelFromTo
            // 
            this.labelFromTo.Location = new System.Drawing.Point(8, 10);
            this.labelFromTo.Name = "labelFromTo";
            this.labelFromTo.Size = new System.Drawing.Size(50, 16);
            // 
            // labelAddress
            // 
            this.labelAddress.Location = new System.Drawing.Point(60, 10);
            this.labelAddress.Name = "labelAddress";
            this.labelAddress.Size = new System.Drawing.Size(220, 16);
            // 
            // labelTime
            // 
            this.labelTime.Location = new System.Drawing.Point(286, 10);
            this.labelTime.Name = "labelTime";
            this.labelTime.Size = new System.Drawing.Size(160, 16);
            // 
            // textBoxBody
            // 
            this.textBoxBody.Location = new System.Drawing.Point(8, 32);
            this.textBoxBody.Multiline = true;
            this.textBoxBody.Name = "textBoxBody";
            this.textBoxBody.ReadOnly = true;
            this.textBoxBody.ScrollBars = ScrollBars.Vertical;
            this.textBoxBody.Size = new System.Drawing.Size(438, 150);
            this.textBoxBody.TabIndex = 0;
            // 
            // buttons
            // 
            this.buttonNew.Location = new System.Drawing.Point(8, 190);
            this.buttonNew.Name = "buttonNew";
            this.buttonNew.Size = new System.Drawing.Size(68, 22);
            this.buttonNew.Click += new EventHandler(this.buttonNew_Click);
            this.buttonReply.Location = new System.Drawing.Point(82, 190);
            this.buttonReply.Name = "buttonReply";
            this.buttonReply.Size = new System.Drawing.Size(68, 22);
            this.buttonReply.Click += new EventHandler(this.buttonReply_Click);
            this.buttonForward.Location = new System.Drawing.Point(156, 190);
            this.buttonForward.Name = "buttonForward";
            this.buttonForward.Size = new System.Drawing.Size(68, 22);
            this.buttonForward.Click += new EventHandler(this.buttonForward_Click);
            this.buttonSave.Location = new System.Drawing.Point(230, 190);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new System.Drawing.Size(68, 22);
            this.buttonSave.Click += new EventHandler(this.buttonSave_Click);
            this.buttonDelete.Location = new System.Drawing.Point(304, 190);
            this.buttonDelete.Name = "buttonDelete";
            this.buttonDelete.Size = new System.Drawing.Size(68, 22);
            this.buttonDelete.Click += new EventHandler(this.buttonDelete_Click);
            this.buttonReSend.Location = new System.Drawing.Point(378, 190);
            this.buttonReSend.Name = "buttonReSend";
            this.buttonReSend.Size = new System.Drawing.Size(68, 22);
            this.buttonReSend.Click += new EventHandler(this.buttonReSend_Click);
            // 
            // ReadMessageView
            // 
            this.ClientSize = new System.Drawing.Size(456, 250);
            this.Name = "ReadMessageView";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.FormClosing += new FormClosingEventHandler(this.ReadMessageView_FormClosing);
            this.PanelBody.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private Label labelFromTo;
        private Label labelAddress;
        private Label labelTime;
        private TextBox textBoxBody;
        private Button buttonNew;
        private Button buttonReply;
        private Button buttonForward;
        private Button buttonSave;
        private Button buttonDelete;
        private Button buttonReSend;
    }
}
