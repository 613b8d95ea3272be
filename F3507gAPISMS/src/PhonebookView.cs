using System;
using System.Windows.Forms;

using System.IO;

using Semc.MobileComputing.Pcsw.Card;
using Semc.MobileComputing.Pcsw.Card.Resources;
using F3507gAPI_SMS.ViewResources;

using System.Drawing;


namespace F3507gAPI_SMS
{
    /// <summary>
    /// The PhonebookView is the phonebook UI class of the sample application.
    /// It displays the SIM and saved phonebooks and forwards user actions to
    /// its presenter.
    /// 
    /// The visual layout of the GUI elements is kept in the file named 
    /// "<class>.designer.cs".
    /// </summary>
    ///

    public partial class PhonebookView : BlankForm
    {
        // private variables

        PhonebookPresenter myPresenter;             // per MVP pattern
        /// <summary>
        /// Holds the first displayed row, captured in UNConnectGrid just before the data source is
        /// dropped.
        /// </summary>
        int currFirstRow;                           // for data grid
        /// <summary>
        /// Cleared by Disconnect before the grid is detached, and set again by Synchronize only
        /// after the rebind has finished on the UI thread.
        /// </summary>
        Boolean myGridIsConnected;                  // for data grid

        /// <summary>
        /// property provided for convenience, to get / set gridIsConnected attribute, see Disconnect, below
        /// </summary>
        public bool GridIsConnected
        {
            // Reads the flag kept by Disconnect and Synchronize; it is false from construction
            // until the first Synchronize.
            get { return myGridIsConnected; }
            set { myGridIsConnected = value; }
        }

        /// <summary>
        /// the constructor creates the GUI elements too.
        /// </summary>
        /// <param name="presenter"> linking presenter/view objects </param>
        public PhonebookView(PhonebookPresenter presenter)
        {
            // per the presenter-view modality:
            myPresenter = presenter;

            // construct the GUI elements at design time
            InitializeComponent();

            // used in connection with grid elements
            myGridIsConnected = false;

            // assign diplay background color
            dataGridViewPhonebook.BackgroundColor = ViewSkin.BackgroundColor;

            // assign toolstrip background colors
            toolStripMain.BackColor = ViewSkin.ToolStripColor;
            // The menu strip gets the same skin color as the toolbar so the two bars look like one
            // band.
            menuStripMain.BackColor = ViewSkin.ToolStripColor;

            //add the new phonebook select icons to the image list.
            imageList.Images.AddStrip(Properties.Resources.phonebooks);

            // assign images to the phonebook select toolstrip buttons
            toolStripButtonSimBookSelect.Image = imageList.Images[0];
            // AddStrip cuts the strip into 32x32 frames, the image list size set in the designer.
            // Frame 0 is the SIM book icon and frame 1 the saved book icon, so the strip must hold
            // at least two frames.
            toolStripButtonSavedBookSelect.Image = imageList.Images[1];

            // This must run after InitializeComponent, because it overwrites the designer's fixed
            // texts with localized ones.
            SetLocalizableResources();
            // This runs last so a custom icon replaces the one loaded from the form resources.
            LoadCustomImages();

        }

        /// <summary>
        /// loads a custom application icon when one is present
        /// </summary>
        public void LoadCustomImages()
        {
            // Any failure reading or parsing the file leaves the resource icon in place and never
            // stops the form from opening.
            try
            {
                // The path is resolved against the executable's folder, not the current working
                // directory.
                string imagename = Path.Combine(Application.StartupPath, @"Custom Graphics\Application.ico");
                if (File.Exists(imagename))
                {
                    System.Drawing.Icon ico = new System.Drawing.Icon(imagename);
                    Icon = ico;
                }
            }
            catch { }
        }

