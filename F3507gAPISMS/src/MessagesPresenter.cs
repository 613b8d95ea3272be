/*
 * Runs the message list window for one folder of the card's message center at a time. Each shown
 * message is paired in myList with the object the view knows its row by, and the view is told to
 * add, update or remove rows as the folder or message events change. Start creates the view and
 * subscribes to message events once; ClickButtonClose unsubscribes and drops the view, so Start
 * must run before any method that touches the view. Row selection from the view fills
 * selectedMessages, which the Allowed properties and the button handlers read. Most actions then
 * refresh the cached usage counters and ask the view to synchronize.
 */
using System;
using System.Collections.Generic;

using Semc.MobileComputing.Pcsw.Card;
using Semc.MobileComputing.Pcsw.Card.Resources;
using System.Windows.Forms;

namespace F3507gAPI_SMS
{
    // //////////////////////////////////////////////////////////////////
    // //////////////////////////////////////////////////////////////////
    // //////////////////////////////////////////////////////////////////

    internal class MessageItem
    {
        /// <summary>
        /// The key the view uses for this row. AddMessage first sets it to the TextMessage itself,
        /// and AddMessageSuccess may swap it for the view's own object. SelectRows compares it by
        /// reference with DataGridViewRow objects.
        /// </summary>
        private object myViewIdentifier;
        private TextMessage myMessage;

        internal object ViewIdentifier
        {
            get { return myViewIdentifier; }
            set { myViewIdentifier = value; }
        }

        internal TextMessage Message
        {
            get { return myMessage; }
        }

        internal MessageItem(object identifier, TextMessage message)
        {
            myViewIdentifier = identifier;
            myMessage = message;
        }
    }

    // //////////////////////////////////////////////////////////////////

    public class MessagesPresenter
    {
        private SMSCore mySMSCore;
        /// <summary>
        /// These counters are cached copies filled by SetMessageBoxUsage, and the view reads them
        /// through the properties below; they are only as fresh as the last call.
        /// </summary>
        private int myUnreadSimMessageCount;
        private int mySimInboxPercentUsed;
        private int myUnreadSavedMessageCount;
        private int mySavedMessageCount;
        private int myUnsentMessageCount;
        /// <summary>
        /// True while at least one outbox message has SendFailed set. UpdateSendFailureInd
        /// recomputes it from the outbox, and OnMessageEvent can also raise it.
        /// </summary>
        private bool mySendFailure;

        private MessagesView myView;
        /// <summary>
        /// The folder whose messages fill the list. It starts at Received and is changed only by
        /// ClickTreeNode.
        /// </summary>
        private MessageFolder myMessageFolder;
        /// <summary>
        /// Has one entry per row in the view and is rebuilt from scratch by UpdateView.
        /// </summary>
        private List<MessageItem> myList;

        private WriteMessagePresenter myWritePresenter;
        private ReadMessagePresenter myReadPresenter;

        // //////////////////////////////////////////////////////////////////

        public MessageFolder ActiveMessageFolder
        {
            get { return myMessageFolder; }
        }

        public bool SaveAllowed
        {
            // Saving moves messages out of the SIM inbox, so it is offered only there and only
            // with a selection.
            get { return ((myMessageFolder == MessageFolder.SimInbox) && (selectedMessages.Count > 0)); }
        }

        public bool ActionsAllowed
        {
            get { return (selectedMessages.Count > 0); }
        }

        public bool SingleSelectionActionsAllowed
        {
            get { return (selectedMessages.Count == 1); }
        }

        public int UnreadSavedMessageCount
        {
            get { return myUnreadSavedMessageCount; }
        }

        public int SavedMessageCount
        {
            get { return mySavedMessageCount; }
            // Whatever is set here is overwritten by the next SetMessageBoxUsage call.
            set { mySavedMessageCount = value; }
        }

        public int SimInboxPercentUsed
        {
            get { return mySimInboxPercentUsed; }
        }

        public int UnreadSimMessageCount
        {
            get { return myUnreadSimMessageCount; }
        }

        public int UnsentMessageCount
        {
            get { return myUnsentMessageCount; }
        }

        public bool SendFailure
        {
            get { return mySendFailure; }
        }

        public SMSCore SMSCore
        {
            get { return mySMSCore; }
        }

        // //////////////////////////////////////////////////////////////////

        private List<TextMessage> selectedMessages = new List<TextMessage>();

