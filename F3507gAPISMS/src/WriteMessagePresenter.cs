/*
 * Composes and sends a text message. The semicolon-separated address text and a
 * PhonebookCacheCollection of recipients are kept in step in both directions, and both are read by
 * a WriteMessageView. CalculateChar picks the most compact encoding the text fits: GSM 7-bit
 * through lookup tables, then 8-bit, else Unicode. It also counts the message parts needed and the
 * characters left in the last part, and cuts the body when more than ten parts would be needed.
 * ClickButtonSend checks every recipient number and asks for confirmation when the last count was
 * more than one part. It then hands the recipient list, body and status-report flag to the message
 * center. Start must run before the setters, which call the view.
 */
using System;
using System.Text;

using Semc.MobileComputing.Pcsw.Card;
using Semc.MobileComputing.Pcsw.Card.Resources;

using System.Windows.Forms;

namespace F3507gAPI_SMS
{
    public class WriteMessagePresenter
    {
        private SMSCore mySMSCore;
        private WriteMessageView myView;
        private PhonebookCacheCollection myPhonebook;

        private string myAddress;
        private string myBody;

        private bool myStatusReport;

        /// <summary>
        /// The character limit for the current encoding, set by CalculateChar: ten parts of 153,
        /// 134 or 67 characters gives 1530, 1340 or 670.
        /// </summary>
        int myMaxLength = 1530;
        /// <summary>
        /// blocks and leftover hold the last result of CalculateChar, and ClickButtonSend reads
        /// blocks to decide whether to ask for confirmation.
        /// </summary>
        int blocks = 1;
        int leftover;

        internal WriteMessageView View
        {
            get { return myView; }
        }

        public bool SendAllowed
        {
            get
            {
                // Only checks that both fields are non-empty; the numbers themselves are checked
                // in ClickButtonSend.
                return ((!string.IsNullOrEmpty(myAddress)) && (!string.IsNullOrEmpty(myBody)));
            }
        }

        public bool CheckChangedStatusReport
        {
            get { return myStatusReport; }
            set { myStatusReport = value; }
        }

        public string Address
        {
            get { return myAddress; }
        }

        public int MaxLength
        {
            get { return myMaxLength; }
        }

        public string Body
        {
            get { return myBody; }
        }

        // //////////////////////////////////////////////////////////////////

        internal WriteMessagePresenter(SMSCore smsCore, PhonebookCacheCollection book, string text)
        {
            // The given recipient list is kept as is, and the address text is built from it.
            Log.Presenter("WriteMessagePresenter constructor");
            mySMSCore = smsCore;
            myBody = text;
            myPhonebook = book;
            UpdateAddressTextBox();
        }

        internal WriteMessagePresenter(SMSCore smsCore, string address, string text)
        {
            Log.Presenter("WriteMessagePresenter constructor");
            mySMSCore = smsCore;
            myBody = text;
            // Starts a one-entry recipient list built from the single address string, then derives
            // the address text from that list.
            myPhonebook = new PhonebookCacheCollection();
            myPhonebook.Add(new PhonebookEntry(null, address));
            UpdateAddressTextBox();
        }

        // //////////////////////////////////////////////////////////////////

        private void UpdateAddressTextBox()
        {
            // Joins the entry numbers with ';'. For example, entries "123" and "456" give
            // "123;456". A separator is added only once the text is non-empty, so leading entries
            // with empty numbers leave no stray ';'.
            myAddress = string.Empty;
            foreach (PhonebookEntry entry in myPhonebook)
            {
                if (myAddress != string.Empty)
                {
                    myAddress += ";";
                }
                myAddress += entry.Number;
            }
        }

        private void UpdatePhonebook()
        {
            // The reverse of UpdateAddressTextBox: it splits on ';', trims each item and skips
            // empty ones. For example, " 123 ; ;456" yields two entries, 123 and 456, each with an
            // empty name.
            myPhonebook.Clear();
            string[] items = myAddress.Split(';');
            foreach (string item in items)
            {
                string nr = item.Trim();
                if (!string.IsNullOrEmpty(nr))
                {
                    myPhonebook.Add(new PhonebookEntry(string.Empty, nr));
                }
            }
        }

        // //////////////////////////////////////////////////////////////////

        public void Start()
        {
            if (myView == null)
            {
                myView = new WriteMessageView(this);
                // The part counters are reset only when a new view is created.
                leftover = 0;
                blocks = 1;
            }
            myView.Start();
            myView.Synchronize();
            myView.SynchronizeMessage();

            // When a recipient is already filled in, as for a reply, focus goes straight to the
            // body.
            if (!(String.IsNullOrEmpty(myAddress)))
            {
                myView.SetBodyFocus();
            }
        }

        public void ClickButtonClose()
        {
            Log.Presenter("WriteMessage ClickButtonClose");
            myView = null;
        }