        /// <summary>
        /// The toolbar buttons reuse the menu item strings, so one translation covers both.
        /// </summary>
        public void SetLocalizableResources()
        {
            Text = PhonebookViews.PhonebookView_Title;
            this.toolStripMenuItemFile.Text = PhonebookViews.PhonebookView_MenuItem_File;
            this.toolStripMenuItemEdit.Text = PhonebookViews.PhonebookView_MenuItem_Edit;
            this.toolStripMenuItemExit.Text = PhonebookViews.PhonebookView_MenuItem_Exit;

            this.toolStripMenuItemDelete.Text = PhonebookViews.PhonebookView_MenuItem_Delete;
            this.toolStripMenuItemImport.Text = PhonebookViews.PhonebookView_MenuItem_Import;
            this.toolStripMenuItemExport.Text = PhonebookViews.PhonebookView_MenuItem_Export;
            this.toolStripMenuItemAddNew.Text = PhonebookViews.PhonebookView_MenuItem_AddNew;

            this.toolStripMenuItemActions.Text = PhonebookViews.PhonebookView_MenuItem_Action;
            this.toolStripMenuItemCopyTo.Text = PhonebookViews.PhonebookView_MenuItem_CopyTo;
            this.toolStripMenuItemMoveTo.Text = PhonebookViews.PhonebookView_MenuItem_MoveTo;
            this.toolStripMenuItemFind.Text = PhonebookViews.PhonebookView_MenuItem_Find;
            this.toolStripMenuItemSelectAll.Text = PhonebookViews.PhonebookView_MenuItem_SelectAll;
            this.toolStripMenuItemCreateMessage.Text = PhonebookViews.PhonebookView_MenuItem_NewSmsMessage;

            this.toolStripMenuItemMergeWithExisting.Text = PhonebookViews.PhonebookView_MenuItem_MergeWithExisting;
            this.toolStripMenuItemReplaceExisting.Text = PhonebookViews.PhonebookView_MenuItem_ReplaceExisting;
            this.toolStripMenuItemModify.Text = PhonebookViews.PhonebookView_MenuItem_Modify;

            this.toolStripButtonNew.Text = PhonebookViews.PhonebookView_MenuItem_AddNew;
            this.toolStripButtonDelete.Text = PhonebookViews.PhonebookView_MenuItem_Delete;
            this.toolStripButtonModify.Text = PhonebookViews.PhonebookView_MenuItem_Modify;
            this.toolStripButtonCopy.Text = PhonebookViews.PhonebookView_MenuItem_Copy;
            this.toolStripButtonMove.Text = PhonebookViews.PhonebookView_MenuItem_Move;
            // The colon matches the captions later set by SetFindControlCaptions, which also
            // append ":".
            this.toolStripButtonFind.Text = PhonebookViews.PhonebookView_MenuItem_Find + ":";
            this.toolStripButtonSelectAll.Text = PhonebookViews.PhonebookView_MenuItem_SelectAll;
            this.toolStripButtonNewMessage.Text = PhonebookViews.PhonebookView_MenuItem_New;

            // These texts are temporary; DisplayCountUpdate replaces them with the book name plus
            // counts.
            this.toolStripButtonSimBookSelect.Text = PhonebookViews.PhonebookView_BookToolStripItem_SimPhonebook;
            this.toolStripButtonSavedBookSelect.Text = PhonebookViews.PhonebookView_BookToolStripItem_SavedPhonebook;
        }
     
        // ########################### start of IPhonebookViewConsumer methods

        /// <summary>
        /// called by presenter to actually show the form
        /// </summary>
        public void Start() // IPhonebookViewConsumer
        {
            // Window State serves as a full-on check that o.s. window has been started
            Show();
            // Show does not restore a minimized window, so the window is set back to Normal before
            // it is brought to the front.
            if (WindowState == FormWindowState.Minimized)
            {
                WindowState = FormWindowState.Normal;
            }
            BringToFront();

        }

        /// <summary>
        /// part of IViewConsumer interface - Start, Stop, and Synchronize are required.
        /// </summary>
        public void Stop() // IPhonebookViewConsumer
        {
            // The form is hidden, not closed, so the same instance and its controls can be shown
            // again by Start.
            Hide();
        }

        /// <summary>
        /// unconnect the grid first in order to prevent exceptions,
        /// convenient way to disable grid functions in presenter class
        /// while rebuilding the grid's internal data, additionally
        /// save the current grid viewpoint, too.
        /// </summary>
        public void Disconnect() // IPhonebookViewConsumer
        {
            // The flag is cleared before the grid is detached, so anything checking
            // GridIsConnected stops using the grid before its rows go away. Invoke is synchronous:
            // the caller waits until the UI thread has run UNConnectGrid.
            myGridIsConnected = false;
            dataGridViewPhonebook.Invoke(new SetFunction(UNConnectGrid));
        }

        /// <summary>
        /// used for a cross-thread call to enable arbitrary thread access to GUI
        /// and is called from "Disconnect", above.
        /// </summary>
        public void UNConnectGrid()
        {
            // set a weak point where the grid current display row should point upon revisit
            currFirstRow = dataGridViewPhonebook.FirstDisplayedScrollingRowIndex;
            // make the data source invalid/empty for now
            dataGridViewPhonebook.DataSource = null;

            // The header grid is hidden while there is no data under it.
            dataGridViewPhonebookHeader.Visible = false;
        }

        /// <summary>
        /// used to temporarily disable GUI.
        /// used to allow other controls to interrupt (for example during updates).
        /// </summary>
        /// <param name="enable"> whether to disable or enable. </param>
        public void DataGridEnable(bool enable) // IPhonebookViewConsumer
        {
            // Invoke blocks until the UI thread has applied the state. A call made from the UI
            // thread runs directly.
            dataGridViewPhonebook.Invoke(new SetBooleanFunction(EnableDataGrid), new object[] { enable });
        }

        /// <summary>
        /// used for a cross-thread call to forcibly update my grid's appearance.
        /// </summary>
        /// <param name="enable"> whether to disable or enable </param>
        public void EnableDataGrid(bool enable)
        {
            dataGridViewPhonebook.Enabled = enable;
        }

        /// <summary>
        /// part of IViewConsumer interface - Start, Stop, and Synchronize are required.
        /// This is called asynchronously per the FrameWork's data update efforts.
        /// </summary>
        public void Synchronize() // IPhonebookViewConsumer
        {
            // main data grid update
            dataGridViewPhonebook.Invoke(new SetFunction(UpdateDataGrid));
            // This is set only after Invoke returns. If UpdateDataGrid throws, the exception comes
            // back here and the flag stays false.
            myGridIsConnected = true;
        }