        public MessagesPresenter(SMSCore core)
        {
            // No view exists and no event handler is attached until Start runs.
            Log.Presenter("MessagesPresenter constructor");
            mySMSCore = core;
            myMessageFolder = MessageFolder.Received;
            myList = new List<MessageItem>();
        }

        public void Start()
        {
            // The view and the event subscription are created together, only when no view exists.
            // Calling Start again while the view is alive does not add a second handler, and after
            // ClickButtonClose both are created anew.
            if (myView == null)
            {
                myView = new MessagesView(this);
                mySMSCore.MessageCenter.MessageEventHandler += OnMessageEvent;
            }
            // The send-failure flag is computed before the dialog is shown, so the view can read a
            // current value when it opens.
            UpdateSendFailureInd();
            myView.ShowDialog();
        }

        // //////////////////////////////////////////////////////////////////

        private void AddMessage(TextMessage message)
        {
            Log.Presenter("MessagesPresenter AddMessage");
            // Chooses the row icon index by folder. In Outbox it is 5, or 6 when sending failed;
            // in Sent it is 5. In every other folder it is 2 for an incomplete message, 0 for a
            // complete unopened one, and 1 for an opened one.
            int viewIconIndex;
            // The sortable "s" pattern writes the date and time separated by 'T', and that
            // separator is replaced with a space for display.
            string ts = string.Format("{0:s}", message.DateTime);
            ts = ts.Replace('T', ' ');
            switch (myMessageFolder)
            {
                case MessageFolder.Outbox:
                    if (!message.SendFailed)
                    {
                        viewIconIndex = 5;
                    }
                    else
                    {
                        viewIconIndex = 6;
                    }
                    break;
                case MessageFolder.Sent:
                    viewIconIndex = 5;
                    break;
                default:
                    if (!message.Complete)
                    {
                        viewIconIndex = 2;
                    }
                    else if (!message.Opened)
                    {
                        viewIconIndex = 0;
                    }
                    else
                    {
                        viewIconIndex = 1;
                    }
                    break;
            }

            // If the same TextMessage object is already listed, its row is updated in place rather
            // than added twice. This path returns without refreshing the usage counters.
            foreach (MessageItem item in myList)
            {
                if (item.Message == message)
                {
                    Log.Presenter("MessagesPresenter notified of existing Message");
                    myView.UpdateMessage(item.ViewIdentifier, viewIconIndex, ts,
                                         message.Address, message.Text);
                    return;
                }
            }
            {
                // A new row is first keyed by the message object itself, until the view reports
                // its own identifier through AddMessageSuccess.
                object identifier = message;
                MessageItem item = new MessageItem(identifier, message);
                myList.Add(item);
                SetMessageBoxUsage();
                myView.AddMessage(identifier, viewIconIndex, ts,
                                  message.Address, message.Text);
            }
        }

        public void AddMessageSuccess(object oldIdentifier, object newIdentifier)
        {
            // Replaces the first matching identifier only. If nothing matches, the list stays
            // unchanged.
            Log.Presenter("Messages AddMessageSuccess");
            foreach (MessageItem item in myList)
            {
                if (item.ViewIdentifier == oldIdentifier)
                {
                    item.ViewIdentifier = newIdentifier;
                    break;
                }
            }
        }

        private void DeleteMessage(TextMessage message)
        {
            // Finds the first entry holding this exact message object. It removes that entry and
            // returns at once, so the loop never continues over the changed list. The failure flag
            // is recomputed because the deleted message may have been the failed outbox one. A
            // message that is not listed is ignored.
            for (int i = 0; i < myList.Count; i++)
            {
                MessageItem item = myList[i];
                if (item.Message == message)
                {
                    Log.Presenter("MessagesPresenter Delete message from our list");
                    myView.DeleteMessage(item.ViewIdentifier);
                    myList.Remove(item);
                    UpdateSendFailureInd();
                    return;
                }
            }
        }

        // //////////////////////////////////////////////////////////////////

        internal void UpdateView()
        {
            Log.Presenter("Messages UpdateView");
            // Rebuilds the list, the rows and the selection from the message center. Clearing the
            // selection keeps messages of the previous folder from staying selected. Messages are
            // then read by position, from 0 to count minus 1, in the message center's order.
            myList.Clear();
            myView.ClearMessages();
            selectedMessages.Clear();
            int count = mySMSCore.MessageCenter.ListCount(myMessageFolder);
            for (int i = 0; i < count; i++)
            {
                TextMessage message = mySMSCore.MessageCenter.GetMessage(myMessageFolder, i);
                AddMessage(message);
            }
            SetMessageBoxUsage();
            myView.Synchronize();
        }

