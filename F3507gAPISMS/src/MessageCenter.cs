using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;

using local = Semc.MobileComputing.Pcsw.Card;

namespace F3507gAPI_SMS
{
    public class MessageEventArgs : EventArgs //Used for external notifications
    {
        private MessageFolder myFolder;
        private MessageAction myAction;
        private local::TextMessage myMessage;

        public MessageFolder Folder { get { return myFolder; } }
        public MessageAction Action { get { return myAction; } }
        public local::TextMessage Message { get { return myMessage; } }

        public MessageEventArgs(MessageFolder list, MessageAction action, local::TextMessage message)
        {
            myFolder = list;
            myAction = action;
            myMessage = message;
        }
    }

    /// <summary>
    /// Usage:
    /// 1. Create instance of MessageCenter
    /// 2. Call MessageCenter.Start(…)
    /// 3. Call MessageCenter.Send(…)
    /// </summary>
    [Serializable()]
    public class MessageCenter
    {
        [NonSerialized]
        private local::ICardCore myCore;
        [NonSerialized]
        private SMSCore mySMSCore; //Send notification message too

        [NonSerialized]
        private int mySimInboxSize;

        [NonSerialized]
        private bool myStarted;

        [NonSerialized]
        private bool myPersistence;

        [NonSerialized]
        private bool myUnopenedMessages;

        /// <summary>
        /// Only the Received, Sent and Outbox lists are written to disk; the SIM inbox list is
        /// NonSerialized and is rebuilt from the card after each Start.
        /// </summary>
        private List<local::TextMessage> myReceivedList;
        private List<local::TextMessage> mySentList;
        private List<local::TextMessage> myOutboxList;

        public int SimInboxSize
        {
            get { return mySimInboxSize; }
            set { mySimInboxSize = value; }
        }

        public bool Started
        {
            get { return myStarted; }
        }

        public bool Persistence
        {
            get { return myPersistence; }
            set { myPersistence = value; }
        }

        public bool HasUnopenedMessage
        {
            get { return myUnopenedMessages; }
            set { myUnopenedMessages = value; }
        }

        public List<local::TextMessage> SimInboxList
        {
            get { return myInboxList; }
            set { myInboxList = value; }
        }

        public List<local::TextMessage> ReceivedList
        {
            get { return myReceivedList; }
            set { myReceivedList = value; }
        }

        /// <summary>
        /// Initialized here as well as in Start, so GetList and the SimInboxList getter never see
        /// null on a fresh instance. BinaryFormatter skips constructors and initializers on
        /// deserialization, so a loaded instance has a null inbox until Start runs.
        /// </summary>
        [NonSerialized]
        private List<local::TextMessage> myInboxList = new List<local::TextMessage>();

        /// <summary>
        /// Default constructor for creating the outbox and inbox lists.
        /// </summary>
        public MessageCenter()
        {
            myReceivedList = new List<local::TextMessage>();
            mySentList = new List<local::TextMessage>();
            myOutboxList = new List<local::TextMessage>();
            mySimInboxSize = 0;
        }

        /// <summary>
        /// Start is called after constructing an instance of MessageCenter.
        /// This function resets the inbox list and subscribes to events.
        /// </summary>
        public void Start(SMSCore smsCore, local::ICardCore core)
        {
            mySMSCore = smsCore;
            myCore = core;

            // Start replaces the inbox list rather than clearing it, so a list reference held by a
            // caller from before Start stops tracking the card.
            myInboxList = new List<local::TextMessage>();

            core.Messages.IncomingVoiceMessage.Subscribe(OnNewVM);
            core.Messages.IncomingMessageData.Subscribe(OnMessagesRead);
            ((local::DataAbstractBase)core.Startup.Inserted).Subscribe(new EventHandler(OnCardInserted));

            // Start must run before Send, Resend and DeleteMessage on SIM inbox or Outbox, since
            // those use myCore, and before AddMessage, which uses mySMSCore.
            myStarted = true;

            // set unread message status
            GetHasUnopenedMessage();
        }

