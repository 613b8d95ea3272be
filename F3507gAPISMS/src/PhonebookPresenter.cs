/*
 * Drives the phonebook window from the PhonebookCenter held by SMSCore. Start creates the view
 * once, subscribes to the center's change and progress notifications, and shows the active book.
 * Each refresh goes through ShowActiveBook, which updates the book selector and status, copies the
 * active book into myGridData and resynchronizes the grid. Menu and toolbar handlers read the
 * selected rows as indexes into myGridData and pass them to the center as positions in the active
 * book, which holds because each refresh copies that book in order. ClickClose drops the
 * subscriptions and the view, so a later Start builds a fresh view.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Xml;

using Semc.MobileComputing.Pcsw.Card;
using Semc.MobileComputing.Pcsw.Card.Resources;

namespace F3507gAPI_SMS
{
    /// <summary>
    /// Presenter of the phonebook window: shows the active book of PhonebookCenter and carries
    /// out every action of PhonebookView.
    /// </summary>
    public class PhonebookPresenter
    {
        private SMSCore myCore;
        private PhonebookView myView;
        /// <summary>
        /// Copy of the active book, replaced as a whole by ReplicateActiveBook; grid row i is
        /// myGridData[i], so the list must be refreshed after any change to the book before row
        /// indexes are used again.
        /// </summary>
        private List<PhonebookEntry> myGridData = new List<PhonebookEntry>();
        /// <summary>
        /// One sort glyph per column, in the order Name, Type, Number as mapped in
        /// ClickDataGridColHeader; after a header click at most one entry is not None. The array
        /// itself is handed to the view, not a copy.
        /// </summary>
        private SortOrder[] mySortGlyphs = new SortOrder[] { SortOrder.None, SortOrder.None, SortOrder.None };
        /// <summary>
        /// Stays -1 until ClickMenuEditModify stores the first selected row; no other method here
        /// changes it.
        /// </summary>
        private int myEditingIndex = -1;
        /// <summary>
        /// Row of the last find hit, or -1 so the next search starts at row 0; reset when the find
        /// text changes or a search finds nothing.
        /// </summary>
        private int myFindIndex = -1;

        public PhonebookPresenter(SMSCore core)
        {
            Log.Presenter("PhonebookPresenter constructor");
            myCore = core;
        }

        internal PhonebookView View
        {
            get { return myView; }
        }

        /// <summary>The entries the grid shows, in the order of the active book.</summary>
        public object GridDisplayData
        {
            get { return myGridData; }
        }

        /// <summary>Index in the active book of the entry being modified.</summary>
        public int PbEditingIndex
        {
            get { return myEditingIndex; }
        }

        /// <summary>
        /// Read through myCore on every use rather than cached.
        /// </summary>
        private PhonebookCenter Center
        {
            get { return myCore.PhonebookCenter; }
        }

        public void Start()
        {
            // The view and the four subscriptions are created only on the first Start, or the
            // first after ClickClose, so repeated calls do not subscribe the handlers twice.
            if (myView == null)
            {
                myView = new PhonebookView(this);
                Center.SimDataChangePropagate.SubscribeInternal(OnBookChanged);
                Center.SavedDataChange.SubscribeInternal(OnBookChanged);
                Center.CardChangedPropagate.SubscribeInternal(OnBookChanged);
                Center.SimProgressPropagate.SubscribeInternal(OnSimProgress);
            }
            myView.Start();
            // Refreshes even when the view already existed, so a reopened window shows the current
            // book.
            ShowActiveBook();
        }

        public SortOrder[] ReturnCurrentSortOrderGlyphs()
        {
            return mySortGlyphs;
        }

        /// <summary>Makes the grid data a copy of the active book; the grid is detached first.</summary>
        public void ReplicateActiveBook()
        {
            // Within this class each call is followed by myView.Synchronize, after the grid has
            // been disconnected and myGridData swapped.
            myView.Disconnect();
            // A new list rather than the center's own, so later changes to the active book reach
            // the grid only at the next copy.
            myGridData = new List<PhonebookEntry>(Center.TheActiveBook);
        }

        private void ShowActiveBook()
        {
            // simCount is the center's SIM book size and simSize the card's total entry count; all
            // three counts go to the selector whichever book is active.
            int simCount = Center.SimBookSize;
            int simSize = myCore.CardCore.Phonebook.PhonebookData.TotalEntryCount;
            int savedCount = Center.SavedPhonebook.Count;
            if (Center.IsSimPhonebookActive)
                myView.ShowSimPhonebookSelected(simCount, simSize, savedCount);
            else
                myView.ShowSavedPhonebookSelected(simCount, simSize, savedCount);
            myView.ShowPhonebookStatus(Center.IsSimPhonebookActive ? PhonebookType.SIM : PhonebookType.Saved,
                Center.ActiveBookState);
            ReplicateActiveBook();
            myView.Synchronize();
            // Toolbar item buttons start disabled after every refresh; SelectionChanged enables
            // them once rows are selected.
            myView.EnableToolbarItemButtons(false);
        }

        private void OnBookChanged(object sender, EventArgs e)
        {
            // Does nothing while no view exists.
            if (myView != null)
                ShowActiveBook();
        }

        private void OnSimProgress(object sender, EventArgs e)
        {
            if (myView != null)
            {
                // The bar is visible only while the center reports its SIM progress as valid; the
                // value is set either way.
                myView.ShowProgressBar(Center.SimProgressPropagate.IsValid);
                myView.SetProgressBarValue(Center.SimProgress);
            }
        }

        private List<int> SelectedIndexes()
        {
            List<int> indexes = new List<int>();
            // Scans every grid row, so indexes come out ascending; the list is empty when nothing
            // is selected or the grid has no rows.
            for (int i = 0; i < myGridData.Count; i++)
            {
                if (myView.IsRowSelected(i))
                    indexes.Add(i);
            }
            return indexes;
        }

        /// <summary>The selected rows, or null after telling the user that nothing is selected.</summary>
        private List<int> SelectedIndexesOrError()
        {
            List<int> indexes = SelectedIndexes();
            if (indexes.Count == 0)
            {
                myView.PopupErrorInfoMessage(PhonebookViewControlText.Error_NothingSelected);
                return null;
            }
            return indexes;
        }

        // ////////////////////////////////////////////////////////////////// view events

        public void ClickSimPhonebookIcon()
        {
            Log.Presenter("Phonebook ClickSimPhonebookIcon");
            Center.IsSimPhonebookActive = true;
            ShowActiveBook();
        }

        public void ClickSavedPhonebookIcon()
        {
            Log.Presenter("Phonebook ClickSavedPhonebookIcon");
            Center.IsSimPhonebookActive = false;
            ShowActiveBook();
        }

        public void ChangeFindTextString()
        {
            // Any edit of the find text restarts the search from the top and resets the button
            // caption.
            myFindIndex = -1;
            myView.SetFindControlCaptions(PhonebookViewControlText.Find);
        }

        public void ClickDataGridColHeader(string headerText, SortOrder currentOrder)
        {
            int column;
            // The header caption picks column 0, 1 or 2; any other header is ignored.
            if (headerText == MiscStrings.PhonebookColHeader_Name)
                column = 0;
            else if (headerText == MiscStrings.PhonebookColHeader_Type)
                column = 1;
            else if (headerText == MiscStrings.PhonebookColHeader_Number)
                column = 2;
            else
                return;
            // The header grid sorts its own (empty) rows on a click and so turns the glyph it
            // passes; the order shown last is taken from this presenter instead.
            SortOrder order = (mySortGlyphs[column] == SortOrder.Ascending) ? SortOrder.Descending : SortOrder.Ascending;
            // Example: Name last shown Ascending becomes Descending, so SortActiveBook gets (0,
            // true); any other state, None included, gives Ascending and false.
            Center.SortActiveBook(column, order == SortOrder.Descending);
            // A fresh array clears the other columns' glyphs, so only the sorted column keeps one.
            mySortGlyphs = new SortOrder[] { SortOrder.None, SortOrder.None, SortOrder.None };
            mySortGlyphs[column] = order;
            ReplicateActiveBook();
            myView.Synchronize();
            myView.EnableToolbarItemButtons(false);
        }

        public void CellContentDoubleClick()
        {
            ClickMenuEditModify();
        }

        public void SelectionChanged()
        {
            // Ignored while no view exists or its grid is not connected.
            if (myView != null && myView.GridIsConnected)
                myView.EnableToolbarItemButtons(SelectedIndexes().Count > 0);
        }

        public void ClickMenuFileExport()
        {
            string fileName = myView.ReturnExportFileName();
            // A null or empty file name ends the export with no message.
            if (string.IsNullOrEmpty(fileName))
                return;
            List<PhonebookEntry> entries = new List<PhonebookEntry>();
            foreach (int i in SelectedIndexes())
                entries.Add(myGridData[i]);
            // With no row selected, the whole grid is exported in grid order.
            if (entries.Count == 0)
                entries.AddRange(myGridData);
            Center.ExportBook(fileName, entries);
        }

        public void ClickMenuFileImportMerge()
        {
            Import(false);
        }

        public void ClickMenuFileImportReplace()
        {
            Import(true);
        }

        private void Import(bool replace)
        {
            string fileName = myView.ReturnImportFileName();
            if (string.IsNullOrEmpty(fileName))
                return;
            // Checked here so a missing file gets its own message instead of reaching ImportBook.
            if (!File.Exists(fileName))
            {
                myView.PopupErrorInfoMessage(PhonebookViewControlText.Error_XmlPhonebookFileNotExists);
                return;
            }
            int ignoredFull;
            int ignoredNameTooLong;
            // Only XmlException is caught and reported as corrupt data; other exceptions from
            // ImportBook reach the caller, and after any failure no ignored-count message is
            // shown.
            try
            {
                Center.ImportBook(fileName, replace, out ignoredFull, out ignoredNameTooLong);
            }
            catch (XmlException)
            {
                myView.PopupErrorInfoMessage(PhonebookViewControlText.Error_XmlPhonebookDataCorrupted);
                return;
            }
            PopupIgnored(ignoredFull, ignoredNameTooLong);
        }

        private void PopupIgnored(int ignoredFull, int ignoredNameTooLong)
        {
            // Shows up to two messages, one for each nonzero count, with that count passed to the
            // message.
            if (ignoredFull > 0)
                myView.PopupInfoMessage(PhonebookViewControlText.Error_SimPhonebookFullEntriesIgnored, ignoredFull);
            if (ignoredNameTooLong > 0)
                myView.PopupInfoMessage(PhonebookViewControlText.Error_CopyNameTooLong, ignoredNameTooLong);
        }

        public void ClickMenuEditAddNew()
        {
            Log.Presenter("Phonebook AddNew");
            // Opens the add-new dialog with empty number and name and the mobile type, handing it
            // this presenter.
            myCore.StartPhonebookAddNewPresenter(string.Empty, string.Empty, MiscStrings.PhonebookEntryType_Mobile, this);
        }

        public void ClickMenuEditDelete()
        {
            List<int> indexes = SelectedIndexesOrError();
            if (indexes == null)
                return;
            // Only a Yes answer deletes; the prompt includes how many rows are selected.
            if (myView.PopupConfirmMessage(PhonebookViewControlText.PhonebookDeleteSelectedItems, indexes.Count) != DialogResult.Yes)
                return;
            // Grid indexes are passed as active-book indexes, which relies on myGridData being an
            // in-order copy of the active book.
            Center.DeleteEntries(indexes);
        }

        public void ClickMenuEditModify()
        {
            List<int> indexes = SelectedIndexesOrError();
            if (indexes == null)
                return;
            // With several rows selected only the first, the lowest index, is edited; its index
            // stays readable through PbEditingIndex.
            myEditingIndex = indexes[0];
            PhonebookEntry entry = myView.RetrieveRowData(myEditingIndex);
            // Arguments go number, name, type, the same order ClickMenuEditAddNew uses.
            myCore.StartPhonebookAddNewPresenter(entry.Number, entry.Name, entry.Type, this);
        }

        public void ClickMenuActionCopyTo()
        {
            CopyOrMove(false);
        }

        public void ClickMenuActionMoveTo()
        {
            CopyOrMove(true);
        }

        private void CopyOrMove(bool move)
        {
            List<int> indexes = SelectedIndexesOrError();
            if (indexes == null)
                return;
            int ignoredFull;
            int ignoredNameTooLong;
            // The skipped-entry counts come back as out values and are reported the same way as
            // after an import.
            Center.CopyEntries(indexes, move, out ignoredFull, out ignoredNameTooLong);
            PopupIgnored(ignoredFull, ignoredNameTooLong);
        }

        public void ClickMenuActionFind()
        {
            string text = myView.RetrieveFindText();
            if (string.IsNullOrEmpty(text))
                return;
            int count = myGridData.Count;
            // Starts at the row after the last hit and wraps, visiting each row once. Example: 5
            // rows and a last hit at 3 check rows 4, 0, 1, 2, 3; with myFindIndex at -1 they run 0
            // to 4. An empty grid skips the loop and reports not found.
            for (int k = 1; k <= count; k++)
            {
                int i = (myFindIndex + k) % count;
                // Name matches case-insensitively under the current culture; Number uses a plain
                // case-sensitive Contains.
                if (myGridData[i].Name.IndexOf(text, StringComparison.CurrentCultureIgnoreCase) >= 0
                    || myGridData[i].Number.Contains(text))
                {
                    myFindIndex = i;
                    myView.CancelRowSelections();
                    myView.SelectAndScrollTo(i);
                    myView.SetFindControlCaptions(PhonebookViewControlText.FindNext);
                    return;
                }
            }
            // A miss resets the search so the next Find starts from row 0.
            myFindIndex = -1;
            myView.SetFindControlCaptions(PhonebookViewControlText.Find);
            myView.PopupErrorInfoMessage(PhonebookViewControlText.Message_StringNotFound);
        }

        public void ClickMenuActionSelectAll()
        {
            myView.SelectAllRows();
        }

        public void ClickMenuActionCreateMsg()
        {
            List<int> indexes = SelectedIndexesOrError();
            if (indexes == null)
                return;
            PhonebookCacheCollection book = new PhonebookCacheCollection();
            foreach (int i in indexes)
                book.Add(new PhonebookEntry(myGridData[i].Name, myGridData[i].Number));
            myCore.StartWriteMessagePresenter(book);
        }

        public void ClickToolBarAddNew() { ClickMenuEditAddNew(); }
        public void ClickToolBarDelete() { ClickMenuEditDelete(); }
        public void ClickToolBarModify() { ClickMenuEditModify(); }
        public void ClickToolBarCopyTo() { ClickMenuActionCopyTo(); }
        public void ClickToolBarMoveTo() { ClickMenuActionMoveTo(); }
        public void ClickToolBarFind() { ClickMenuActionFind(); }
        public void ClickToolBarSelectAll() { ClickMenuActionSelectAll(); }
        public void ClickToolBarCreateMsg() { ClickMenuActionCreateMsg(); }

        public void ClickClose()
        {
            Log.Presenter("Phonebook ClickClose");
            // Removes the same four handlers Start added; clearing myView turns late notifications
            // into no-ops and lets the next Start create a new view.
            Center.SimDataChangePropagate.UnsubscribeInternal(OnBookChanged);
            Center.SavedDataChange.UnsubscribeInternal(OnBookChanged);
            Center.CardChangedPropagate.UnsubscribeInternal(OnBookChanged);
            Center.SimProgressPropagate.UnsubscribeInternal(OnSimProgress);
            myView = null;
        }

        public object ClickMenuHelp(object sender, string HelpPage)
        {
            // Always returns null after asking the core to show the given help page.
            myCore.DisplyHelp(sender, HelpPage);
            return null;
        }
    }
}
