/*
 * Converts the card's PLMN list into PLMNData entries when the args are built, and derives the
 * error code from whether any were found.
 */
using System;
using System.Collections.Generic;

namespace F3507gAPI
{
    /// <summary>Result of the operator search started with GetPLMNSelection.</summary>
    public class PLMNsIdentifiedEventArgs : EventArgs
    {
        private List<PLMNData> myPLMNList = new List<PLMNData>();
        private int myErrorCode;

        internal PLMNsIdentifiedEventArgs(Core_EricssonWirelessDevice myDevice)
        {
            foreach (Semc.MobileComputing.Pcsw.Card.PlmnEntry entry in myDevice.CardCore.Network.PLMN.PlmnList)
            {
                // rat as SetPLMNSelectionMode takes it: 0 GSM, 1 WCDMA.
                PLMNData data;
                data.networkCode = entry.NetworkCode;
                // Only Gsm maps to 0; every other card RAT value becomes 1.
                data.rat = (entry.Rat == Semc.MobileComputing.Pcsw.Card.RATType.Gsm) ? 0 : 1;
                myPLMNList.Add(data);
            }
            // An empty search result is reported as NO_SERVICE with an empty list; one or more
            // entries give SUCCESS.
            myErrorCode = (myPLMNList.Count > 0) ? (int)Errors.SUCCESS : (int)Errors.NO_SERVICE;
        }

        public List<PLMNData> PLMNList
        {
            // Returns the list itself, so changes a caller makes to it show in these args.
            get { return myPLMNList; }
        }

        public int ErrorCode
        {
            get { return myErrorCode; }
        }
    }
}
