// Stand-in for the wireless module's card library (Semc.MobileComputing.Pcsw): base of every data
// object of the card. Subscribers are told each time the object's values change.
using System;

namespace Semc.MobileComputing.Pcsw.Card
{
    public partial class DataAbstractBase
    {
        private event EventHandler myChanged;
        private bool myValid;

        public bool IsValid
        {
            get { return myValid; }
            internal set { myValid = value; }
        }

        public void Subscribe(EventHandler handler)
        {
            myChanged += handler;
        }

        public void Unsubscribe(EventHandler handler)
        {
            myChanged -= handler;
        }

        /// <summary>Tells the subscribers that the values changed.</summary>
        internal void Notify()
        {
            EventHandler handler = myChanged;
            if (handler != null)
                handler(this, EventArgs.Empty);
        }
    }
}