        public void ClickButtonAddress()
        {
            // Start Phonebook UI for adding an recipient to the Text
            WriteMessageTo_Presenter p = new WriteMessageTo_Presenter(mySMSCore);
            WriteMessageTo_View v = new WriteMessageTo_View(p);
            p.Start(this);
            WriteMessageTo_View myWriteMessageTo_View = p.View;
            Log.Presenter("WriteMessage ClickButtonAddress");
        }

        public void SetTextAddress(string text)
        {
            Log.Presenter("WriteMessage SetTextAddress");
            myAddress = text;
            // A null address becomes empty, so UpdatePhonebook can split it. An empty address then
            // leaves no recipients.
            if (myAddress == null) myAddress = string.Empty;
            UpdatePhonebook();
            myView.Synchronize();
        }

        public void SetTextBody(string text)
        {
            // Only stores the text; the part count is recomputed separately through CalculateChar.
            myBody = text;
            myView.Synchronize();
        }

        public void ClickButtonSend()
        {
            // Spaces around a number and empty items are skipped, as the recipient list skips
            // them; with no recipient at all, the empty item fails the length check.
            myAddress = myAddress.Trim(';');
            string[] items = myAddress.Split(';');
            foreach (string rawItem in items)
            {
                string item = rawItem.Trim();
                if (item.Length == 0 && myPhonebook.Count > 0) continue;
                string nr;
                // One leading '+' is dropped before the checks. For example, "+4612" is checked as
                // "4612": length 4 is within 3 to 20, and only digits, '#' and '*' are accepted.
                // The first failing item shows an error and returns, leaving the window open and
                // nothing sent.
                if (item.StartsWith("+"))
                {
                    nr = item.Substring(1);
                }
                else
                {
                    nr = item;
                }
                if (nr.Length < 3 || nr.Length > 20)
                {
                    string str = Messages.WriteMessages_Error_DestinationNumberInvalidLength;
                    string capt = MiscStrings.ApplicationName;
                    MessageDisplay.ShowStatusMessage(str, capt, MessageDisplay.Severity.Error);
                    return;
                }
                foreach (char c in nr)
                {
                    if ((c >= '0' && c <= '9') || c == '#' || c == '*')
                    {
                        continue;
                    }
                    string str = Messages.WriteMessages_Error_DestinationNumberContainsInvalidCharacters;
                    string capt = MiscStrings.ApplicationName;
                    MessageDisplay.ShowStatusMessage(str, capt, MessageDisplay.Severity.Error);
                    return;
                }
            }
            DialogResult result = DialogResult.Yes;
            // Confirmation is asked only when the last CalculateChar counted more than one part.
            // Declining returns with the window still open.
            if (blocks > 1)
            {
                string promptTxt = string.Format(Messages.WriteMessages_Message_ConfirmSend, blocks.ToString());
                result = MessageBox.Show(promptTxt, MiscStrings.MessageBoxCaption_ConfirmSend, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);
            }
            Log.Presenter("WriteMessage ClickButtonSend");
            if (result == DialogResult.Yes)
            {
                // Recipients come from the phonebook list, which SetTextAddress keeps in step with
                // the address text, not from the text checked above.
                mySMSCore.MessageCenter.Send(myPhonebook, myBody, myStatusReport);
            }
            else
            {
                return;
            }
            myView.Stop();
        }

        public object ClickMenuHelp(object sender, string HelpPage)
        {
            return null;
        }