        private void UpdateSendFailureInd()
        {
            // Scans the whole outbox without stopping early, and sets the flag when any message
            // failed. An empty outbox leaves it false.
            int count = mySMSCore.MessageCenter.ListCount(MessageFolder.Outbox);
            mySendFailure = false;
            for (int i = 0; i < count; i++)
            {
                TextMessage message = mySMSCore.MessageCenter.GetMessage(MessageFolder.Outbox, i);
                if (message.SendFailed)
                {
                    mySendFailure = true;
                }
            }
        }

        private void SetMessageBoxUsage()
        {
            // Pulls every counter from the message center in one pass, so the properties above
            // agree with each other after each call.
            mySimInboxPercentUsed = mySMSCore.MessageCenter.GetSimInboxUsedPercentage();
            myUnreadSimMessageCount = mySMSCore.MessageCenter.GetSimInboxUnreadSimMessageCount();
            myUnreadSavedMessageCount = mySMSCore.MessageCenter.GetSimInboxUnreadSavedMessageCount();
            mySavedMessageCount = mySMSCore.MessageCenter.GetSimInboxSavedMessageCount();
            myUnsentMessageCount = mySMSCore.MessageCenter.GetUnsentMessageCount();
            Log.Presenter("SetSimInboxUsage " + myUnreadSimMessageCount.ToString() + " " + mySimInboxPercentUsed.ToString());
        }

        private void GetHasUnopened()
        {
            mySMSCore.MessageCenter.GetHasUnopenedMessage();
        }

        // //////////////////////////////////////////////////////////////////

        public void ClickButtonClose()
        {
            Log.Presenter("Messages ClickButtonClose");
            // Unsubscribing here stops message events from reaching a view that has been dropped.
            // The next Start creates a fresh view and subscribes again.
            mySMSCore.MessageCenter.MessageEventHandler -= OnMessageEvent;
            myView = null;
        }

        public void SelectRows(List<DataGridViewRow> rows)
        {
            // Matches rows to list entries by reference. selectedMessages ends up in myList order,
            // not row order, so index 0 is the selected message that comes first in the list.
            bool found = false;
            Log.Presenter("Messages SelectRows");
            selectedMessages.Clear();
            if (rows != null && rows.Count > 0)
            {
                foreach (MessageItem item in myList)
                {
                    foreach (DataGridViewRow row in rows)
                    {
                        if (item.ViewIdentifier == (object)row)
                        {
                            selectedMessages.Add(item.Message);
                            SetMessageBoxUsage();
                            found = true;
                        }
                    }
                }
                // Rows were given but none matched a known identifier, so the first listed message
                // is selected instead. If the list is empty, the selection stays empty and the
                // view is not synchronized.
                if (found)
                {
                    myView.Synchronize();
                }
                else
                {
                    if (myList.Count > 0)
                    {
                        Log.Presenter("Messages SelectRows unrecognized identifier");
                        selectedMessages.Clear();
                        selectedMessages.Add(myList[0].Message);
                        SetMessageBoxUsage();
                        myView.Synchronize();
                    }
                }
            }
            else
            {
                // A null or empty row list clears the selection.
                selectedMessages.Clear();
                myView.Synchronize();
            }
        }

        public ReadMessageView ClickButtonOpen()
        {
            Log.Presenter("Messages ClickButtonOpen");
            // Only the first selected message is opened; nothing happens and null is returned when
            // nothing is selected.
            if (selectedMessages.Count > 0)
            {
                if (myMessageFolder == MessageFolder.SimInbox || myMessageFolder == MessageFolder.Received)
                {
                    // In the two inbox folders, opening marks the message as opened and refreshes
                    // its icon. For the SIM inbox, attribute value 1 is also written to the card
                    // at the message's SimIndex.
                    if (!selectedMessages[0].Opened)
                    {
                        selectedMessages[0].Opened = true;
                        myView.UpdateMessageImage();
                        if (myMessageFolder == MessageFolder.SimInbox)
                        {
                            mySMSCore.MessageCenter.SetMessageAttribute(
                                1, selectedMessages[0].SimIndex);
                        }
                    }
                    SetMessageBoxUsage();
                    myView.Synchronize();
                }
                GetHasUnopened();
                {
                    // The read window is started before its label is set, because
                    // SetFromToLabelText calls into the read view that Start creates. Messages
                    // from inbox folders are labelled From; all others are labelled To.
                    ReadMessagePresenter p = new ReadMessagePresenter(mySMSCore,
                        selectedMessages[0], myMessageFolder);
                    p.Start();
                    if (myMessageFolder == MessageFolder.SimInbox ||
                        myMessageFolder == MessageFolder.Received)
                    {
                        p.SetFromToLabelText(MiscStrings.From + ":");
                    }
                    else
                    {
                        p.SetFromToLabelText(MiscStrings.To + ":");
                    }
                    myReadPresenter = p;
                    return p.View;
                }
            }
            return null;
        }

