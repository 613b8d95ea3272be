// Stand-in for the wireless module's card library (Semc.MobileComputing.Pcsw): arguments of the
// card events that carry an object (a message, a result).
using System;

namespace Semc.MobileComputing.Pcsw.Card
{
    public partial class CardObjectEventArgs : EventArgs
    {
        private object myObject;

        public CardObjectEventArgs(object obj)
        {
            myObject = obj;
        }

        public object Object
        {
            get { return myObject; }
        }
    }
}