        /// <summary>
        /// Sends a message to all the entries in the phonebook.
        /// The message is added to the "Outbox" list and when the message has
        /// been sent, a call to OnMessageSent will move the message to the
        /// "Sent" list, or if it has failed, to remain in the "Outbox" and the
        /// "SendFailed" flag will be set.
        /// </summary>
        /// <param name="book">Phonebook to get the numbers from.</param>
        /// <param name="text">Message to be sent.</param>
        public void Send(local::PhonebookCacheCollection book, string text, bool StatusReport)
        {
            Log.Presenter("Message Center send ");

            // Entries with an empty or blank number are skipped. Every other entry gets its own
            // TextMessage and its own send callback.
            foreach (local::PhonebookEntry entry in book)
            {
                string number = entry.Number.Trim();
                if (number.Length > 0)
                {
                    local::TextMessage message = new local::TextMessage(number, text);
                    message.StatusReport = StatusReport;
                    message.DateTime = DateTime.Now;

                    // The message goes into the Outbox before Send is called, so OnMessageSent can
                    // always find and remove it, even if the callback arrives synchronously.
                    AddMessage(MessageFolder.Outbox, message);
                    myCore.Messages.Send(message, local::MessageValidityPeriod.SixMonths, OnMessageSent);
                }
            }
        }

        /// <summary>
        /// Returns the size of a list.
        /// </summary>
        /// <param name="list">List to get the size of.</param>
        /// <returns>Size of the list.</returns>
        public int ListCount(MessageFolder list)
        {
            return GetList(list).Count;
        }

        /// <summary>
        /// Gets a message from a list at the specified index.
        /// </summary>
        /// <param name="list">List to get the message from.</param>
        /// <param name="index">Index of the list.</param>
        /// <returns>Message from the list.</returns>
        public local::TextMessage GetMessage(MessageFolder list, int index)
        {
            List<local::TextMessage> template = GetList(list);

            // Only the upper bound is checked. A negative index still throws, while an index past
            // the end returns null.
            if (index < template.Count)
            {
                local::TextMessage message = template[index];
                return message;
            }

            return null;
        }

        /// <summary>
        /// Resend the failed message.
        /// </summary>
        /// <param name="index">Message to resend</param>
        public void Resend(int index)
        {
            // Outbox
            myOutboxList[index].SendFailed = false;
            myOutboxList[index].DateTime = DateTime.Now;

            this.MakePersistent();

            myCore.Messages.Send(myOutboxList[index], local::MessageValidityPeriod.SixMonths, OnMessageSent);
        }

        /// <summary>
        /// Check for any unread message in the inbox and received lists.
        /// </summary>
        public void GetHasUnopenedMessage()
        {
            List<local::TextMessage> list;
            List<local::TextMessage> list2;
            bool HasUnopenedMessage = false;

            list = GetList(MessageFolder.SimInbox);
            list2 = GetList(MessageFolder.Received);

            foreach (local::TextMessage message in list)
            {
                if (!message.Opened)
                {
                    HasUnopenedMessage = true;
                }
            }

            foreach (local::TextMessage message in list2)
            {
                if (!message.Opened)
                {
                    HasUnopenedMessage = true;
                }
            }

            // The file is saved before the flag changes, but myUnopenedMessages is NonSerialized,
            // so the flag itself is never stored. On load it starts false until Start recalculates
            // it.
            this.MakePersistent();
            this.HasUnopenedMessage = HasUnopenedMessage;
        }

        /// <summary>
        /// Move any read message in the inbox to saved.
        /// </summary>
        public void MoveFromInbox()
        {
            List<local::TextMessage> list;
            List<local::TextMessage> list2;

            list = GetList(MessageFolder.SimInbox);
            list2 = GetList(MessageFolder.Received);

            int j = 0;

            // After a move the item at j has left the list, so j-- makes the next pass check the
            // item that shifted into that slot. Moving items 0 and 1 of [read, read, unread]
            // checks index 0 three times.
            for (j = 0; j < list.Count; j++)
            {
                if (list[j].Opened == true)
                {
                    this.AddMessage(MessageFolder.Received, list[j]);
                    // A move also deletes the message from the card through DeleteMessage, so it
                    // then exists only in Received.
                    this.DeleteMessage(MessageFolder.SimInbox, list[j]);

                    j--;

                    this.MakePersistent();
                }
            }
        }


        public void AddMessage(MessageFolder list, local::TextMessage message)
        {
            List<local::TextMessage> template = GetList(list);

            // Contains uses the TextMessage equality. A duplicate is neither added nor announced,
            // but the unread flag is still recalculated.
            if (!template.Contains(message))
            {
                template.Add(message);
                MakePersistent();
                Notify(list, MessageAction.Add, message);

                // Any new message in any folder fires this, including a message moved to Outbox,
                // Sent or Received.
                mySMSCore.NotifyNewSMS();
            }

            // set unread message status
            GetHasUnopenedMessage();
        }