        public void ClickTreeNode(string name)
        {
            // Any name other than the three listed falls back to the SIM inbox, the same as
            // "NodeInbox". Every click reloads the list, even for the folder already shown.
            Log.Presenter("Messages ClickTreeNode " + name);
            switch (name)
            {
                case "NodeReceived":
                    myMessageFolder = MessageFolder.Received;
                    break;
                case "NodeSent":
                    myMessageFolder = MessageFolder.Sent;
                    break;
                case "NodeOutbox":
                    myMessageFolder = MessageFolder.Outbox;
                    break;
                case "NodeInbox":
                default:
                    myMessageFolder = MessageFolder.SimInbox;
                    break;
            }
            UpdateView();
        }

        public WriteMessageView ClickButtonNew()
        {
            Log.Presenter("Messages ClickButtonNew");
            // No write window is opened while the SIM inbox is full. The caller gets null and must
            // check for it.
            if (mySMSCore.MessageCenter.IsSimInboxFull())
            {
                MessageDisplay.ShowStatusMessage(Messages.Messages_Message_SimInboxFull,
                    MessageDisplay.Severity.Information);
                return null;
            }
            WriteMessagePresenter p = new WriteMessagePresenter(mySMSCore, string.Empty, string.Empty);
            p.Start();
            myWritePresenter = p;
            return p.View;
        }

        public WriteMessageView ClickButtonReply()
        {
            Log.Presenter("Messages ClickButtonReply");
            // The reply is addressed to the first selected message's address and starts with an
            // empty body.
            if (selectedMessages.Count > 0)
            {
                WriteMessagePresenter p = new WriteMessagePresenter(mySMSCore,
                    selectedMessages[0].Address, string.Empty);
                p.Start();
                myWritePresenter = p;
                return p.View;
            }
            return null;
        }

        public WriteMessageView ClickButtonForward()
        {
            Log.Presenter("Messages ClickButtonForward");
            // The forward copies the first selected message's text and starts with no recipient.
            if (selectedMessages.Count > 0)
            {
                WriteMessagePresenter p = new WriteMessagePresenter(mySMSCore,
                        string.Empty, selectedMessages[0].Text);
                p.Start();
                myWritePresenter = p;
                return p.View;
            }
            return null;
        }

        public void ClickButtonDelete()
        {
            Log.Presenter("Messages ClickButtonDelete");
            // Declining the confirmation returns at once, without refreshing. With no selection,
            // only the counters and the view are refreshed.
            if (selectedMessages.Count > 0)
            {
                DialogResult result = myView.PopupConfirmDeleteMessage();
                if (result != DialogResult.Yes)
                {
                    return;
                }

                // Loops over a copy, so changes to selectedMessages while the deletes run cannot
                // disturb the loop.
                List<TextMessage> messages = new List<TextMessage>(selectedMessages);
                for (int i = 0; i < messages.Count; i++)
                {
                    TextMessage message = messages[i];
                    mySMSCore.MessageCenter.DeleteMessage(myMessageFolder, message);
                }
                GetHasUnopened();
            }
            SetMessageBoxUsage();
            myView.Synchronize();
        }

        public void ClickButtonSave()
        {
            Log.Presenter("Messages ClickButtonSave");
            // Acts on every selected message without checking the folder; SaveAllowed is what
            // limits saving to the SIM inbox.
            List<TextMessage> messages = new List<TextMessage>(selectedMessages);
            for (int i = 0; i < messages.Count; i++)
            {
                TextMessage message = messages[i];
                // SimIndex is cleared after the delete from the SIM, which needs it, and before
                // the add, so the copy placed in Received refers to no SIM slot.
                mySMSCore.MessageCenter.DeleteMessage(MessageFolder.SimInbox, message);
                message.SimIndex = 0;
                mySMSCore.MessageCenter.AddMessage(MessageFolder.Received, message);
                GetHasUnopened();
            }
            SetMessageBoxUsage();
            myView.Synchronize();
        }