        /// <summary>
        /// used for a cross-thread call to forcibly update my grid's appearance, per framework
        /// data.
        /// </summary>
        public void UpdateDataGrid()
        {
            // The header grid stands in for the main grid's own column headers, which the designer
            // hides.
            dataGridViewPhonebookHeader.Visible = true;

            // tie the grid to framework's filtered data passed via the presenter in a pseudo-MVC pattern
            dataGridViewPhonebook.DataSource = myPresenter.GridDisplayData;

            // forces a refresh to selected column width
            dataGridViewPhonebook.SelectionMode = DataGridViewSelectionMode.RowHeaderSelect;
            // Switching to another mode and back makes the grid re-apply full-row selection to the
            // freshly bound columns.
            dataGridViewPhonebook.SelectionMode = DataGridViewSelectionMode.FullRowSelect;

            // perform assertions to control grid layout and data based on headings
            int nameColumnIndex = dataGridViewPhonebook.Columns["Name"].Index;
            // The names are the property names of the bound entries. If a column is missing, the
            // lookup returns null and the next lines throw.
            int typeColumnIndex = dataGridViewPhonebook.Columns["Type"].Index;
            int numberColumnIndex = dataGridViewPhonebook.Columns["Number"].Index;

            // Fixing DisplayIndex keeps the order Name, Type, Number whatever order the bound
            // properties come in, so it lines up with the header grid.
            dataGridViewPhonebook.Columns[nameColumnIndex].DisplayIndex = 0;
            dataGridViewPhonebook.Columns[typeColumnIndex].DisplayIndex = 1;
            dataGridViewPhonebook.Columns[numberColumnIndex].DisplayIndex = 2;

            // With the designer width of 741, Name gets 741/2 = 370 and Type gets 741/6 = 123.
            // Number fills what is left after borders and scrollbar.
            dataGridViewPhonebook.Columns[nameColumnIndex].Width = (dataGridViewPhonebook.Width / 2);
            dataGridViewPhonebook.Columns[typeColumnIndex].Width = (dataGridViewPhonebook.Width / 6);

            // Fill lets Number absorb the integer-division remainder so the row has no gap on the
            // right.
            dataGridViewPhonebook.Columns[numberColumnIndex].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            
            // hidden row index request came in while implementing data grid for PhonebookEntry class.
            dataGridViewPhonebook.Columns["SimIndex"].Visible = false;

            // temp kludge to prevent auto-scroll - may be different depending on sort values
            if (dataGridViewPhonebook.Rows.Count > 0)
            {
                // Only row 0 is cleared. The guard avoids an index error when the bound book is
                // empty.
                dataGridViewPhonebook.Rows[0].Selected = false;
            }

            // Header texts come from localized strings. The sort click passes this text to the
            // presenter, so both must use the same strings.
            dataGridViewPhonebookHeader.Columns[0].HeaderText = MiscStrings.PhonebookColHeader_Name;
            dataGridViewPhonebookHeader.Columns[1].HeaderText = MiscStrings.PhonebookColHeader_Type;
            dataGridViewPhonebookHeader.Columns[2].HeaderText = MiscStrings.PhonebookColHeader_Number;
            
            // Widths are copied from the main grid so the header columns sit over the data
            // columns. Both grids are 741 wide.
            dataGridViewPhonebookHeader.Columns[0].Width = dataGridViewPhonebook.Columns[nameColumnIndex].Width;
            dataGridViewPhonebookHeader.Columns[1].Width = dataGridViewPhonebook.Columns[typeColumnIndex].Width;
            dataGridViewPhonebookHeader.Columns[2].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;

            // The header grid keeps the default new-row placeholder, so Rows[0] exists even though
            // no data is bound to it.
            dataGridViewPhonebookHeader.Rows[0].Selected = true;

            // update header glyph sort order marks
            SortOrder[] glyphColumnsSortMarks = myPresenter.ReturnCurrentSortOrderGlyphs();

            // The glyph array needs at least three entries, indexed in header order Name, Type,
            // Number.
            dataGridViewPhonebookHeader.Columns[0].HeaderCell.SortGlyphDirection = glyphColumnsSortMarks[0];
            dataGridViewPhonebookHeader.Columns[1].HeaderCell.SortGlyphDirection = glyphColumnsSortMarks[1];
            dataGridViewPhonebookHeader.Columns[2].HeaderCell.SortGlyphDirection = glyphColumnsSortMarks[2];
        }

        /// <summary>
        /// shows or hides the column header grid.
        /// This is called per the data updating process.
        /// </summary>
        /// <param name="show"> whether to show the header </param>
        /// 
        public void ShowPhonebookHeader(bool show)
        {
            // Any control on this form marshals to the same UI thread, so the label serves as the
            // Invoke target here.
            labelStatus.Invoke(new SetBooleanFunction(ShowPHeader), new object[] { show });
        }

        /// <summary>
        /// used for a cross-thread call to accomplish header display
        /// </summary>
        /// <param name="show"> indicates whether to show the header </param>
        public void ShowPHeader(bool show)
        {
            dataGridViewPhonebookHeader.Visible = show;
        }

