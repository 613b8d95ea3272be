// Stand-in for the wireless module's card library (Semc.MobileComputing.Pcsw): a text message (SMS)
// as the card hands it to and takes it from the SMS tool.
using System;
using System.Collections.Generic;

namespace Semc.MobileComputing.Pcsw.Card
{
    public enum MessageValidityPeriod
    {
        SixMonths
    }

    public enum MessageFormat
    {
        MsgGsm7Bit,
        MsgGsm8Bit,
        MsgGsmUnicode
    }

    /// <summary>
    /// Stored with BinaryFormatter by the SMS tool, so it is serializable. Two messages are equal
    /// when address, text and time are.
    /// </summary>
    [Serializable]
    public class TextMessage
    {
        private string myAddress;
        private string myText;
        private DateTime myDateTime;
        private bool myStatusReport;
        private bool mySendFailed;
        private bool myOpened;
        private int mySimIndex;
        private List<string> myPduList;

        public TextMessage(string address, string text)
        {
            myAddress = address;
            myText = text;
            myPduList = Split(text ?? string.Empty);
        }

        public string Address { get { return myAddress; } }
        public string Text { get { return myText; } }
        public DateTime DateTime { get { return myDateTime; } set { myDateTime = value; } }
        public bool StatusReport { get { return myStatusReport; } set { myStatusReport = value; } }
        public bool SendFailed { get { return mySendFailed; } set { mySendFailed = value; } }
        public bool Opened { get { return myOpened; } set { myOpened = value; } }
        public int SimIndex { get { return mySimIndex; } set { mySimIndex = value; } }

        /// <summary>The parts the text travels in, one per SIM slot.</summary>
        public List<string> PduList { get { return myPduList; } }

        /// <summary>All parts of the message are there.</summary>
        public bool Complete { get { return myPduList.Count > 0; } }

        /// <summary>
        /// Cuts the text into parts: 160 characters in one part, else 153 each, when every
        /// character is below 0x80; otherwise 70, else 67 each (UCS2).
        /// </summary>
        private static List<string> Split(string text)
        {
            bool plain = true;
            foreach (char c in text)
            {
                if (c >= 0x80)
                {
                    plain = false;
                    break;
                }
            }
            int single = plain ? 160 : 70;
            int part = plain ? 153 : 67;
            List<string> parts = new List<string>();
            if (text.Length <= single)
            {
                parts.Add(text);
            }
            else
            {
                for (int i = 0; i < text.Length; i += part)
                    parts.Add(text.Substring(i, Math.Min(part, text.Length - i)));
            }
            return parts;
        }

        public override bool Equals(object obj)
        {
            TextMessage other = obj as TextMessage;
            return other != null && other.myAddress == myAddress && other.myText == myText
                && other.myDateTime == myDateTime;
        }

        public override int GetHashCode()
        {
            return (myAddress ?? string.Empty).GetHashCode() ^ (myText ?? string.Empty).GetHashCode();
        }
    }
}
