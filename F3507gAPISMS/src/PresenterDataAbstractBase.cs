/*
 * Presenter data objects share one way to record whether their data is valid and to alert internal
 * listeners when that changes. Notify stores the validity, marks the object as invoked, then
 * raises the internal event to the handlers added through SubscribeInternal. Each concrete
 * subclass supplies only a fixed label from InfoString and an Erase with an empty body, so the
 * subclasses differ only in type and label.
 */
using System;
using System.Runtime.CompilerServices;

namespace F3507gAPI_SMS
{
    public abstract class PresenterDataAbstractBase
    {
        /// <summary>
        /// Static, so one value is shared by every instance of every subclass: setting Synchronous
        /// anywhere changes it for all of them.
        /// </summary>
        static private bool ourSynchronous = false;

        private bool myInvoked = false;
        private EventArgs myGenericEventArgs;
        private bool myValid;
        private delegate void NotifySubscribersFunction(EventHandler handler);
        private NotifySubscribersFunction myNotifyFunction;
        /// <summary>
        /// Holds the handlers added by SubscribeInternal and removed by UnsubscribeInternal; Notify
        /// raises it with a new EventArgs on each call.
        /// </summary>
        private event EventHandler myInternalEventHandler = null;

        abstract internal void Erase();

        abstract internal string InfoString();

        internal static bool Synchronous
        {
            get { return ourSynchronous; }
            set { ourSynchronous = value; }
        }

        internal bool Invoked
        {
            get { return myInvoked; }
            set { myInvoked = value; }
        }

        internal EventHandler InternalHandler
        {
            get { return myInternalEventHandler; }
        }


        protected PresenterDataAbstractBase()
        {
            myNotifyFunction = new NotifySubscribersFunction(NotifySubscribers);
            myGenericEventArgs = new EventArgs();
        }

        internal void SubscribeInternal(EventHandler handler)
        {
            myInternalEventHandler += handler;
        }

        public void UnsubscribeInternal(EventHandler handler)
        {
            myInternalEventHandler -= handler;
        }

        public bool IsValid
        {
            get { return myValid; }
            internal set { myValid = value; }
        }

        internal void Notify(bool valid)
        {
            // Validity and the invoked flag are set before any handler runs, so a handler that
            // reads IsValid or Invoked sees the new state.
            IsValid = valid;
            Invoked = true;

            // The null check is needed because raising an event that has no subscribers would
            // throw a NullReferenceException.
            if (myInternalEventHandler != null)
            {
                myInternalEventHandler(this, new EventArgs());
            }
        }

        private void InvokeNotifyThread(EventHandler handler)
        {
        }

        private void NotifySubscribers(EventHandler handler)
        {
            // A null handler is ignored; otherwise it gets this object as sender and the single
            // EventArgs created in the constructor, reused on every call.
            if (handler != null)
            {
                handler(this, myGenericEventArgs);
            }
        }


    } //PresenterDataAbstractBase

    public class PhonebookCardChangePropagate : PresenterDataAbstractBase
    {
        internal override string InfoString()
        {
            return "PhoneBookCardChangePropagate";
        }

        internal override void Erase()
        {
        }
    } //PhonebookCardChangePropagate

    public class PhonebookSimDataChangePropagate : PresenterDataAbstractBase
    {
        internal override string InfoString()
        {
            return "PhoneBookSimDataChangePropagate";
        }

        internal override void Erase()
        {
        }
    } //PhonebookSimDataChangePropagate

    public class PhonebookSimProgressPropagate : PresenterDataAbstractBase
    {
        internal override string InfoString()
        {
            return "PhoneBookProgressPropagate";
        }

        internal override void Erase()
        {
        }
    } //PhonebookSimProgressPropagate

    public class PhonebookSavedDataChange : PresenterDataAbstractBase
    {
        internal override string InfoString()
        {
            return "PhoneBookSavedDataChange";
        }

        internal override void Erase()
        {
        }
    } //PhonebookSavedDataChange

}