        /// <summary>
        /// displays the phonebook status - done per a restricted access pattern implementing data displays here:
        /// we simply disable certain controls on a per call basis, so it is important that this be called frequently
        /// per data update passing - this way the sync'ed view works normally no matter who initiated actions
        /// </summary>
        /// <param name="bookType"> phonebook type for display purposes (sim, saved) </param>
        /// <param name="state"> phonenbook state - currently inactive or retrieved are the "normal" states </param>
        public void ShowPhonebookStatus(PhonebookType bookType, PhonebookDataState state) // IPhonebookViewConsumer
        {
            // simple restrictions per phonebook state - two groups/methods as well as class variables
            Boolean phonebookEnable = ((state == PhonebookDataState.Retrieved) ||
                                       (state == PhonebookDataState.Saved) );

            // Example: Retrieved or Saved enables both groups. Inactive enables only the add,
            // import and export group. Any other state disables both.
            Boolean eitherEnable = phonebookEnable || (state == PhonebookDataState.Inactive);

            // display the current phonebook type, and its restrictions 
            string statusMessage = DataTranslation.PhonebookTypeDescription(bookType)
                                        + " " + DataTranslation.PhonebookStateDescription(state);
            
            // cross boundary/thread GUI update
            labelStatus.Invoke(new SetStringFunction(ShowStatus), new object[] { statusMessage } );

            // cross boundary/thread GUI update to control access to some menus and buttons
            labelStatus.Invoke(new SetBooleanFunction(Enable1), new object[] { phonebookEnable } );
            // Status text, then the find group, then the add group, each as its own synchronous UI
            // call. Calling this on every data update keeps the controls matched to the current
            // state.
            labelStatus.Invoke(new SetBooleanFunction(Enable2), new object[] { eitherEnable } );
        }

        /// <summary>
        /// used for a cross-thread call to accomplish label display
        /// </summary>
        /// <param name="statusMsg"> msg to use for the label </param>
        /// see also ref "ShowSimPhonebookSelected"
        public void ShowStatus(string statusMsg)
        {
            labelStatus.Text = statusMsg;
        }

        /// <summary>
        /// used for a cross-thread call to accomplish field/menu display
        /// designed for arbitrary grouping
        /// </summary>
        /// <param name="enab"> whether to disable or enable </param>
        public void Enable1(Boolean enab)
        {
            // Find and select-all controls need a retrieved or saved book to act on.
            toolStripButtonSelectAll.Enabled = enab;
            toolStripButtonFind.Enabled = enab;

            toolStripMenuItemFind.Enabled = enab;
            toolStripMenuItemSelectAll.Enabled = enab;

            toolStripFindTextBox.Enabled = enab;
        }

        /// <summary>
        /// used for a cross-thread call to accomplish field/menu display
        /// designed for arbitrary grouping
        /// </summary>
        /// <param name="enab"> whether to disable or enable. </param>
        public void Enable2(Boolean enab)
        {
            // Add, import and export are also allowed while the book is inactive.
            toolStripButtonNew.Enabled = enab;

            toolStripMenuItemAddNew.Enabled = enab;
            toolStripMenuItemExport.Enabled = enab;
            toolStripMenuItemImport.Enabled = enab;
        }

        /// <summary>
        /// called when the SIM phonebook is selected
        /// </summary>
        /// <param name="howManySim"> the number of phonebook items in the sim phonebook </param>
        /// <param name="maxSimSize"> the max possible size for the sim book on this card </param>
        /// <param name="howManySaved"> the number of items in the "saved" phonebook </param>
        public void ShowSimPhonebookSelected(int howManySim, int maxSimSize, int howManySaved) // IPhonebookViewConsumer
        {
            // cross-thread call for proper GUI update
            labelStatus.Invoke(new SetFunction3Int(SimSelectShow), new object[] { howManySim, maxSimSize, howManySaved } );
        }

        /// <summary>
        /// used for a cross-thread call to accomplish display
        /// </summary>
        /// <param name="howManySim"> the number of phonebook items in the sim phonebook </param>
        /// <param name="maxSimSize"> the max possible size for the sim book on this card </param>
        /// <param name="howManySaved"> the number of items in the "saved" phonebook </param>
        public void SimSelectShow(int howManySim, int maxSimSize, int howManySaved)
        {
            // The highlight acts as a radio mark: exactly one book button is green after either
            // select method runs.
            toolStripButtonSimBookSelect.BackColor = Color.LightGreen;
            toolStripButtonSavedBookSelect.BackColor = Color.Transparent;

            // The menu captions name the other book as the destination. The toolbar Copy and Move
            // buttons keep their generic text.
            toolStripMenuItemCopyTo.Text = DataTranslation.PhonebookViewControlText(PhonebookViewControlText.CopyToSavedPhonebookResponse);
            toolStripMenuItemMoveTo.Text = DataTranslation.PhonebookViewControlText(PhonebookViewControlText.MoveToSavedPhonebookResponse);

            // This runs on the UI thread already, so the nested Invoke executes directly instead
            // of queueing.
            UpdatePhonebookCountDisplays(howManySim, maxSimSize, howManySaved);
        }

