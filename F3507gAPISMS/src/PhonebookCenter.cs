/*
 * Keeps two in-memory phonebooks: a SIM book read from and written through the card, and a saved
 * book loaded from and exported to an XML file. SIM edits call the card's Write or Delete before
 * the list changes, and saved-book edits rewrite the whole file. The active-book flag chooses
 * which list index-based deletes, sorting and imports work on, and copies go to the other book.
 * Start must run once to load the file, subscribe to card changes and read the SIM; listeners
 * learn of changes through four propagate objects.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;

using Semc.MobileComputing.Pcsw.Card;
using Semc.MobileComputing.Pcsw.Card.Resources;

namespace F3507gAPI_SMS
{
    /// <summary>
    /// Model of the phonebooks: the SIM book, mirrored to the card's SIM phonebook, and the saved
    /// book, kept in a local file. Changes are told through the four change signals.
    /// </summary>
    public class PhonebookCenter
    {
        private SMSCore myCore;
        private PhonebookCacheCollection mySimPhonebook = new PhonebookCacheCollection();
        private PhonebookCacheCollection mySavedPhonebook = new PhonebookCacheCollection();
        /// <summary>
        /// True by default, so the SIM book is active until a caller switches; TheActiveBook and
        /// every index-based operation follow this flag.
        /// </summary>
        private bool mySimPhonebookActive = true;

        private PhonebookCardChangePropagate myCardChangedPropagate = new PhonebookCardChangePropagate();
        private PhonebookSimDataChangePropagate mySimDataChangePropagate = new PhonebookSimDataChangePropagate();
        private PhonebookSimProgressPropagate mySimProgressPropagate = new PhonebookSimProgressPropagate();
        private PhonebookSavedDataChange mySavedDataChange = new PhonebookSavedDataChange();
        /// <summary>
        /// Last percent set by SetSimProgress; only copies and imports into the SIM book change it.
        /// </summary>
        private int mySimProgress;

        /// <summary>
        /// A pending change: the type and entries gathered through SetMirrorChangeType and
        /// AddPhonebookChangeEntry are used by UpdateActiveStorage and emptied only by
        /// ClearPhonebookChangeData.
        /// </summary>
        private PhonebookMirrorChangeType myChangeType;
        private PhonebookCacheCollection myChangeEntries = new PhonebookCacheCollection();

        public PhonebookCenter(SMSCore core)
        {
            myCore = core;
        }

        public PhonebookCardChangePropagate CardChangedPropagate { get { return myCardChangedPropagate; } }
        public PhonebookSimDataChangePropagate SimDataChangePropagate { get { return mySimDataChangePropagate; } }
        public PhonebookSimProgressPropagate SimProgressPropagate { get { return mySimProgressPropagate; } }
        public PhonebookSavedDataChange SavedDataChange { get { return mySavedDataChange; } }

        /// <summary>Percent done of the running SIM update, told through SimProgressPropagate.</summary>
        public int SimProgress { get { return mySimProgress; } }

        public bool IsSimPhonebookActive
        {
            get { return mySimPhonebookActive; }
            set { mySimPhonebookActive = value; }
        }

        public PhonebookCacheCollection SimPhonebook { get { return mySimPhonebook; } }
        public PhonebookCacheCollection SavedPhonebook { get { return mySavedPhonebook; } }

        public PhonebookCacheCollection TheActiveBook
        {
            get { return mySimPhonebookActive ? mySimPhonebook : mySavedPhonebook; }
        }

        public int SimBookSize { get { return mySimPhonebook.Count; } }

        /// <summary>
        /// Needs both an inserted card and a Ready lock; a SIM still waiting for its PIN counts as
        /// unavailable, so SIM reads and writes are skipped.
        /// </summary>
        public bool SimAvailable
        {
            get
            {
                return myCore.CardCore.Startup.Inserted.IsInserted
                    && (myCore.CardCore.Hardware.Lock.Lock == LockType.Ready);
            }
        }

        /// <summary>
        /// An unavailable SIM is tested before emptiness, so an active SIM book with no SIM gives
        /// Unavailable, not Inactive; an empty saved book gives Inactive.
        /// </summary>
        public PhonebookDataState ActiveBookState
        {
            get
            {
                if (mySimPhonebookActive && !SimAvailable)
                    return PhonebookDataState.Unavailable;
                if (TheActiveBook.Count == 0)
                    return PhonebookDataState.Inactive;
                return mySimPhonebookActive ? PhonebookDataState.Retrieved : PhonebookDataState.Saved;
            }
        }

        public static string SavedPhonebookFilePath
        {
            get { return SMSCore.GetFilePath(true) + @"\Phonebook.xml"; }
        }

        /// <summary>
        /// The saved file is loaded before subscribing. Only XmlException is caught, which includes
        /// ReadBook's wrong-root case; the saved book then starts empty, and other read errors
        /// propagate out of Start.
        /// </summary>
        public void Start()
        {
            if (File.Exists(SavedPhonebookFilePath))
            {
                try
                {
                    mySavedPhonebook.AddRange(ReadBook(SavedPhonebookFilePath));
                }
                catch (XmlException)
                {
                    Log.Error("PhonebookCenter saved phonebook unreadable");
                }
            }
            myCore.CardCore.Startup.Inserted.Subscribe(new EventHandler(OnCardInserted));
            // Lock changes use the same handler as insertion, so unlocking the SIM reloads its
            // phonebook.
            myCore.CardCore.Hardware.Lock.Subscribe(new EventHandler(OnCardInserted));
            ReadSimPhonebook();
        }

        /// <summary>Reads the SIM phonebook from the card into the SIM book.</summary>
        public void ReadSimPhonebook()
        {
            // Cleared first, so without a usable SIM the book ends empty and listeners are told
            // false.
            mySimPhonebook.Clear();
            if (SimAvailable)
            {
                mySimPhonebook.AddRange(myCore.CardCore.Phonebook.Read());
            }
            mySimDataChangePropagate.Notify(SimAvailable);
        }

        /// <summary>The SIM was inserted, removed, locked or unlocked: its phonebook is read again.</summary>
        private void OnCardInserted(object sender, EventArgs e)
        {
            ReadSimPhonebook();
            // The card-changed signal follows the data signal, so listeners of either see the
            // reloaded contents.
            myCardChangedPropagate.Notify(SimAvailable);
        }

        /// <summary>
        /// Copies of the entries of both books whose name starts with partialName, sorted by name.
        /// </summary>
        public PhonebookCacheCollection LookupContacts(string partialName, PhonebookSortType sortType)
        {
            PhonebookCacheCollection found = new PhonebookCacheCollection();
            // A contact held in both books appears twice; copies keep SimIndex, so a SIM hit still
            // names its slot.
            foreach (PhonebookCacheCollection book in new PhonebookCacheCollection[] { mySimPhonebook, mySavedPhonebook })
            {
                foreach (PhonebookEntry entry in book)
                {
                    // An empty partialName matches every entry.
                    if (entry.Name.StartsWith(partialName, StringComparison.CurrentCultureIgnoreCase))
                        found.Add(new PhonebookEntry(entry.Name, entry.Type, entry.Number, entry.SimIndex));
                }
            }
            found.Sort(delegate (PhonebookEntry a, PhonebookEntry b) { return string.Compare(a.Name, b.Name, StringComparison.CurrentCultureIgnoreCase); });
            return found;
        }

        /// <summary>Sorts the active book by column 0 (name), 1 (type) or 2 (number).</summary>
        public void SortActiveBook(int column, bool descending)
        {
            // Sorts the list in place, so indexes later passed to DeleteEntries or CopyEntries
            // refer to the new order.
            TheActiveBook.Sort(delegate (PhonebookEntry a, PhonebookEntry b)
            {
                int result = string.Compare(Field(a, column), Field(b, column), StringComparison.CurrentCultureIgnoreCase);
                // Descending just negates the comparison; numbers compare as text, so column 2
                // descending puts "9" before "10".
                return descending ? -result : result;
            });
        }

        private static string Field(PhonebookEntry entry, int column)
        {
            // Any column other than 0 or 1 sorts by number.
            return column == 0 ? entry.Name : (column == 1 ? entry.Type : entry.Number);
        }

        /// <summary>
        /// False, after telling the user, when there is no SIM or the SIM phonebook is full.
        /// </summary>
        public bool CheckSimAccessPossible()
        {
            PhonebookViewControlText error;
            // Full means the SIM book's count has reached the card's TotalEntryCount; e.g. 250
            // entries on a 250-slot SIM gives SimPhonebookFull.
            if (!SimAvailable)
                error = PhonebookViewControlText.Error_SimUpdateFailed;
            else if (mySimPhonebook.Count >= myCore.CardCore.Phonebook.PhonebookData.TotalEntryCount)
                error = PhonebookViewControlText.Error_SimPhonebookFull;
            else
                return true;

            // Without a presenter or view no popup is shown, but false is still returned.
            if (myCore.PhonebookPresenter != null && myCore.PhonebookPresenter.View != null)
                myCore.PhonebookPresenter.View.PopupErrorInfoMessage(error);
            return false;
        }

        /// <summary>
        /// A SIM name holds NameFieldLength characters with type None, two fewer with any other
        /// type.
        /// </summary>
        public bool NameLengthOkForType(PhonebookEntry entry)
        {
            // E.g. NameFieldLength 14 allows 14 characters for type None and 12 for any other
            // type.
            int maxLength = myCore.CardCore.Phonebook.PhonebookData.NameFieldLength;
            if (entry.Type != MiscStrings.PhonebookEntryType_None)
                maxLength -= 2;
            return entry.Name.Length <= maxLength;
        }

        public bool ProcessNewEntryAdd(PhonebookEntry entry, bool toSim)
        {
            if (toSim)
            {
                // The card write comes first; if it fails neither book changes and false is
                // returned.
                if (!myCore.CardCore.Phonebook.Write(entry))
                    return false;
                mySimPhonebook.Add(entry);
                mySimDataChangePropagate.Notify(true);
            }
            else
            {
                mySavedPhonebook.Add(entry);
                // The saved path returns true unless writing the file throws; the file is
                // rewritten whole.
                SaveSavedPhonebook();
            }
            return true;
        }

        public void ClearPhonebookChangeData()
        {
            myChangeEntries.Clear();
        }

        public void SetMirrorChangeType(PhonebookMirrorChangeType changeType)
        {
            myChangeType = changeType;
        }

        public void AddPhonebookChangeEntry(PhonebookEntry entry)
        {
            myChangeEntries.Add(entry);
        }

        /// <summary>
        /// Writes the collected changes to the active book's storage: the card for the SIM book,
        /// the file for the saved book.
        /// </summary>
        public void UpdateActiveStorage()
        {
            if (mySimPhonebookActive)
            {
                // Only Modified changes are written to the card; other change types just notify. A
                // failed write is logged per entry and the loop goes on.
                if (myChangeType == PhonebookMirrorChangeType.Modified)
                {
                    foreach (PhonebookEntry entry in myChangeEntries)
                    {
                        if (!myCore.CardCore.Phonebook.Write(entry))
                            Log.Error("PhonebookCenter SIM write failed " + entry.SimIndex);
                    }
                }
                mySimDataChangePropagate.Notify(true);
            }
            else
            {
                // The file is rewritten from the saved list as it stands; myChangeEntries is not
                // consulted here, so the edits must already be in mySavedPhonebook.
                SaveSavedPhonebook();
            }
        }

        /// <summary>Deletes the entries at the given indexes of the active book.</summary>
        public void DeleteEntries(List<int> indexes)
        {
            PhonebookCacheCollection book = TheActiveBook;
            // Entries are resolved from all indexes before any removal, since removing shifts
            // later indexes; e.g. deleting indexes 0 and 1 removes the first two entries, not the
            // first and third.
            List<PhonebookEntry> entries = new List<PhonebookEntry>();
            foreach (int i in indexes)
                entries.Add(book[i]);
            RemoveEntries(book, entries);
            AfterChange(book);
        }

        /// <summary>
        /// Copies (or moves) the entries at the given indexes of the active book to the other
        /// book. Entries the SIM can't take are left out and counted.
        /// </summary>
        public void CopyEntries(List<int> indexes, bool move, out int ignoredFull, out int ignoredNameTooLong)
        {
            PhonebookCacheCollection source = TheActiveBook;
            PhonebookCacheCollection target = mySimPhonebookActive ? mySavedPhonebook : mySimPhonebook;
            List<PhonebookEntry> done = new List<PhonebookEntry>();
            ignoredFull = 0;
            ignoredNameTooLong = 0;
            for (int i = 0; i < indexes.Count; i++)
            {
                PhonebookEntry entry = source[indexes[i]];
                // The copy gets SimIndex -1, while the source entry itself is kept for a later
                // move.
                PhonebookEntry copy = new PhonebookEntry(entry.Name, entry.Type, entry.Number, -1);
                // Only entries that were added are recorded, so a move leaves skipped entries in
                // the source.
                if (AddTo(target, copy, ref ignoredFull, ref ignoredNameTooLong))
                    done.Add(entry);
                // E.g. 3 indexes give 33, 66 and 100; progress is signalled only when the target
                // is the SIM book.
                SetSimProgress(target, (100 * (i + 1)) / indexes.Count);
            }
            if (move)
                RemoveEntries(source, done);
            // Both books are refreshed because a move changes the source as well as the target.
            AfterChange(mySimPhonebook);
            AfterChange(mySavedPhonebook);
        }

        /// <summary>
        /// Adds the entries of a phonebook file to the active book: merge adds those not there
        /// yet, replace empties the book first. Throws XmlException for a file that is no
        /// phonebook.
        /// </summary>
        public void ImportBook(string fileName, bool replace, out int ignoredFull, out int ignoredNameTooLong)
        {
            // The file is read before the book is touched, so a bad file throws with the book
            // unchanged.
            PhonebookCacheCollection entries = ReadBook(fileName);
            PhonebookCacheCollection book = TheActiveBook;
            ignoredFull = 0;
            ignoredNameTooLong = 0;
            if (replace)
                RemoveEntries(book, new List<PhonebookEntry>(book));
            for (int i = 0; i < entries.Count; i++)
            {
                // Merge skips entries whose name and number already match one in the book; replace
                // adds every entry, duplicates in the file included.
                if (replace || IndexOf(book, entries[i]) < 0)
                    AddTo(book, entries[i], ref ignoredFull, ref ignoredNameTooLong);
                // An empty file skips the loop, so the division by entries.Count never runs.
                SetSimProgress(book, (100 * (i + 1)) / entries.Count);
            }
            AfterChange(book);
        }

        public void ExportBook(string fileName, List<PhonebookEntry> entries)
        {
            XmlDocument document = new XmlDocument();
            XmlElement root = document.CreateElement("Phonebook");
            document.AppendChild(root);
            foreach (PhonebookEntry entry in entries)
            {
                XmlElement element = document.CreateElement("Entry");
                element.SetAttribute("Name", entry.Name);
                element.SetAttribute("Type", entry.Type);
                element.SetAttribute("Number", entry.Number);
                root.AppendChild(element);
            }
            // File.Create overwrites an existing file; only name, type and number are written, so
            // SIM indexes are not kept.
            using (FileStream stream = File.Create(fileName))
                document.Save(stream);
        }

        public static PhonebookCacheCollection ReadBook(string fileName)
        {
            XmlDocument document = new XmlDocument();
            using (FileStream stream = File.OpenRead(fileName))
                document.Load(stream);
            // Only the root name is checked; Entry elements at any depth under it are read.
            if (document.DocumentElement.Name != "Phonebook")
                throw new XmlException("Not a phonebook: " + fileName);
            PhonebookCacheCollection book = new PhonebookCacheCollection();
            foreach (XmlElement element in document.DocumentElement.GetElementsByTagName("Entry"))
            {
                // Entries read from a file get SimIndex -1.
                book.Add(new PhonebookEntry(element.GetAttribute("Name"), element.GetAttribute("Type"),
                    element.GetAttribute("Number"), -1));
            }
            return book;
        }

        private static int IndexOf(PhonebookCacheCollection book, PhonebookEntry entry)
        {
            // Name and number must match exactly, case included; type is ignored.
            return book.FindIndex(delegate (PhonebookEntry e) { return e.Name == entry.Name && e.Number == entry.Number; });
        }

        private bool AddTo(PhonebookCacheCollection book, PhonebookEntry entry, ref int ignoredFull, ref int ignoredNameTooLong)
        {
            // Only the SIM book has limits; adds to the saved book always succeed here.
            if (book == mySimPhonebook)
            {
                // Name length is checked before the card is tried, so a long name counts as
                // ignoredNameTooLong even on a full or absent SIM.
                if (!NameLengthOkForType(entry))
                {
                    ignoredNameTooLong++;
                    return false;
                }
                // No usable SIM, or any failed card write, is counted as full.
                if (!SimAvailable || !myCore.CardCore.Phonebook.Write(entry))
                {
                    ignoredFull++;
                    return false;
                }
            }
            book.Add(entry);
            return true;
        }

        private void RemoveEntries(PhonebookCacheCollection book, List<PhonebookEntry> entries)
        {
            foreach (PhonebookEntry entry in entries)
            {
                // The card's Delete result isn't checked; the entry leaves the list either way.
                if (book == mySimPhonebook)
                    myCore.CardCore.Phonebook.Delete(entry);
                book.Remove(entry);
            }
        }

        private void SetSimProgress(PhonebookCacheCollection book, int percent)
        {
            if (book == mySimPhonebook)
            {
                mySimProgress = percent;
                // The flag is true while work goes on and false once 100 is reached.
                mySimProgressPropagate.Notify(percent < 100);
            }
        }

        private void AfterChange(PhonebookCacheCollection book)
        {
            // SIM changes are already on the card, so only listeners are told; saved changes are
            // written to the file here.
            if (book == mySimPhonebook)
                mySimDataChangePropagate.Notify(true);
            else
                SaveSavedPhonebook();
        }

        private void SaveSavedPhonebook()
        {
            // Writes every saved entry, then signals listeners.
            ExportBook(SavedPhonebookFilePath, mySavedPhonebook);
            mySavedDataChange.Notify(true);
        }
    }
}
