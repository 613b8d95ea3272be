/*
 * Shows one message in a read window and carries out the actions offered there. The constructor
 * copies the formatted time, the save permission and the failure state from the message and the
 * folder it was opened from. Start creates the view once and synchronizes it, after which the view
 * reads the properties. Save moves a SIM inbox message to Received and switches the folder that
 * delete then uses. Delete and resend go through the card's message center and stop the view; new,
 * reply and forward open a write window through a WriteMessagePresenter. SetFromToLabelText needs
 * the view, so it works only after Start.
 */
using System;

using Semc.MobileComputing.Pcsw.Card;
using System.Windows.Forms;

namespace F3507gAPI_SMS
{
    // //////////////////////////////////////////////////////////////////
    // //////////////////////////////////////////////////////////////////
    // //////////////////////////////////////////////////////////////////

    public class ReadMessagePresenter
    {
        private SMSCore mySMSCore;
        private ReadMessageView myView;
        /// <summary>
        /// Formatted once in the constructor, with the 'T' of the sortable pattern replaced by a
        /// space, the same way the list shows it.
        /// </summary>
        private string myTimeString;
        private TextMessage myTextMessage;

        /// <summary>
        /// The folder that currently holds the message. It starts as the folder it was opened from
        /// and becomes Received after a save.
        /// </summary>
        private MessageFolder myFolder;
        /// <summary>
        /// True only for a message opened from the SIM inbox. ClickButtonSave clears it so the view
        /// stops offering a second save.
        /// </summary>
        private bool mySaveAllowed;
        /// <summary>
        /// A snapshot taken at construction; a later resend does not change it.
        /// </summary>
        private bool mySendFailed;

        private WriteMessagePresenter myWritePresenter;

        // //////////////////////////////////////////////////////////////////

        public bool SaveAllowed
        {
            get { return mySaveAllowed; }
        }

        public bool SendFailed
        {
            get { return mySendFailed; }
        }

        public string Time
        {
            get { return myTimeString; }
        }

        public string Body
        {
            // Body and Address read the message object directly, so they reflect its current
            // values.
            get { return myTextMessage.Text; }
        }

        public string Address
        {
            get { return myTextMessage.Address; }
        }

        // //////////////////////////////////////////////////////////////////

        internal ReadMessagePresenter(SMSCore smsCore, TextMessage msg, MessageFolder folder)
        {
            Log.Presenter("ReadMessagePresenter constructor");
            mySMSCore = smsCore;
            myTextMessage = msg;
            myFolder = folder;
            mySaveAllowed = (myFolder == MessageFolder.SimInbox);
            mySendFailed = msg.SendFailed;
            string ts = string.Format("{0:s}", msg.DateTime);
            myTimeString = ts.Replace('T', ' ');
        }

        public void Start()
        {
            // An existing view is reused. ClickButtonClose clears it, so the next Start builds a
            // new one.
            if (myView == null)
            {
                myView = new ReadMessageView(this);
            }
            myView.Start();
            myView.Synchronize();
        }

        public void ClickButtonClose()
        {
            Log.Presenter("Message ClickButtonClose");
            myView = null;
        }

        public WriteMessageView ClickButtonNew()
        {
            Log.Presenter("ReadMessage ClickButtonNew()");
            WriteMessagePresenter p = new WriteMessagePresenter(mySMSCore, string.Empty, string.Empty);
            p.Start();
            myWritePresenter = p;
            return p.View;
        }

        public WriteMessageView ClickButtonReply()
        {
            Log.Presenter("ReadMessage ClickButtonReply()");
            WriteMessagePresenter p = new WriteMessagePresenter(mySMSCore, myTextMessage.Address, string.Empty);
            p.Start();
            myWritePresenter = p;
            return p.View;
        }

        public WriteMessageView ClickButtonForward()
        {
            Log.Presenter("ReadMessage ClickButtonForward()");
            WriteMessagePresenter p = new WriteMessagePresenter(mySMSCore, string.Empty, myTextMessage.Text);
            p.Start();
            myWritePresenter = p;
            return p.View;
        }

        public void ClickButtonSave()
        {
            Log.Presenter("ReadMessage ClickButtonSave()");
            // The message is deleted from the SIM inbox first and then added to Received. From
            // then on the presenter treats Received as the message's folder.
            mySaveAllowed = false;
            mySMSCore.MessageCenter.DeleteMessage(MessageFolder.SimInbox, myTextMessage);
            mySMSCore.MessageCenter.AddMessage(MessageFolder.Received, myTextMessage);
            myFolder = MessageFolder.Received;
            myView.Synchronize();
        }

        public void ClickButtonDelete()
        {
            Log.Presenter("ReadMessage ClickButtonDelete()");
            // Declining the confirmation leaves the window open and the message untouched.
            DialogResult result = myView.PopupConfirmDeleteMessage();
            if (result != DialogResult.Yes)
            {
                return;
            }
            // Deletes from the folder the message is in: the one it was opened from, or Received
            // after save.
            mySMSCore.MessageCenter.DeleteMessage(myFolder, myTextMessage);
            myView.Stop();
        }

        public void ClickButtonReSend()
        {
            // Resends this message, as the main window does, if it is a failed outbox message.
            int count = mySMSCore.MessageCenter.ListCount(MessageFolder.Outbox);
            // The window is stopped whether or not a matching failed message was found and resent.
            for (int i = 0; i < count; i++)
            {
                if (mySMSCore.MessageCenter.GetMessage(MessageFolder.Outbox, i) == myTextMessage && myTextMessage.SendFailed)
                {
                    mySMSCore.MessageCenter.Resend(i);
                    break;
                }
            }
            myView.Stop();
        }

        // //////////////////////////////////////////////////////////////////

        internal WriteMessagePresenter WritePresenter
        {
            get { return myWritePresenter; }
            set { myWritePresenter = value; }
        }

        // //////////////////////////////////////////////////////////////////

        public object ClickMenuHelp(object sender, string HelpPage)
        {
            return null;
        }

        // //////////////////////////////////////////////////////////////////

        public void SetFromToLabelText(string newText)
        {
            // Forwards directly to the view, so it must be called after Start; MessagesPresenter
            // calls it right after Start.
            myView.SetFromToLabelText(newText);
        }

        // //////////////////////////////////////////////////////////////////

        public void CenterOnMessagesView()
        {
        }

        // //////////////////////////////////////////////////////////////////
        // //////////////////////////////////////////////////////////////////
        // //////////////////////////////////////////////////////////////////

        internal ReadMessageView View
        {
            get { return myView; }
        }
    }

    // //////////////////////////////////////////////////////////////////
    // //////////////////////////////////////////////////////////////////
    // //////////////////////////////////////////////////////////////////
}
