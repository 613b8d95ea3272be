// Stand-in for the wireless module's card library (Semc.MobileComputing.Pcsw): the card's SMS store.
// The SIM has a fixed number of message slots; a message sent to the module's own number comes back
// as an incoming message; delete, cancel-send and the read flag act on the stored messages.
using System;
using System.Collections.Generic;

namespace Semc.MobileComputing.Pcsw.Card
{
    public partial interface ICardCore
    {
        MessagesModule Messages { get; }
    }

    public partial class CardCore
    {
        private MessagesModule myMessages;

        /// <summary>Power-up: the card reads the SIM's messages.</summary>
        partial void StartMessages()
        {
            Messages.ReadSim();
        }

        /// <summary>Power-down: messages waiting to be sent are lost.</summary>
        partial void StopMessages()
        {
            Messages.DropOutgoing();
        }

        public MessagesModule Messages
        {
            get
            {
                if (myMessages == null)
                    myMessages = new MessagesModule(this);
                return myMessages;
            }
        }
    }

    /// <summary>A card event whose argument carries an object (a message).</summary>
    public class CardObjectEvent
    {
        private event EventHandler<CardObjectEventArgs> myEvent;

        public void Subscribe(EventHandler<CardObjectEventArgs> handler)
        {
            myEvent += handler;
        }

        internal void Raise(object sender, object obj)
        {
            EventHandler<CardObjectEventArgs> handler = myEvent;
            if (handler != null)
                handler(sender, new CardObjectEventArgs(obj));
        }
    }

    public class MessagesDataData : DataAbstractBase
    {
        public int SimMaxMessageSlots { get; internal set; }
    }

    public class MessagesModule
    {
        /// <summary>One stored SIM message.</summary>
        private class SimRecord
        {
            internal int Index;
            internal string Address;
            internal string Text;
            internal DateTime Time;
            internal bool Read;
            internal int Slots;
        }

        private CardCore myCard;
        private CardObjectEvent myIncomingVoiceMessage = new CardObjectEvent();
        private CardObjectEvent myIncomingMessageData = new CardObjectEvent();
        private MessagesDataData myMessagesData = new MessagesDataData();
        private List<SimRecord> mySim = new List<SimRecord>();
        private List<TextMessage> myOutgoing = new List<TextMessage>();

        internal MessagesModule(CardCore card)
        {
            myCard = card;
            myMessagesData.SimMaxMessageSlots = 20;
        }

        public CardObjectEvent IncomingVoiceMessage { get { return myIncomingVoiceMessage; } }
        public CardObjectEvent IncomingMessageData { get { return myIncomingMessageData; } }
        public MessagesDataData MessagesData { get { return myMessagesData; } }

        /// <summary>
        /// Sends the message and calls onSent with it: SendFailed is set when the module has no
        /// network service. A message to the module's own number is stored on the SIM and
        /// reported through IncomingMessageData.
        /// </summary>
        public void Send(TextMessage message, MessageValidityPeriod validity, EventHandler<CardObjectEventArgs> onSent)
        {
            myCard.LogString(LogLevels.Trace, "CARD SMS send to " + message.Address);
            lock (myOutgoing)
            {
                if (!myOutgoing.Contains(message))
                    myOutgoing.Add(message);
            }
            bool delivered = myCard.Network.Service.HasService;
            if (delivered)
            {
                lock (myOutgoing)
                    myOutgoing.Remove(message);
            }
            message.SendFailed = !delivered;
            if (onSent != null)
                onSent(this, new CardObjectEventArgs(message));

            string own = myCard.Subscriber.Network.VoicemailNumber;
            if (delivered && !string.IsNullOrEmpty(own) && Normalize(message.Address) == Normalize(own))
                Receive(own, message.Text);
        }

        /// <summary>Drops a message that waits to be sent.</summary>
        public void CancelSend(TextMessage message)
        {
            lock (myOutgoing)
                myOutgoing.Remove(message);
        }

        /// <summary>Deletes the message from its SIM slot.</summary>
        public void Delete(TextMessage message)
        {
            lock (mySim)
                mySim.RemoveAll(r => r.Index == message.SimIndex);
        }

        /// <summary>Attribute 1 marks the message in the SIM slot as read, 0 as unread.</summary>
        public void SetMessageAttribute(int attribute, int simIndex)
        {
            lock (mySim)
            {
                foreach (SimRecord record in mySim)
                {
                    if (record.Index == simIndex)
                        record.Read = (attribute == 1);
                }
            }
        }

        /// <summary>Reports every message stored on the SIM through IncomingMessageData.</summary>
        internal void ReadSim()
        {
            List<SimRecord> stored;
            lock (mySim)
                stored = new List<SimRecord>(mySim);
            foreach (SimRecord record in stored)
                myIncomingMessageData.Raise(this, ToMessage(record));
        }

        internal void DropOutgoing()
        {
            lock (myOutgoing)
                myOutgoing.Clear();
        }

        /// <summary>Stores an arrived message in free SIM slots and reports it.</summary>
        private void Receive(string from, string text)
        {
            TextMessage message = new TextMessage(from, text);
            SimRecord record;
            lock (mySim)
            {
                int used = 0;
                int index = 1;
                foreach (SimRecord r in mySim)
                {
                    used += r.Slots;
                    if (r.Index >= index)
                        index = r.Index + 1;
                }
                if (used + message.PduList.Count > myMessagesData.SimMaxMessageSlots)
                {
                    myCard.LogString(LogLevels.Warning, "CARD SMS memory full, message dropped");
                    return;
                }
                record = new SimRecord();
                record.Index = index;
                record.Address = from;
                record.Text = text;
                record.Time = DateTime.Now;
                record.Slots = message.PduList.Count;
                mySim.Add(record);
            }
            myIncomingMessageData.Raise(this, ToMessage(record));
        }

        private static TextMessage ToMessage(SimRecord record)
        {
            TextMessage message = new TextMessage(record.Address, record.Text);
            message.DateTime = record.Time;
            message.SimIndex = record.Index;
            message.Opened = record.Read;
            return message;
        }

        private static string Normalize(string number)
        {
            return (number ?? string.Empty).Trim().TrimStart('+');
        }
    }
}