        /// <summary>
        /// for simple display
        /// </summary>
        /// <param name="whichText"> </param>
        /// <param name="count"> </param>
        public void PopupInfoMessage(PhonebookViewControlText whichText, int count)
        {
            // The localized text is a format string; count fills its {0} placeholder.
            String infoMessage = String.Format(DataTranslation.PhonebookViewControlText(whichText), count);
            // The box is modal on the calling thread and has no owner window.
            MessageBox.Show(infoMessage, 
                DataTranslation.PhonebookViewControlText(PhonebookViewControlText.InformationCaption),
                MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        /// <summary>
        /// for 2-count displays
        /// </summary>
        /// <param name="whichText1"> </param>
        /// <param name="count1"> </param>
        /// <param name="whichText2"> </param>
        /// <param name="count2"> </param>
        public void PopupInfoDoubleMessage(PhonebookViewControlText whichText1, int count1, PhonebookViewControlText whichText2, int count2)
        {
            String infoMessage1 = String.Format(DataTranslation.PhonebookViewControlText(whichText1), count1);
            String infoMessage2 = String.Format(DataTranslation.PhonebookViewControlText(whichText2), count2);

            // The two formatted lines are joined with CRLF into one box.
            MessageBox.Show(infoMessage1 + "\r\n" + infoMessage2,
                DataTranslation.PhonebookViewControlText(PhonebookViewControlText.InformationCaption),
                MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        /// <summary>
        /// for use when returning a status code to a caller via the presenter
        /// </summary>
        /// <param name="whichText"> the call's status return code </param>
        public void PopupErrorInfoMessage(PhonebookViewControlText whichText)
        {
            // No arguments are passed, so the text must not contain {0}-style placeholders or
            // String.Format throws.
            String infoMessage = String.Format(DataTranslation.PhonebookViewControlText(whichText));

            MessageBox.Show(infoMessage,
                DataTranslation.PhonebookViewControlText(PhonebookViewControlText.ErrorCaption),
                MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// allows consent based display, for any use
        /// </summary>
        /// <param name="whichText"> </param>
        /// <param name="howMany"> </param>
        /// <returns></returns>
        public DialogResult PopupConfirmMessage(PhonebookViewControlText whichText, int howMany)
        {
            // The caption is always the delete-confirmation one, whichever text is shown. Callers
            // read DialogResult.Yes or No.
            String infoMessage = String.Format(DataTranslation.PhonebookViewControlText(whichText), howMany);
            MessageBoxButtons buttons = MessageBoxButtons.YesNo;
            return MessageBox.Show(infoMessage,
                DataTranslation.PhonebookViewControlText(PhonebookViewControlText.ConfirmDeleteCaption),
                buttons, MessageBoxIcon.Question);
        }

        /// <summary>
        /// a helper method/function
        /// handles cross-thread behavior so that arbitrary thread GUI updates are possible
        /// </summary>
        /// <param name="howManySim"> the number of phonebook items in the sim phonebook </param>
        /// <param name="maxSimSize"> the max possible size for the sim book on this card </param>
        /// <param name="howManySaved"> the number of items in the "saved" phonebook </param>
        public void UpdatePhonebookCountDisplays(int howManySim, int maxSimSize, int howManySaved)
        {
            // the update is performed per an arbitrary thread condition
            dataGridViewPhonebook.Invoke(new SetFunction3Int(DisplayCountUpdate), new object[] { howManySim, maxSimSize, howManySaved });
        }

        /// <summary>
        /// used for a cross-thread call to accomplish GUI update.
        /// </summary>
        /// <param name="howManySim"> the number of phonebook items in the sim phonebook </param>
        /// <param name="maxSimSize"> the max possible size for the sim book on this card </param>
        /// <param name="howManySaved"> the number of items in the "saved" phonebook </param>
        public void DisplayCountUpdate(int howManySim, int maxSimSize, int howManySaved)
        {
            // Example: 12 SIM entries on a card holding 250 gives "<SIM description> (12/250)". 37
            // saved entries gives "<Saved description> (37)".
            toolStripButtonSimBookSelect.Text = DataTranslation.PhonebookTypeDescription(PhonebookType.SIM)
                +" ("+ howManySim.ToString()+"/"+ maxSimSize.ToString()+")";
            toolStripButtonSavedBookSelect.Text = DataTranslation.PhonebookTypeDescription(PhonebookType.Saved) + " (" + howManySaved.ToString() + ")";
        }

        /// <summary>
        /// called when the SAVED phonebook is selected
        /// </summary>
        /// <param name="howManySim"> the number of phonebook items in the sim phonebook </param>
        /// <param name="maxSimSize"> the max possible size for the sim book on this card </param>
        /// <param name="howManySaved"> the number of items in the "saved" phonebook </param>
        public void ShowSavedPhonebookSelected(int howManySim, int maxSimSize, int howManySaved)
        {
            // cross boundary/thread GUI update
            labelStatus.Invoke(new SetFunction3Int(SavedSelectShow),
                new object[] { howManySim, maxSimSize, howManySaved });

        }

        /// <summary>
        /// used for similar purpose as ref "ShowSimPhonebookSelected"
        /// </summary>
        /// <param name="howManySim"> the number of phonebook items in the sim phonebook </param>
        /// <param name="maxSimSize"> the max possible size for the sim book on this card </param>
        /// <param name="howManySaved"> the number of items in the "saved" phonebook </param>
        public void SavedSelectShow(int howManySim, int maxSimSize, int howManySaved)
        {
            // Mirror of SimSelectShow with the highlight and copy/move targets swapped.
            toolStripButtonSimBookSelect.BackColor = Color.Transparent;
            toolStripButtonSavedBookSelect.BackColor = Color.LightGreen;

            // From the saved book, copy and move target the SIM book.
            toolStripMenuItemCopyTo.Text = DataTranslation.PhonebookViewControlText(PhonebookViewControlText.CopyToSimPhonebookResponse);
            toolStripMenuItemMoveTo.Text = DataTranslation.PhonebookViewControlText(PhonebookViewControlText.MoveToSimPhonebookResponse);

            UpdatePhonebookCountDisplays(howManySim, maxSimSize, howManySaved);
        }

        /// <summary>
        /// used to support export functionality only
        /// </summary>
        /// <param name="rowIndex">refers to the data displayed in the grid</param>
        /// <returns></returns>
        public bool IsRowSelected(int rowIndex)
        {
            // This reads the grid directly on the caller's thread. rowIndex must be within the
            // grid's rows or the indexer throws.
            return dataGridViewPhonebook.Rows[rowIndex].Selected;
        }

        /// <summary>
        /// used to set a marker to which the grid returns
        /// </summary>
        /// <returns></returns>
        public int CurrentScrollPosition()
        {
            // This is a grid row index as rendered, not an entry's SimIndex.
            return dataGridViewPhonebook.FirstDisplayedScrollingRowIndex;
        }

        /// <summary>
        /// select a row and make it visible
        /// </summary>
        /// <param name="rowIndex"> the row as rendered in the grid to select / make visible </param>
        public void SelectAndScrollTo(int rowIndex)
        {
            // A negative index is dropped without touching the UI thread.
            if (rowIndex >= 0)
            {
                // cross boundary and cross-thread behavior
                dataGridViewPhonebook.Invoke(new SetFunctionInt(ScrollAndSelect), new object[] { rowIndex });
            }
        }

        /// <summary>
        /// Setting Selected adds this row to any existing selection, since the grid keeps
        /// multi-select on. It also raises SelectionChanged to the presenter.
        /// </summary>
        public void ScrollAndSelect(int rowIndex)
        {
            // callback for cross-boundary and cross-thread capability
            dataGridViewPhonebook.Rows[rowIndex].Selected = true;
            // This scrolls so the selected row becomes the first displayed row.
            dataGridViewPhonebook.FirstDisplayedScrollingRowIndex = rowIndex;
        }

        /// <summary>
        /// make specified row visible
        /// </summary>
        /// <param name="rowIndex"> the row as rendered in the grid to select / make visible </param>
        /// see also next 2 funcs
        public void ScrollToWithoutSelect(int rowIndex)
        {
            // A negative index is dropped here as well.
            if (rowIndex >= 0)
            {
                // cross boundary and cross-thread behavior
                dataGridViewPhonebook.Invoke(new SetFunctionInt(ScrollNoSelect), new object[] { rowIndex });
            }
        }

        /// <summary>
        /// Selection is left as it is; only the scroll position moves.
        /// </summary>
        public void ScrollNoSelect(int rowIndex)
        {
            // no selection change, simply make row visible
            // callback for cross-boundary and cross-thread capability
            dataGridViewPhonebook.FirstDisplayedScrollingRowIndex = rowIndex;
        }

        /// <summary>
        /// deselect specified row
        /// </summary>
        /// <param name="rowIndex"> the row as rendered in the grid to deselect </param>
        /// see also next 2 functions
        public void DeselectRow(int rowIndex)
        {
            // cross boundary and cross-thread behavior
            dataGridViewPhonebook.Invoke(new SetFunctionInt(RowDeselect), new object[] { rowIndex });
        }

        /// <summary>
        /// There is no range check here, unlike the scroll methods, so the index must be a valid
        /// row.
        /// </summary>
        public void RowDeselect(int rowIndex)
        {
            dataGridViewPhonebook.Rows[rowIndex].Selected = false;
        }

        public void CancelRowSelections()
        {
            dataGridViewPhonebook.Invoke(new SetFunction(RowSelectCancel));
        }

        /// <summary>
        /// Each row whose state changes raises SelectionChanged, so the presenter can be notified
        /// once per row.
        /// </summary>
        public void RowSelectCancel()
        {
            foreach (DataGridViewRow row in dataGridViewPhonebook.Rows)
            {
                row.Selected = false;
            }
        }

        public void SelectAllRows()
        {
            dataGridViewPhonebook.Invoke(new SetFunction(AllRowSelect));
        }

        /// <summary>
        /// This is the same per-row loop as RowSelectCancel, with the same per-row SelectionChanged
        /// notifications.
        /// </summary>
        public void AllRowSelect()
        {
            foreach (DataGridViewRow row in dataGridViewPhonebook.Rows)
            {
                row.Selected = true;
            }
        }

        /// <summary>
        /// used for a cross-thread call to accomplish button display
        /// </summary>
        /// <param name="enable"> the state of the item, enabled or not? </param>
        public void EnableToolbarItemButtons(Boolean enable)
        {
            // Invoke blocks until the UI thread has applied the new state.
            labelStatus.Invoke(new SetBooleanFunction(EnableItemButtons), new object[] { enable });
        }

        /// <summary>
        /// used for a cross-thread call to accomplish button display
        /// </summary>
        /// <param name="enable"> the state of the item, enabled or not? </param>
        public void EnableItemButtons(Boolean enable)
        {
            // ignore folder buttons - using a radio selection there instead
            // ignore findtextbox and select all button
            toolStripButtonDelete.Enabled = enable;
            toolStripButtonModify.Enabled = enable;
            toolStripButtonCopy.Enabled = enable;
            toolStripButtonMove.Enabled = enable;
            toolStripButtonNewMessage.Enabled = enable;

            // These are the actions that need selected rows. Their enabled state is set only here,
            // never by Enable1 or Enable2.
            toolStripMenuItemDelete.Enabled = enable; ;
            toolStripMenuItemModify.Enabled = enable;
            toolStripMenuItemCopyTo.Enabled = enable;
            toolStripMenuItemMoveTo.Enabled = enable;
            toolStripMenuItemCreateMessage.Enabled = enable;
        }

        /// <summary>
        /// used in preprattion for find activity
        /// we change the button and menu captions to direction we are currently searching - down or up,
        /// last or next
        /// </summary>
        /// <param name="whichCaption"> the "name" is also used to distinguish search direction </param>
        public void SetFindControlCaptions(PhonebookViewControlText whichCaption)
        {
            // thread safe call to update and return
            labelStatus.Invoke(new SetStringFunction(FindControlCaptionSet), new object[] { DataTranslation.PhonebookViewControlText(whichCaption)+":", });
        }

        /// <summary>
        /// Button and menu item get the same caption, colon included. The menu item then differs
        /// from its initial localized text, which has no colon.
        /// </summary>
        public void FindControlCaptionSet(string caption)
        {
            toolStripButtonFind.Text = caption;
            toolStripMenuItemFind.Text = caption;
        }

        /// <summary>
        /// returns the phonebook entry shown in a grid row
        /// </summary>
        /// <param name="rowIndex"> indicate to GUI's data grid what row we want data for </param>
        /// <returns></returns>
        public PhonebookEntry RetrieveRowData(int rowIndex) // IPhonebookViewConsumer
        {
            // should use members from above, but done here for clarity
            int nameColumnIndex = dataGridViewPhonebook.Columns["Name"].Index;
            // Columns are looked up by name because display order and bound order can differ.
            int typeColumnIndex = dataGridViewPhonebook.Columns["Type"].Index;
            int numberColumnIndex = dataGridViewPhonebook.Columns["Number"].Index;

            // SimIndex is hidden in UpdateDataGrid but still bound, so it can be read here.
            int simIndexColumnIndex = dataGridViewPhonebook.Columns["SimIndex"].Index;

            // A null cell value would throw on ToString. rowIndex must be a rendered grid row.
            string name = dataGridViewPhonebook[nameColumnIndex, rowIndex].Value.ToString();
            string type = dataGridViewPhonebook[typeColumnIndex, rowIndex].Value.ToString();
            string number = dataGridViewPhonebook[numberColumnIndex, rowIndex].Value.ToString();

            // SimIndex must hold an integer in text form, or Int32.Parse throws.
            int simIndex = Int32.Parse(dataGridViewPhonebook[simIndexColumnIndex, rowIndex].Value.ToString());

            // The entry is rebuilt from the cell values, not taken from the bound object.
            PhonebookEntry selectionData = new PhonebookEntry(name, type, number, simIndex);

            return selectionData;
        }

        /// <summary>
        /// This returns the raw box text, which can be empty.
        /// </summary>
        public string RetrieveFindText()
        {
            return toolStripFindTextBox.Text;
        }

        /// <summary>
        /// As for import, FileName is cleared first, so a cancel returns an empty string.
        /// </summary>
        public string ReturnExportFileName()
        {
            // use a file system dialog for the export filename
            saveFileDialog.FileName = string.Empty;
            saveFileDialog.ShowDialog();
            return saveFileDialog.FileName;
        }

        public string ReturnImportFileName()
        {
            // use a filesystem dialog
            openFileDialog.FileName = string.Empty;
            // Clearing first makes a cancel return an empty string instead of the designer default
            // or an earlier path.
            openFileDialog.ShowDialog();
            return openFileDialog.FileName;
        }

        private void toolStripSIMBookSel_Click(object sender, EventArgs e)
        {
            // SIM phonebook display request
            myPresenter.ClickSimPhonebookIcon();
            // This runs after the book switch, so find handling sees the newly selected book.
            myPresenter.ChangeFindTextString();
        }

        private void toolStripSavedBookSel_Click(object sender, EventArgs e)
        {
            // Saved phonebook display request
            myPresenter.ClickSavedPhonebookIcon();
            // Same order as the SIM handler: switch the book first, then refresh the find text.
            myPresenter.ChangeFindTextString();
        }

        /// <summary>
        /// The current glyph is passed so the presenter can pick the next sort direction for that
        /// column.
        /// </summary>
        private void dataGridViewPhonebookHeader_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // do a header sort
            myPresenter.ClickDataGridColHeader(dataGridViewPhonebookHeader.Columns[e.ColumnIndex].HeaderText,
                dataGridViewPhonebookHeader.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection);
        }

        private void myDataGrid_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            // nothing to do ATM
        }

        private void myDataGrid_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // nothing to do ATM
        }

        private void dataGridViewPhonebook_ColumnHeaderMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // odd things can happen - clearing everything out is a good idea
            CancelRowSelections();
        }

        /// <summary>
        /// Double-click is routed to the presenter; the grid itself allows no in-place edits.
        /// </summary>
        private void dataGridViewPhonebook_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // not doing any editing ATM - double click is good for the modify action
            myPresenter.CellContentDoubleClick();
        }

        private void dataGridViewPhonebook_SelectionChanged(object sender, EventArgs e)
        {
            // Selection changes are ignored while no data source is bound, as happens when
            // UNConnectGrid clears the grid.
            if (dataGridViewPhonebook.DataSource != null)
            {
                myPresenter.SelectionChanged();
            }
        }

        /// <summary>
        /// used for a cross-thread call to accomplish display
        /// showing or hiding the progressbar
        /// </summary>
        /// <param name="show"> to show or not ? </param>
        public void ShowProgressBar(Boolean show)
        {
            // Invoke blocks until the UI thread has applied the visibility.
            labelStatus.Invoke(new SetBooleanFunction(ProgressBarShow), new object[] { show });
        }

        /// <summary>
        /// shows or hides the progressbar
        /// </summary>
        /// <param name="show"> to show or not ? </param>
        public void ProgressBarShow(Boolean show)
        {
            progressBar.Visible = show;
        }

        public void SetProgressBarValue(int progressValue)
        {
            // here we simply provide a way for a delegate to handle our processing
            labelStatus.Invoke(new SetFunctionInt(ProgressBarValueSet), new object[] { progressValue });
        }

        public void ProgressBarValueSet(int progressValue)
        {
            // The value must lie within Minimum..Maximum, 0..100 by default, or the setter throws.
            progressBar.Value = progressValue;
        }

        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Close raises FormClosing, which tells the presenter through ClickClose.
            Close();
        }