        public string CalculateChar(string text)
        {
            // Counters are reset so each call counts from scratch.
            blocks = 1;
            leftover = 0;
            // An empty 7-bit result means some character has no GSM mapping. In that case the text
            // is 8-bit when every character is at most 255, and Unicode otherwise. An empty text
            // also gets an empty 7-bit result and so counts as 8-bit, with 140 characters left.
            byte[] _g7Bit = Encode7Bit(text);
            MessageFormat _encoding;
            if (_g7Bit.Length > 0)
            {
                _encoding = MessageFormat.MsgGsm7Bit;
                myMaxLength = 1530;
            }
            else
            {
                byte[] _8Bit = Encode8Bit(text);
                if (_8Bit.Length == text.Length)
                {
                    _encoding = MessageFormat.MsgGsm8Bit;
                    myMaxLength = 1340;
                }
                else
                {
                    myMaxLength = 670;
                    _encoding = MessageFormat.MsgGsmUnicode;
                }
            }
            // A single part holds up to 160, 140 or 70 characters; longer texts use parts of 153,
            // 134 or 67. For example, 200 characters in 7-bit: 200 is more than 153, so blocks
            // becomes 2 and 47 remain, giving 153 minus 47, which is 106 left. Exactly 306
            // characters gives 2 parts with 0 left. Counts use the string's length in characters.
            if (_encoding == MessageFormat.MsgGsm7Bit)
            {
                if ((leftover = text.Length) <= 160)
                    leftover = 160 - leftover;
                else
                {
                    while (leftover > 153)
                    {
                        ++blocks;
                        leftover -= 153;
                    }
                    leftover = 153 - leftover;
                }
            }
            else if (_encoding == MessageFormat.MsgGsm8Bit)
            {
                if ((leftover = text.Length) <= 140)
                    leftover = 140 - leftover;
                else
                {
                    while (leftover > 134)
                    {
                        ++blocks;
                        leftover -= 134;
                    }
                    leftover = 134 - leftover;
                }
            }
            else
            {
                if ((leftover = text.Length) <= 70)
                    leftover = 70 - leftover;
                else
                {
                    while (leftover > 67)
                    {
                        ++blocks;
                        leftover -= 67;
                    }
                    leftover = 67 - leftover;
                }
            }
            // More than ten parts means the text is longer than ten full parts. The body is then
            // cut to 1530, 1340 or 670 characters for its encoding, and the view is refreshed with
            // it.
            if (blocks > 10)
            {
                if (_encoding == MessageFormat.MsgGsm7Bit)
                {
                    myBody = myBody.Substring(0, 1530);
                }
                else if (_encoding == MessageFormat.MsgGsm8Bit)
                {
                    myBody = myBody.Substring(0, 1340);
                }
                else if (_encoding == MessageFormat.MsgGsmUnicode)
                {
                    myBody = myBody.Substring(0, 670);
                }
                myView.SynchronizeMessage();
            }
            // The returned text reports the part count and the characters left, as computed above.
            string _charLeftStr = string.Format(Messages.WriteMessages_Message_RemainingCharacters, blocks.ToString(), leftover.ToString());
            return _charLeftStr;
        }

        private byte[] Encode7Bit(string text)
        {
            // Big-endian UTF-16 without a byte-order mark gives two bytes per character, high byte
            // first, which is the layout UnicodeToGsm reads.
            UnicodeEncoding _enc = new UnicodeEncoding(true, false);
            Byte[] _unicode = _enc.GetBytes(text);
            byte[] _g7Bit = UnicodeToGsm(_unicode);
            return _g7Bit;
        }

        private byte[] Encode8Bit(string text)
        {
            // Only the length of the result matters to CalculateChar. It equals the text length
            // when every character fits in a byte, and is two longer otherwise.
            bool _is8Bit = true;
            foreach (char c in text)
            {
                int _val = (int)c;
                if (_val > (int)Byte.MaxValue || _val < (int)Byte.MinValue)
                {
                    _is8Bit = false;
                    break;
                }
            }
            if (_is8Bit)
            {
                return new byte[text.Length];
            }
            return new byte[text.Length + 2];
        }

        private byte[] Encode16Bit(string text)
        {
            UnicodeEncoding _enc = new UnicodeEncoding(true, false);
            Byte[] _unicode = _enc.GetBytes(text);
            return _unicode;
        }

        private static byte[] UnicodeToGsm(byte[] unicode)
        {
            // Sized at two bytes per character, which is enough because each character yields at
            // most two GSM bytes.
            byte[] gmsBytes = new byte[unicode.Length];

            int i = 0;
            int j = 0;
            for (i = 0; i < unicode.Length; i += 2)
            {
                bool fFound = false;
                // Rebuilds one 16-bit code unit from the high and low byte pair.
                short uc = (short)(unicode[i] << 8);
                uc |= unicode[i + 1];

                /* Step 1: Look in extended table */
                for (int k = 0; k < SmsUtilities.unicodeEscapeTable.Length; ++k)
                {
                    if (SmsUtilities.unicodeEscapeTable[k] == uc)
                    {
                        // Characters in the escape table produce two bytes, 0x1B followed by the
                        // mapped byte. The shared ++j below moves past the second byte.
                        gmsBytes[j++] = 0x1B;
                        gmsBytes[j] = SmsUtilities.gsmEscapeTable[k];
                        fFound = true;
                        break;
                    }
                }

                /* Step 2: Look in regular table */
                if (!fFound)
                {
                    for (int k = 0; k < SmsUtilities.gsmToUnicodeTable.Length; ++k)
                    {
                        if (SmsUtilities.gsmToUnicodeTable[k] == uc)
                        {
                            // In the regular table, the position of the match is itself the GSM
                            // byte.
                            gmsBytes[j] = (byte)k;
                            fFound = true;
                            break;
                        }
                    }
                    if (!fFound)
                    {
                        // Any character in neither table makes the whole conversion return an
                        // empty array, which CalculateChar reads as "not 7-bit".
                        return new byte[] { };
                    }
                }
                ++j;
            }

            // Only the j bytes actually written are returned.
            byte[] convertedBytes = new byte[j];
            System.Array.Copy(gmsBytes, convertedBytes, j);
            return convertedBytes;
        }

        // //////////////////////////////////////////////////////////////////

        public void CenterOnMessagesView()
        {
        }

    }
}