        /// <summary>
        /// Delete a message in a given list.
        /// </summary>
        /// <param name="list">List that contains the message</param>
        /// <param name="message">Message to be deleted.</param>
        public void DeleteMessage(MessageFolder list, local::TextMessage message)
        {
            Log.Presenter("MessageCenter Delete Message from " + list);

            List<local::TextMessage> template = GetList(list);

            if (template.Contains(message))
            {
                // Only removal from the SIM inbox deletes the message on the card, and only
                // removal from the Outbox cancels a pending send. Received and Sent are local
                // only.
                if (list == MessageFolder.SimInbox)
                {
                    Log.Presenter("MessageCenter Delete Message");
                    myCore.Messages.Delete(message);
                }

                if (list == MessageFolder.Outbox)
                {
                    Log.Presenter("MessageCenter Cancel outgoing Message ");
                    myCore.Messages.CancelSend(message);
                }

                template.Remove(message);
                MakePersistent();

                Notify(list, MessageAction.Delete, message);
            }
        }

        public static string FilePath
        {
            // Every save overwrites this single file. FileMode.Create truncates any older content.
            get { return SMSCore.GetFilePath(true) + @"\SMS.bin"; }
        }

        /// <summary>
        /// Call to save data to file.
        /// </summary>
        public void MakePersistent()
        {
            // Persistence defaults to false and is NonSerialized, so every instance, loaded ones
            // included, writes nothing until Persistence is set.
            if (myPersistence)
            {
                IFormatter formatter = new BinaryFormatter(); //System.Runtime.Serialization.Formatters.Binary
                // The stream is not in a using block, so an exception from Serialize leaves the
                // file open until finalization.
                Stream stream = new FileStream(FilePath, FileMode.Create, FileAccess.Write, FileShare.None);
                formatter.Serialize(stream, this);
                stream.Close();
            }
        }

        /// <summary>
        /// Call to remove file from disk.
        /// </summary>
        public static void RemovePersistence()
        {
            if (File.Exists(FilePath))
            {
                File.Delete(FilePath);
            }
        }

        public void SetMessageAttribute(int AttributeVal, int SimIndex)
        {
            myCore.Messages.SetMessageAttribute(AttributeVal, SimIndex);
        }

        public bool IsSimInboxFull()
        {
            int usedMessageSlot = 0;
            Boolean isFull = false;

            // With a size of 0, before OnMessagesRead has reported the slot count, the inbox is
            // never treated as full.
            if (this.SimInboxSize > 0)
            {
                for (int i = 0; i < this.SimInboxList.Count; i++)
                {
                    // Slots are counted per PDU, so a message split into 3 PDUs uses 3 slots.
                    // Status reports use none.
                    if (this.SimInboxList[i].StatusReport != true)  //Not a status report
                        usedMessageSlot += this.SimInboxList[i].PduList.Count;
                }

                isFull = ((usedMessageSlot) >= this.SimInboxSize);
            }

            return isFull;
        }

        public int GetSimInboxUsedPercentage()
        {
            int usedMessageSlot = 0;
            int percentUsed = 0;

            if (this.SimInboxSize > 0)
            {
                for (int i = 0; i < this.SimInboxList.Count; i++)
                {
                    if (this.SimInboxList[i].StatusReport != true)
                        usedMessageSlot += this.SimInboxList[i].PduList.Count;
                }

                // Integer division truncates: 7 slots used out of 30 gives 700 / 30 = 23.
                percentUsed = (100 * usedMessageSlot) / this.SimInboxSize;
            }
            else
            {
                percentUsed = 0;
            }

            return percentUsed;
        }

        public int GetSimInboxUnreadSimMessageCount()
        {
            int count = 0;
            for (int i = 0; i < this.SimInboxList.Count; i++)
            {
                if (this.SimInboxList[i].Opened == false)
                {
                    count++;
                }
            }
            return count;
        }

        public int GetSimInboxUnreadSavedMessageCount()
        {
            int count = 0;
            for (int i = 0; i < this.ReceivedList.Count; i++)
            {
                if (this.ReceivedList[i].Opened == false)
                {
                    count++;
                }
            }
            return count;
        }

        public int GetSimInboxSavedMessageCount()
        {
            return this.ReceivedList.Count;
        }

        public int GetUnsentMessageCount()
        {
            return this.myOutboxList.Count;
        }

        #region event

        [NonSerialized] //Existance should not affect serialization 
        private EventHandler<MessageEventArgs> myMessageEvent;

        /// <summary>
        /// Notify
        /// </summary>
        /// <param name="action">Action</param>
        /// <param name="message">Related message</param>
        private void Notify(MessageFolder list, MessageAction action, local::TextMessage message)
        {
            // Fire event
            if (myMessageEvent != null)
            {
                myMessageEvent(this, new MessageEventArgs(list, action, message));
            }
        }