        public void ClickButtonCopy()
        {
            Log.Presenter("Messages ClickButtonCopy");
            // Unlike save, copy leaves the SIM inbox message in place and adds it to Received. The
            // same object stays in the SIM inbox, so its SimIndex is kept for later card calls.
            List<TextMessage> messages = new List<TextMessage>(selectedMessages);
            for (int i = 0; i < messages.Count; i++)
            {
                TextMessage message = messages[i];
                mySMSCore.MessageCenter.AddMessage(MessageFolder.Received, message);
                GetHasUnopened();
            }
            SetMessageBoxUsage();
            myView.Synchronize();
        }

        public void ClickButtonReSend()
        {
            Log.Presenter("Messages ClickButtonReSend");
            if (selectedMessages.Count > 0)
            {
                // The loop position i is the outbox index passed to Resend. If the selected
                // message is not in the outbox or did not fail, nothing changes.
                int count = mySMSCore.MessageCenter.ListCount(MessageFolder.Outbox);
                for (int i = 0; i < count; i++)
                {
                    TextMessage tm = mySMSCore.MessageCenter.GetMessage(MessageFolder.Outbox, i);
                    // Resends the first selected message, if it is a failed outbox message.
                    if (tm == selectedMessages[0] && tm.SendFailed)
                    {
                        mySMSCore.MessageCenter.Resend(i);
                        // After a resend, the failure flag and the whole list are recomputed, so
                        // the icon for the resent message changes.
                        UpdateSendFailureInd();
                        UpdateView();
                        break;
                    }
                }
            }
        }

        // //////////////////////////////////////////////////////////////////

        private void OnMessageEvent(object sender, MessageEventArgs e)
        {
            Log.Presenter("Messages OnMessageEvent");
            // This handler only ever raises the flag; it is cleared only by UpdateSendFailureInd.
            if (e.Message.SendFailed)
            {
                mySendFailure = true;
            }
            // Events for other folders change no rows but still refresh the counters below. Any
            // action other than Add or Delete reloads the whole list.
            if (myMessageFolder == e.Folder)
            {
                if (e.Action == MessageAction.Add)
                {
                    AddMessage(e.Message);
                }
                else if (e.Action == MessageAction.Delete)
                {
                    DeleteMessage(e.Message);
                }
                else
                {
                    Log.Presenter("MessageAction.None");
                    UpdateView();
                }
            }
            SetMessageBoxUsage();
            myView.Synchronize();
        }

        public void NotifyNewSMS()
        {
            // The counters are refreshed even when no window is open. The list is reloaded only if
            // the SIM inbox is the folder on show.
            SetMessageBoxUsage();
            if (myView == null) return;
            if (myMessageFolder == MessageFolder.SimInbox)
            {
                UpdateView();
            }
            myView.Synchronize();
        }

        // //////////////////////////////////////////////////////////////////

        public object ClickMenuHelp(object sender, string HelpPage)
        {
            // Both arguments are ignored and the result is always null.
            return null;
        }

        public void FormShown()
        {
            // When the form first appears, the counters are filled in and a full SIM inbox is
            // reported as a status message.
            SetMessageBoxUsage();
            if (mySMSCore.MessageCenter.IsSimInboxFull())
            {
                MessageDisplay.ShowStatusMessage(Messages.Messages_Message_SimInboxFull,
                    MessageDisplay.Severity.Information);
            }
        }

        // //////////////////////////////////////////////////////////////////

        internal WriteMessagePresenter WritePresenter
        {
            // Holds the write presenter most recently opened from this window, replaced on each
            // new, reply or forward.
            get { return myWritePresenter; }
            set { myWritePresenter = value; }
        }

        internal ReadMessagePresenter ReadPresenter
        {
            // Holds the read presenter most recently opened by ClickButtonOpen.
            get { return myReadPresenter; }
            set { myReadPresenter = value; }
        }

        // //////////////////////////////////////////////////////////////////

        internal MessagesView View
        {
            get { return myView; }
        }
    }
}
