// Stand-in for the wireless module's card library (Semc.MobileComputing.Pcsw): the SIM phonebook.
// Entries are kept in memory in numbered slots, with a size limit and a name-field length.
using System.Collections.Generic;

namespace Semc.MobileComputing.Pcsw.Card
{
    public partial interface ICardCore
    {
        PhonebookModule Phonebook { get; }
    }

    public partial class CardCore
    {
        private PhonebookModule myPhonebook;

        public PhonebookModule Phonebook
        {
            get
            {
                if (myPhonebook == null)
                    myPhonebook = new PhonebookModule(this);
                return myPhonebook;
            }
        }
    }

    public enum PhonebookSortType
    {
        ByName
    }

    public enum PhonebookMirrorChangeType
    {
        Modified
    }

    public enum PhonebookType
    {
        SimPhonebook,
        SavedPhonebook,
        SIM,
        Saved
    }

    public enum PhonebookDataState
    {
        Unavailable,
        Empty,
        Initializing,
        Retrieving,
        Modifying,
        Ready,
        ReadCompleted,
        Retrieved,
        Saved,
        Inactive
    }

    /// <summary>Texts and captions of the phonebook windows, as the SMS tool names them.</summary>
    public enum PhonebookViewControlText
    {
        File, Import, Export, Edit, AddNew, Delete, Action, Copy, CopyToSIM, CopyToSaved, Move,
        MoveToSIM, MoveToSaved, Find, FindNext, SelectAll, CreateMessage, Help, AboutWirelessManager,
        PhonebookDeleteSelectedItems, MessageBoxCaption_ConfirmAction, MessageBoxCaption_AddNewPhonebookEntry,
        Button_AddToSim, Button_AddToSaved, Button_Cancel, MenuItem_MergeWithExisting, MenuItem_ReplaceExisting,
        Message_InDevelopment, Message_StringNotFound, Error_NothingSelected, Error_NamePhoneNumberBlank,
        PhoneNumberType_Home, PhoneNumberType_Mobile, PhoneNumberType_Work, PhoneNumberType_Other,
        PhonebookView_GridView_ColumnHeader_Name, PhonebookView_GridView_ColumnHeader_Type,
        PhonebookView_GridView_ColumnHeader_Number, PhonebookAddNewWindowLabel_Name,
        PhonebookAddNewWindowLabel_Type, PhonebookAddNewWindowLabel_Number, Error_XmlPhonebookDataCorrupted,
        Error_XmlPhonebookFileNotExists, Error_SimPhonebookFullEntriesIgnored, Error_SimPhonebookFull,
        Error_AddNewEntryDuplicated, AddNewSimSuccessful, AddNewSavedSuccessful, ModifyEntryButtonText,
        ModifyWindowTitle, Error_PhoneNumberFormat, Message_ActionCompleted, Error_GeneralError,
        Error_SimUpdateFailed, Error_NameTooLong, Error_CopyNameTooLong,
        CopyToSavedPhonebookResponse, CopyToSimPhonebookResponse, MoveToSavedPhonebookResponse,
        MoveToSimPhonebookResponse, InformationCaption, ErrorCaption, ConfirmDeleteCaption,
        MsgTitleInformation, MsgTitleErrorInformation, EnterData, EditEntryType, NumberAlreadyExists,
        ErrorNameTooLongForType, ErrorPBEntryAdd, ErrorEnterData, ErrorPBEntryNumberIllegalChar
    }

    public class PhonebookEntry
    {
        public PhonebookEntry(string name, string number)
            : this(name, string.Empty, number, -1)
        {
        }

        public PhonebookEntry(string name, string type, string number, int simIndex)
        {
            Name = name;
            Type = type;
            Number = number;
            SimIndex = simIndex;
        }

        public string Name { get; set; }
        public string Type { get; set; }
        public string Number { get; set; }
        public int SimIndex { get; set; }
    }

    public class PhonebookCacheCollection : List<PhonebookEntry>
    {
    }

    public class PhonebookDataData : DataAbstractBase
    {
        /// <summary>Longest name a SIM entry holds.</summary>
        public int NameFieldLength { get; internal set; }

        /// <summary>Number of entry slots on the SIM.</summary>
        public int TotalEntryCount { get; internal set; }
    }

    public class PhonebookModule
    {
        private CardCore myCard;
        private PhonebookDataData myPhonebookData = new PhonebookDataData();
        private SortedDictionary<int, PhonebookEntry> myEntries = new SortedDictionary<int, PhonebookEntry>();

        internal PhonebookModule(CardCore card)
        {
            myCard = card;
            myPhonebookData.NameFieldLength = 24;
            myPhonebookData.TotalEntryCount = 50;
        }

        public PhonebookDataData PhonebookData { get { return myPhonebookData; } }

        /// <summary>Reads every entry of the SIM phonebook, in slot order.</summary>
        public PhonebookCacheCollection Read()
        {
            PhonebookCacheCollection book = new PhonebookCacheCollection();
            lock (myEntries)
            {
                foreach (PhonebookEntry entry in myEntries.Values)
                    book.Add(new PhonebookEntry(entry.Name, entry.Type, entry.Number, entry.SimIndex));
            }
            return book;
        }

        /// <summary>
        /// Writes the entry into its slot (SimIndex above 0 and in use) or into the first free
        /// one, and sets its SimIndex. False when the name is too long or no slot is free.
        /// </summary>
        public bool Write(PhonebookEntry entry)
        {
            if (entry.Name == null || entry.Name.Length > myPhonebookData.NameFieldLength)
                return false;
            lock (myEntries)
            {
                int index = entry.SimIndex;
                if (!myEntries.ContainsKey(index))
                {
                    index = 1;
                    while (myEntries.ContainsKey(index))
                        index++;
                    if (index > myPhonebookData.TotalEntryCount)
                        return false;
                }
                entry.SimIndex = index;
                myEntries[index] = new PhonebookEntry(entry.Name, entry.Type, entry.Number, index);
            }
            myCard.LogString(LogLevels.Trace, "CARD phonebook write " + entry.SimIndex);
            return true;
        }

        /// <summary>Empties the entry's slot. False when the slot holds nothing.</summary>
        public bool Delete(PhonebookEntry entry)
        {
            lock (myEntries)
                return myEntries.Remove(entry.SimIndex);
        }
    }
}