        // export the phonebook
        private void exportToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The menu items only forward to the presenter; checks and dialogs are handled there.
            myPresenter.ClickMenuFileExport();
        }
        // merge/replace both perform imports
        private void mergeWithExistingToolStripMenuItem_Click(object sender, EventArgs e)
        {
            myPresenter.ClickMenuFileImportMerge();
        }

        private void replaceExistingToolStripMenuItem_Click(object sender, EventArgs e)
        {
            myPresenter.ClickMenuFileImportReplace();
        }

        private void addNewToolStripMenuItem_Click(object sender, EventArgs e)
        {
            myPresenter.ClickMenuEditAddNew();
        }

        private void deleteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            myPresenter.ClickMenuEditDelete();
        }

        private void modifyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            myPresenter.ClickMenuEditModify();
        }

        private void copyToToolStripMenuItem_Click(object sender, EventArgs e)
        {
            myPresenter.ClickMenuActionCopyTo();
        }

        private void moveToToolStripMenuItem_Click(object sender, EventArgs e)
        {
            myPresenter.ClickMenuActionMoveTo();
        }

        private void findToolStripMenuItem_Click(object sender, EventArgs e)
        {
            myPresenter.ClickMenuActionFind();
        }

        private void selectAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            myPresenter.ClickMenuActionSelectAll();
        }

        private void createMessageToolStripMenuItem_Click(object sender, EventArgs e)
        {
            myPresenter.ClickMenuActionCreateMsg();
        }

        private void toolStripNew_Click(object sender, EventArgs e)
        {
            myPresenter.ClickToolBarAddNew();
        }

        private void toolStripDelete_Click(object sender, EventArgs e)
        {
            myPresenter.ClickToolBarDelete();
        }

        private void toolStripModify_Click(object sender, EventArgs e)
        {
            myPresenter.ClickToolBarModify();
        }

        private void toolStripCopy_Click(object sender, EventArgs e)
        {
            myPresenter.ClickToolBarCopyTo();
        }

        private void toolStripMove_Click(object sender, EventArgs e)
        {
            myPresenter.ClickToolBarMoveTo();
        }

        private void toolStripFind_Click(object sender, EventArgs e)
        {
            myPresenter.ClickToolBarFind();
        }

        private void toolStripSelectAll_Click(object sender, EventArgs e)
        {
            myPresenter.ClickToolBarSelectAll();
        }

        private void toolStripMessage_Click(object sender, EventArgs e)
        {
            myPresenter.ClickToolBarCreateMsg();
        }

        private void txtFindString_TextChanged(object sender, EventArgs e)
        {
            myPresenter.ChangeFindTextString();
        }

        private void PhonebookView_FormClosing(object sender, FormClosingEventArgs e)
        {
            // This is forwarded for every close reason, and the close is never cancelled here.
            myPresenter.ClickClose();
        }
        
        private void OnKeyDownEvent(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F1)
            {
                // This handler is attached only to the data grid, so F1 opens help only while the
                // grid has focus.
                myPresenter.ClickMenuHelp(this, "phonebook_overview.htm");
                return;
            }           
            
            if (e.KeyCode==Keys.Delete)
            {
                // The Delete key goes to the presenter through the toolbar path, whatever the
                // enabled state of the Delete button.
                toolStripDelete_Click(sender,e);
            }
        }

        private void toolStripMenuItemAboutWirelessManager_Click(object sender, EventArgs e)
        {
        }

        private void toolStripMenuItemAboutPhonebook_Click(object sender, EventArgs e)
        {
            myPresenter.ClickMenuHelp(this, "phonebook_overview.htm");
        }

        private void toolStripFindTextBox_TextChanged(object sender, EventArgs e)
        {
            // This fires on every keystroke, including the clear done by code.
            myPresenter.ChangeFindTextString();
        }

        private void toolStripFindTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return) 
            {
                // Suppressing the key press keeps Enter from reaching the text box, so Enter acts
                // only as Find.
                e.SuppressKeyPress = true;
                toolStripFind_Click(sender, e);
            }
        }
    }
}