        /// <summary>
        /// The Synchronized accessors lock on the instance while subscribers change. Notify reads
        /// the delegate without that lock.
        /// </summary>
        internal event EventHandler<MessageEventArgs> MessageEventHandler
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                myMessageEvent += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                myMessageEvent -= value;
            }
        }

        #endregion

        #region Subscribed events

        /// <summary>
        /// Moves the message to either received list or sent list according to
        /// the result of the sending operation.
        /// </summary>
        private void OnMessageSent(object sender, local::CardObjectEventArgs e)
        {
            local::TextMessage message = e.Object as local::TextMessage;

            if (message != null)
            {
                // A successful send goes through DeleteMessage, which calls CancelSend on the card
                // for the Outbox, then through AddMessage into Sent with the completion time.
                if (!message.SendFailed)
                {
                    Log.Presenter("MessageCenter msg sent");

                    Log.Presenter("MessageCenter removing Outbox index " );
                    DeleteMessage(MessageFolder.Outbox, message);
                    message.DateTime = DateTime.Now;

                    Log.Presenter("MessageCenter adding to sent");
                    AddMessage(MessageFolder.Sent, message);
                }
                else
                {
                    Log.Presenter("FAIL: MessageCenter Cancel outgoing Message ");
                    // A failed message stays in the Outbox with SendFailed set. Action None tells
                    // listeners to refresh the item in place.
                    myCore.Messages.CancelSend(message);
                    MakePersistent();
                    Notify(MessageFolder.Outbox, MessageAction.None, message);
                }
            }
        }


        /// <summary>
        /// Called when card is inserted or removed.
        /// If the card is inserted, the outbox is sent again.
        /// If the card is removed, the inbox list is cleared.
        /// </summary>
        private void OnCardInserted(object sender, EventArgs e)
        {
            if (myCore.Startup.Inserted.IsInserted)
            {
                // On reinsert, only messages that have not failed are sent again. Failed ones wait
                // for Resend.
                FlushOutbox();
            }
            else
            {
                FlushInbox();
            }
        }

        /// <summary>
        /// Flush/copy the outbox.
        /// </summary>
        private void FlushOutbox()
        {
            Log.Presenter("MessageCenter FlushOutbox");

            foreach (local::TextMessage message in myOutboxList)
            {
                Log.Presenter("MessageCenter flush Outbox");
                if (!message.SendFailed)
                {
                    myCore.Messages.Send(message, local::MessageValidityPeriod.SixMonths, OnMessageSent);
                }
            }
        }

        private void FlushInbox()
        {
            Log.Presenter("MessageCenter FlushInbox " + myInboxList.Count + " Messages");

            // Items are removed from the front one at a time, so each listener gets a Delete for
            // every message. Nothing is deleted on the card.
            while (myInboxList.Count > 0)
            {
                local::TextMessage message = myInboxList[0];
                myInboxList.Remove(message);
                Notify(MessageFolder.SimInbox, MessageAction.Delete, message);
            }
        }

        /// <summary>
        /// Returns the corresponding list given in the parameter.
        /// </summary>
        /// <param name="list">List type.</param>
        /// <returns>The corresponding list.</returns>
        private List<local::TextMessage> GetList(MessageFolder list)
        {
            switch (list)
            {
                // None and any undefined folder value both map to the SIM inbox.
                case MessageFolder.None: return myInboxList;
                case MessageFolder.SimInbox: return myInboxList;
                case MessageFolder.Received: return myReceivedList;
                case MessageFolder.Sent: return mySentList;
                case MessageFolder.Outbox: return myOutboxList;
            }
            return myInboxList; //Default
        }

        /// <summary>
        /// Called when messages have been read from the card.
        /// The messages are added to the inbox list.
        /// </summary>
        /// <param name="sender">Card core.</param>
        /// <param name="e">Read result, including a list of the read messages.</param>
        private void OnMessagesRead(object sender, local::CardObjectEventArgs e)
        {
            // The card's slot count is refreshed on every read event, so SimInboxSize follows the
            // inserted card.
            mySimInboxSize = myCore.Messages.MessagesData.SimMaxMessageSlots;

            Log.Presenter("MessageCenter OnMessagesRead " + (mySimInboxSize).ToString());

            local::TextMessage message = e.Object as local::TextMessage;
            if (message != null)
            {
                Log.Presenter(String.Format("MessageCenter adding to Inbox {0}", message.Text));
                AddMessage(MessageFolder.SimInbox, message);
            }
        }

        private void OnNewVM(object sender, local::CardObjectEventArgs e)
        {
            mySMSCore.NotifyNewSMS(); //Send Card event		
        }

        #endregion
    }
}
