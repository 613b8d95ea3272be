/*
 * Shows text messages by folder: a tree of four folders with counts, a grid of message rows,
 * toolbar and File menu commands, and a status line for send failures. Event handlers pass each
 * user action to MessagesPresenter. The presenter pushes changes back through Synchronize,
 * AddMessage, UpdateMessage, DeleteMessage and ClearMessages, which use Invoke to run on the
 * grid's UI thread and block until done. Each grid row object becomes the presenter's handle for
 * its message, which it later passes back to update or delete that row. Button states, labels and
 * folder counts are always rebuilt from presenter properties, never from the grid.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Windows.Forms;
using Semc.MobileComputing.Pcsw.Card;
using Semc.MobileComputing.Pcsw.Card.Resources;

using F3507gAPI_SMS.Properties;

using System.ComponentModel;
using System.Drawing;

namespace F3507gAPI_SMS
{
    /// <summary>
    /// Derives from BlankForm, which supplies the PanelBody that InitializeComponent fills with the
    /// menu, toolbar, split container and status strip.
    /// </summary>
    public class MessagesView : BlankForm
    {
        /// <summary>
        /// Receives every user action. It is checked for null only in WriteMessageViewShown.
        /// </summary>
        private MessagesPresenter myPresenter;
        /// <summary>
        /// Display name per folder for labelFolder, filled once in the constructor.
        /// </summary>
        private Dictionary<MessageFolder, string> foldernames = new Dictionary<MessageFolder, string>();
        /// <summary>
        /// Grid index of the first selected row, or -1 when none. It is refreshed on every
        /// selection change.
        /// </summary>
        private int myRowIndex = -1;

        /// <summary>
        /// presenter is stored before InitializeComponent, but nothing in this constructor calls
        /// it; the first calls come from form and control events.
        /// </summary>
        public MessagesView(MessagesPresenter presenter)
        {
            myPresenter = presenter;
            // Controls exist only after InitializeComponent, so every step below must follow it.
            InitializeComponent();

            // These colors are set after InitializeComponent, so they override the designer's
            // values for the grid and both strips.
            dataGridViewMessages.BackgroundColor = ViewSkin.BackgroundColor;
            menuStripMain.BackColor = ViewSkin.ToolStripColor;
            toolStripMain.BackColor = ViewSkin.ToolStripColor;

            // Message box icons
            imageListMessage.Images.AddStrip(Resources.sms_small_envelopes);

            // Received is labelled with the Saved Inbox string, matching tree node 1
            // (NodeReceived), so label and tree agree.
            foldernames.Add(MessageFolder.SimInbox,
                ViewResources.MessagesViews.MessagesView_TreeViewNode_SimInbox);
            foldernames.Add(MessageFolder.Received,
                ViewResources.MessagesViews.MessagesView_TreeViewNode_SavedInbox);
            foldernames.Add(MessageFolder.Sent,
                ViewResources.MessagesViews.MessagesView_TreeViewNode_Sent);
            foldernames.Add(MessageFolder.Outbox,
                ViewResources.MessagesViews.MessagesView_TreeViewNode_Outbox);

            // Replaces the designer's fixed texts with localized strings. The folder nodes get
            // plain names here, and UpdateMessageBoxUsageCounts later adds the counts.
            SetLocalizableResources();

            // Runs after InitializeComponent has set the resource icon, so a custom icon file
            // replaces it.
            LoadCustomImages();

            // OnShown repeats these two calls once the window is visible.
            this.BringToFront();
            this.Focus();
        }

        /// <summary>
        /// It is public and can be called again, but it resets the folder node texts to plain
        /// names, which removes the counts until UpdateMessageBoxUsageCounts runs.
        /// </summary>
        public void SetLocalizableResources()
        {
            this.Text = ViewResources.MessagesViews.MessagesView_Title;

            // Each toolbar button and its matching menu item get the same string. The Move
            // resource labels both toolStripButtonMove and toolStripMenuItemSave. The two Copy
            // items are not set here and keep the designer's text.
            toolStripButtonNew.Text = ViewResources.MessagesViews.MessagesView_MenuItem_New;
            toolStripButtonReply.Text = ViewResources.MessagesViews.MessagesView_MenuItem_Reply;
            toolStripButtonForward.Text = ViewResources.MessagesViews.MessagesView_MenuItem_Forward;
            toolStripButtonDelete.Text = ViewResources.MessagesViews.MessagesView_MenuItem_Delete;
            toolStripMenuItemReSend.Text = ViewResources.MessagesViews.MessagesView_MenuItem_ReSend;
            toolStripButtonReSend.Text = ViewResources.MessagesViews.MessagesView_MenuItem_ReSend;
            toolStripMenuItemFile.Text = ViewResources.MessagesViews.MessagesView_MenuItem_File;
            toolStripMenuItemNew.Text = ViewResources.MessagesViews.MessagesView_MenuItem_New;
            toolStripMenuItemOpen.Text = ViewResources.MessagesViews.MessagesView_MenuItem_Open;
            toolStripMenuItemExit.Text = ViewResources.MessagesViews.MessagesView_MenuItem_Exit;
            toolStripButtonMove.Text = ViewResources.MessagesViews.MessagesView_MenuItem_Move;
            toolStripMenuItemReply.Text = ViewResources.MessagesViews.MessagesView_MenuItem_Reply;
            toolStripMenuItemForward.Text = ViewResources.MessagesViews.MessagesView_MenuItem_Forward;
            toolStripMenuItemDelete.Text = ViewResources.MessagesViews.MessagesView_MenuItem_Delete;
            toolStripMenuItemSave.Text = ViewResources.MessagesViews.MessagesView_MenuItem_Move;

            // From is only the starting header. DataUpdate switches it between From and To for
            // each folder.
            columnFrom.HeaderText = Semc.MobileComputing.Pcsw.Card.Resources.MiscStrings.From;
            columnMessage.HeaderText = ViewResources.MessagesViews.MessagesView_Grid_ColumnHeader_Message;
            columnDate.HeaderText = ViewResources.MessagesViews.MessagesView_Grid_ColumnHeader_Date;

            // Nodes are addressed by position, so reordering the designer's folder nodes mislabels
            // them here and in the counts.
            treeViewFolders.Nodes[0].Text = ViewResources.MessagesViews.MessagesView_TreeViewNode_SimInbox;
            treeViewFolders.Nodes[1].Text = ViewResources.MessagesViews.MessagesView_TreeViewNode_SavedInbox;
            treeViewFolders.Nodes[2].Text = ViewResources.MessagesViews.MessagesView_TreeViewNode_Sent;
            treeViewFolders.Nodes[3].Text = ViewResources.MessagesViews.MessagesView_TreeViewNode_Outbox;
        }

        /// <summary>
        /// The path is fixed and relative to the application's start folder, so the icon is
        /// replaced only when that file is present.
        /// </summary>
        public void LoadCustomImages()
        {
            // Any failure reading the file is swallowed, leaving the icon set by
            // InitializeComponent.
            try
            {
                // Set icon
                string iconPath = Path.Combine(Application.StartupPath, "Custom Graphics\\Application.ico");
                // The existence check covers the usual missing-file case without an exception. A
                // file that exists but is not a valid icon makes the Icon constructor throw, which
                // the catch absorbs.
                if (File.Exists(iconPath))
                {
                    Icon icon = new Icon(iconPath);
                    this.Icon = icon;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// On the UI thread itself, Invoke runs DataUpdate directly, so this is safe to call from
        /// either thread.
        /// </summary>
        public void Synchronize()
        {
            // Invoke runs DataUpdate on the thread that owns the grid and blocks the caller until
            // it returns, so the presenter can call this from another thread. The window handle
            // must already exist.
            dataGridViewMessages.Invoke(new SetFunction(DataUpdate));
        }

        /// <summary>
        /// Sets every command's enabled state from the presenter. Call it through Synchronize when
        /// not on the UI thread.
        /// </summary>
        private void DataUpdate()
        {
            // Three presenter flags drive the commands. ActionsAllowed covers Delete and Open,
            // SaveAllowed covers Move/Save and Copy, and SingleSelectionActionsAllowed covers
            // Reply and Forward. Each button and its menu item read the same flag, so they never
            // disagree.
            toolStripButtonDelete.Enabled = myPresenter.ActionsAllowed;
            toolStripButtonMove.Enabled = myPresenter.SaveAllowed;
            toolStripButtonCopy.Enabled = myPresenter.SaveAllowed;
            toolStripMenuItemOpen.Enabled = myPresenter.ActionsAllowed;
            toolStripMenuItemDelete.Enabled = myPresenter.ActionsAllowed;
            toolStripMenuItemSave.Enabled = myPresenter.SaveAllowed;
            toolStripMenuItemCopy.Enabled = myPresenter.SaveAllowed;
            toolStripButtonForward.Enabled = myPresenter.SingleSelectionActionsAllowed;
            toolStripButtonReply.Enabled = myPresenter.SingleSelectionActionsAllowed;
            toolStripMenuItemReply.Enabled = myPresenter.SingleSelectionActionsAllowed;
            toolStripMenuItemForward.Enabled = myPresenter.SingleSelectionActionsAllowed;

            // Only the four folders added in the constructor are keys. Any other
            // ActiveMessageFolder throws KeyNotFoundException here.
            labelFolder.Text = foldernames[myPresenter.ActiveMessageFolder];

            // Received folders show the sender and Sent and Outbox the recipient, all in the same
            // column.
            if (myPresenter.ActiveMessageFolder == MessageFolder.SimInbox || myPresenter.ActiveMessageFolder == MessageFolder.Received)
            {
                columnFrom.HeaderText = Semc.MobileComputing.Pcsw.Card.Resources.MiscStrings.From;
            }
            else
            {
                columnFrom.HeaderText = Semc.MobileComputing.Pcsw.Card.Resources.MiscStrings.To;
            }

            // Resend is offered only in the outbox and only while the presenter reports a send
            // failure. The menu item and button always share one state.
            if (myPresenter.ActiveMessageFolder == MessageFolder.Outbox)
            {
                toolStripMenuItemReSend.Enabled = myPresenter.SendFailure;
                toolStripButtonReSend.Enabled = toolStripMenuItemReSend.Enabled;
            }
            else
            {
                toolStripMenuItemReSend.Enabled = false;
                toolStripButtonReSend.Enabled = false;
            }

            // Folder counts are rebuilt here and also after each add, update, delete and clear.
            UpdateMessageBoxUsageCounts();

            // The status text appears whenever SendFailure is set, in any folder, though resend is
            // enabled only in the outbox. The designer colours the label red.
            if (myPresenter.SendFailure)
            {
                statusLabel.Text = ViewResources.MessagesViews.MessagesView_Status_FailedToSend;
            }
            else
                statusLabel.Text = string.Empty;
        }

        /// <summary>
        /// It is public but does no marshalling of its own, so it must be called on the UI thread.
        /// Inside this view it runs only from methods already invoked there.
        /// </summary>
        public void UpdateMessageBoxUsageCounts()
        {
            // Nodes 0, 1 and 3 must stay SIM Inbox, Saved Inbox and Outbox in the designer order,
            // and Sent at index 2 gets no count. Example: 2 unread and 40 percent used gives "SIM
            // Inbox (2/40%)".
            treeViewFolders.Nodes[0].Text = ViewResources.MessagesViews.MessagesView_TreeViewNode_SimInbox
                + " (" + myPresenter.UnreadSimMessageCount.ToString() + "/"
                + myPresenter.SimInboxPercentUsed + "%)";
            // Unread over total, e.g. 3 unread of 10 saved shows "Saved Inbox (3/10)".
            treeViewFolders.Nodes[1].Text = ViewResources.MessagesViews.MessagesView_TreeViewNode_SavedInbox
                + " (" + myPresenter.UnreadSavedMessageCount.ToString() + "/"
                + myPresenter.SavedMessageCount.ToString() + ")";
            // Only the unsent count, e.g. "Outbox (1)".
            treeViewFolders.Nodes[3].Text = ViewResources.MessagesViews.MessagesView_TreeViewNode_Outbox
                + " (" + myPresenter.UnsentMessageCount.ToString() + ")";
        }

        /// <summary>
        /// One delegate type serves AddRow and UpdateRow, since both take the same arguments.
        /// </summary>
        public delegate void AddMessageFunction(object reference, int index, string time, string name, string text);
        /// <summary>
        /// reference is not inspected here. It is passed through to the presenter in
        /// AddMessageSuccess with the new row, so the caller can match the two. imageIndex goes
        /// into the delegate's index parameter.
        /// </summary>
        public void AddMessage(object reference, int imageIndex, string time, string name, string text)
        {
            // Same marshalling as Synchronize. Any control of this form can be the Invoke target,
            // because they share one UI thread.
            labelFolder.Invoke(new AddMessageFunction(AddRow), reference, imageIndex, time, name, text);
        }

        /// <summary>
        /// Steps run in this order: fill the cells, refresh the counts, hand the row to the
        /// presenter, then re-sort the grid.
        /// </summary>
        private void AddRow(object reference, int imageIndex, string time, string name, string text)
        {
            // The full message text goes to the view log for every added row.
            Log.View("Messages AddRow " + text);
            // Rows.Add with no arguments returns the new row's index, which holds only until the
            // sort at the end of this method.
            int resultRowIndex = dataGridViewMessages.Rows.Add();

            // Cell indices 0 to 3 follow the designer's column order: columnType, columnFrom,
            // columnMessage, columnDate.
            DataGridViewRow row = dataGridViewMessages.Rows[resultRowIndex];
            // AddStrip in the constructor cuts the strip into 16 by 16 icons, so a 64-pixel-wide
            // strip gives indices 0 to 3; imageIndex must fall in that range.
            row.Cells[0].Value = imageListMessage.Images[imageIndex];
            // Column 1 holds the sender or recipient. DataUpdate sets its header to From or To.
            row.Cells[1].Value = name;
            // Line breaks and tabs become spaces so each message fits on one grid line. text must
            // not be null or Replace throws.
            text = text.Replace('\r', ' ');
            text = text.Replace('\n', ' ');
            text = text.Replace('\t', ' ');
            row.Cells[2].Value = text;
            row.Cells[3].Value = time;
            // The counts are read from the presenter, not counted from grid rows.
            UpdateMessageBoxUsageCounts();
            // The row object itself is the message's handle for the presenter. UpdateRow and
            // DeleteRow get it back and cast it, so it stays valid across the sort below, while
            // its index does not.
            myPresenter.AddMessageSuccess(reference, row);
            // The time cells hold the strings passed in, so descending order follows the text of
            // those strings.
            dataGridViewMessages.Sort(dataGridViewMessages.Columns[3], ListSortDirection.Descending);
        }

        /// <summary>
        /// Puts icon 1 of the message strip on the row last recorded by SelectionChanged. It does
        /// nothing when no row is selected.
        /// </summary>
        public void UpdateMessageImage()
        {
            int index = 1;
            if (myRowIndex > -1)
            {
                DataGridViewRow row = dataGridViewMessages.Rows[myRowIndex];
                row.Cells[0].Value = imageListMessage.Images[index];
                // Refresh repaints the grid at once so the changed icon is visible right away.
                dataGridViewMessages.Refresh();
            }
        }

        /// <summary>
        /// Tell the view to modify a message
        /// </summary>
        /// <param name="reference">Instance of the message</param>
        /// <param name="imageIndex">Index into view's message icons</param>
        /// <param name="time">Message send/receive time</param>
        /// <param name="name">Name of the sender/recipient</param>
        /// <param name="text">Message text</param>
        public void UpdateMessage(object reference, int imageIndex, string time, string name, string text)
        {
            // UpdateRow reuses AddMessageFunction because its signature matches, and this call
            // blocks until the row has been changed.
            labelFolder.Invoke(new AddMessageFunction(UpdateRow), reference, imageIndex, time, name, text);
        }

        /// <summary>
        /// Uses the same cell layout and text flattening as AddRow, so any change to the columns
        /// must be made in both methods.
        /// </summary>
        private void UpdateRow(object reference, int imageIndex, string time, string name, string text)
        {
            Log.View("Messages UpdateRow " + text);
            // A reference that is not a row is ignored, but the counts are still refreshed and the
            // grid re-sorted.
            DataGridViewRow row = reference as DataGridViewRow;

            if (row != null)
            {
                // imageIndex follows the same range rule as in AddRow.
                row.Cells[0].Value = imageListMessage.Images[imageIndex];
                row.Cells[1].Value = name;
                text = text.Replace('\r', ' ');
                text = text.Replace('\n', ' ');
                text = text.Replace('\t', ' ');
                row.Cells[2].Value = text;
                row.Cells[3].Value = time;
            }

            // These two steps run even when the reference was not a row.
            UpdateMessageBoxUsageCounts();
            dataGridViewMessages.Sort(dataGridViewMessages.Columns[3], ListSortDirection.Descending);
        }

        /// <summary>
        /// Takes the row as object, so the presenter's handle can be passed without a cast.
        /// </summary>
        public delegate void MessageFunction(object row);
        /// <summary>
        /// identifier is the row object that AddRow gave the presenter through AddMessageSuccess.
        /// </summary>
        public void DeleteMessage(object identifier)
        {
            labelFolder.Invoke(new MessageFunction(DeleteRow), identifier);
        }

        /// <summary>
        /// A null identifier or one that is not a DataGridViewRow becomes null here. Rows.Remove
        /// then throws ArgumentNullException.
        /// </summary>
        private void DeleteRow(object identifier)
        {
            DataGridViewRow row = identifier as DataGridViewRow;

            // identifier must be a row of this grid, as handed to the presenter by AddRow.
            dataGridViewMessages.Rows.Remove(row);
            // Nothing stays selected after a delete, so the presenter is told there is no
            // selection.
            dataGridViewMessages.ClearSelection();
            UpdateMessageBoxUsageCounts();
        }

        public void ClearMessages()
        {
            // Runs on the UI thread and blocks the caller, like the other public update methods.
            labelFolder.Invoke(new SetFunction(EraseMessages));
        }

        /// <summary>
        /// Only the grid rows are removed. The presenter's counts are re-read, so the folder texts
        /// show whatever the presenter reports after the clear.
        /// </summary>
        private void EraseMessages()
        {
            dataGridViewMessages.Rows.Clear();
            UpdateMessageBoxUsageCounts();
        }

        /// <summary>
        /// Returns Yes or No only, and the caller decides whether to delete.
        /// </summary>
        public DialogResult PopupConfirmDeleteMessage()
        {
            // Blocks until the user answers. This view deletes nothing on its own as a result.
            return MessageBox.Show(
                Messages.Messages_Message_DeleteSelectedMessages,
                MiscStrings.MessageBoxCaption_ConfirmAction,
                MessageBoxButtons.YesNo,
                MessageBoxIcon.Question);
        }

        #region Event Handlers
        /// <summary>
        /// The node's designer Name (NodeInbox, NodeReceived, NodeSent, NodeOutbox) is passed, not
        /// its localized text, so renaming a node changes what the presenter receives.
        /// </summary>
        private void treeView1_AfterSelect(object sender, TreeViewEventArgs e)
        {
            myPresenter.ClickTreeNode(e.Node.Name);
        }

        /// <summary>
        /// Each toolbar command and its File menu twin call the same presenter method, so both
        /// paths always behave alike.
        /// </summary>
        private void toolStripNew_Click(object sender, EventArgs e)
        {
            myPresenter.ClickButtonNew();
        }

        // Reply
        private void toolStripReply_Click(object sender, EventArgs e)
        {
            myPresenter.ClickButtonReply();
        }

        // Forward
        private void toolStripForward_Click(object sender, EventArgs e)
        {
            myPresenter.ClickButtonForward();
        }

        private void toolStripDelete_Click(object sender, EventArgs e)
        {
            myPresenter.ClickButtonDelete();
        }

        private void myDataGrid_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Double-clicks on the column header report row index -1 and are ignored.
            if (e.RowIndex >= 0)
            {
                // The clicked row index is not passed on. ClickButtonOpen takes no arguments.
                myPresenter.ClickButtonOpen();
            }
        }

        /// <summary>
        /// A new list is built on every change. Selecting three rows sends three row objects, the
        /// same objects AddRow handed to the presenter.
        /// </summary>
        private void dataGridViewMessages_SelectionChanged(object sender, EventArgs e)
        {
            List<DataGridViewRow> rows = new List<DataGridViewRow>();

            if (dataGridViewMessages.SelectedRows.Count > 0)
            {
                // Index of the first entry in SelectedRows, kept for UpdateMessageImage.
                myRowIndex = dataGridViewMessages.SelectedRows[0].Index;
            
                for (int i = 0; i < dataGridViewMessages.SelectedRows.Count; ++i)
                {
                    rows.Add(dataGridViewMessages.SelectedRows[i]);
                }

                myPresenter.SelectRows(rows);
            }
            else
            {
                myRowIndex = -1;
                // An empty selection reaches the presenter as null, not as an empty list.
                myPresenter.SelectRows(null);
            }
        }

        /// <summary>
        /// Runs for every close, including File &gt; Exit. The close is never cancelled here.
        /// </summary>
        private void MessagesView_FormClosing(object sender, FormClosingEventArgs e)
        {
            myPresenter.ClickButtonClose();
        }

        // Save
        private void toolStripSave_Click(object sender, EventArgs e)
        {
            // The designer wires this handler to toolStripButtonMove, so the Move/Save button
            // calls ClickButtonSave.
            myPresenter.ClickButtonSave();
        }

        private void newToolStripMenuItem_Click(object sender, EventArgs e)
        {
            myPresenter.ClickButtonNew();
        }

        private void openToolStripMenuItem_Click(object sender, EventArgs e)
        {
            myPresenter.ClickButtonOpen();
        }

        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Close raises FormClosing, so the presenter hears ClickButtonClose through
            // MessagesView_FormClosing and is not called here.
            Close();
        }

        // Reply
        private void replyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            myPresenter.ClickButtonReply();
        }

        // Forward
        private void forwardToolStripMenuItem_Click(object sender, EventArgs e)
        {
            myPresenter.ClickButtonForward();
        }

        private void deleteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            myPresenter.ClickButtonDelete();
        }

        // Save
        private void saveToolStripMenuItem_Click(object sender, EventArgs e)
        {
            myPresenter.ClickButtonSave();
        }

        /// <summary>
        /// Keyboard events
        /// </summary>
        private void OnKeyDownEvent(object sender, KeyEventArgs e)
        {
            // The designer attaches this handler to the KeyDown of the form, split container, tree
            // and grid. Keys other than F1 are ignored.
            if (e.KeyCode == Keys.F1)
            {
                myPresenter.ClickMenuHelp(this, "messages_overview.htm");
            }
        }

        private void toolStripMenuItemAboutWirelessManager_Click(object sender, EventArgs e)
        {
        }

        private void toolStripMenuItemAboutMessages_Click(object sender, EventArgs e)
        {
            // Opens the same help page as F1.
            myPresenter.ClickMenuHelp(this, "messages_overview.htm");
        }
        #region Overrides
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);

            // base.OnShown has already raised Shown, so UpdateView in WriteMessageViewShown runs
            // before the presenter hears FormShown.
            myPresenter.FormShown();

            // Done again after showing, since the calls in the constructor come before the window
            // is visible.
            this.BringToFront();
            this.Focus();
        }
        #endregion
        #endregion

        /// <summary>
        /// Shown handler. It refreshes the view only when a presenter is set.
        /// </summary>
        private void WriteMessageViewShown(object sender, EventArgs e)
        {
            // The only null check on myPresenter. Every other handler calls it directly.
            if (myPresenter != null)
            {
                myPresenter.UpdateView();
            }
        }

        // Resend an unsent message
        private void ToolStripMenuItemReSend_Click(object sender, EventArgs e)
        {
            // The menu item and the toolbar button both resend through ClickButtonReSend.
            myPresenter.ClickButtonReSend();
        }

        /// <summary>
        /// Resend
        /// </summary>
        private void toolStripButtonReSend_Click(object sender, EventArgs e)
        {
            myPresenter.ClickButtonReSend();
        }

        /// <summary>
        /// Copy
        /// </summary>
        private void toolStripButtonCopy_Click(object sender, EventArgs e)
        {
            // Copy from the toolbar and from the File menu both reach ClickButtonCopy.
            myPresenter.ClickButtonCopy();
        }

        /// <summary>
        /// Copy
        /// </summary>
        private void toolStripMenuItemCopy_Click(object sender, EventArgs e)
        {
            myPresenter.ClickButtonCopy();
        }

        /// <summary>
        /// Open the phonebook
        /// </summary>
        private void openToolStripMenuItem_Click_1(object sender, EventArgs e)
        {
            // Unlike the other commands, this goes through the presenter's SMSCore object, not a
            // Click method on the presenter.
            myPresenter.SMSCore.StartPhonebookPresenter();
        }

        #region Component Designer generated code

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary> 
        protected override void Dispose(bool disposing)
        {
            // components owns imageListMessage, which was created with this container, so the
            // message icons are released here.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The base class disposes the child controls, including the grid and its rows.
            base.Dispose(disposing);
        }

        #region Windows Form Designer


        /// <summary>
        /// This method is required for Windows Forms designer support
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.TreeNode treeNode1 = new System.Windows.Forms.TreeNode("SIM Inbox");
            System.Windows.Forms.TreeNode treeNode2 = new System.Windows.Forms.TreeNode("Saved Inbox");
            System.Windows.Forms.TreeNode treeNode3 = new System.Windows.Forms.TreeNode("Sent");
            System.Windows.Forms.TreeNode treeNode4 = new System.Windows.Forms.TreeNode("Outbox");
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MessagesView));
            this.toolStripMain = new System.Windows.Forms.ToolStrip();
            this.toolStripButtonNew = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonReply = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonForward = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonDelete = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonMove = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonCopy = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonReSend = new System.Windows.Forms.ToolStripButton();
            this.splitContainerMain = new System.Windows.Forms.SplitContainer();
            this.treeViewFolders = new System.Windows.Forms.TreeView();
            this.dataGridViewMessages = new System.Windows.Forms.DataGridView();
            this.columnType = new System.Windows.Forms.DataGridViewImageColumn();
            this.columnFrom = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.columnMessage = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.columnDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.labelFolder = new System.Windows.Forms.Label();
            this.menuStripMain = new System.Windows.Forms.MenuStrip();
            this.toolStripMenuItemFile = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemNew = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemOpen = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemReply = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemForward = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemSave = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemReSend = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItemExit = new System.Windows.Forms.ToolStripMenuItem();
            this.addressBookToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.imageListMessage = new System.Windows.Forms.ImageList(this.components);
            this.messagesViewStatusStrip = new System.Windows.Forms.StatusStrip();
            this.statusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.PanelBody.SuspendLayout();
            this.toolStripMain.SuspendLayout();
            this.splitContainerMain.Panel1.SuspendLayout();
            this.splitContainerMain.Panel2.SuspendLayout();
            this.splitContainerMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewMessages)).BeginInit();
            this.menuStripMain.SuspendLayout();
            this.messagesViewStatusStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // PanelBody
            // 
            this.PanelBody.Controls.Add(this.messagesViewStatusStrip);
            this.PanelBody.Controls.Add(this.splitContainerMain);
            this.PanelBody.Controls.Add(this.toolStripMain);
            this.PanelBody.Controls.Add(this.menuStripMain);
            this.PanelBody.Size = new System.Drawing.Size(792, 308);
            // 
            // toolStripMain
            // 
            this.toolStripMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButtonNew,
            this.toolStripButtonReply,
            this.toolStripButtonForward,
            this.toolStripButtonDelete,
            this.toolStripButtonMove,
            this.toolStripButtonCopy,
            this.toolStripButtonReSend});
            this.toolStripMain.Location = new System.Drawing.Point(0, 24);
            this.toolStripMain.Name = "toolStripMain";
            this.toolStripMain.Size = new System.Drawing.Size(792, 25);
            this.toolStripMain.TabIndex = 0;
            this.toolStripMain.Text = "toolStrip1";
            // 
            // toolStripButtonNew
            // 
            this.toolStripButtonNew.Image = global::F3507gAPI_SMS.Properties.Resources.sms_new;
            this.toolStripButtonNew.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonNew.Margin = new System.Windows.Forms.Padding(5, 1, 0, 2);
            this.toolStripButtonNew.Name = "toolStripButtonNew";
            this.toolStripButtonNew.Size = new System.Drawing.Size(48, 22);
            this.toolStripButtonNew.Text = "New";
            this.toolStripButtonNew.Click += new System.EventHandler(this.toolStripNew_Click);
            // 
            // toolStripButtonReply
            // 
            this.toolStripButtonReply.Image = global::F3507gAPI_SMS.Properties.Resources.sms_reply;
            this.toolStripButtonReply.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonReply.Margin = new System.Windows.Forms.Padding(5, 1, 0, 2);
            this.toolStripButtonReply.Name = "toolStripButtonReply";
            this.toolStripButtonReply.Size = new System.Drawing.Size(54, 22);
            this.toolStripButtonReply.Text = "Reply";
            this.toolStripButtonReply.Click += new System.EventHandler(this.toolStripReply_Click);
            // 
            // toolStripButtonForward
            // 
            this.toolStripButtonForward.Image = global::F3507gAPI_SMS.Properties.Resources.sms_forward;
            this.toolStripButtonForward.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonForward.Margin = new System.Windows.Forms.Padding(5, 1, 0, 2);
            this.toolStripButtonForward.Name = "toolStripButtonForward";
            this.toolStripButtonForward.Size = new System.Drawing.Size(67, 22);
            this.toolStripButtonForward.Text = "Forward";
            this.toolStripButtonForward.Click += new System.EventHandler(this.toolStripForward_Click);
            // 
            // toolStripButtonDelete
            // 
            this.toolStripButtonDelete.Image = global::F3507gAPI_SMS.Properties.Resources.delete_16x;
            this.toolStripButtonDelete.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonDelete.Margin = new System.Windows.Forms.Padding(5, 1, 0, 2);
            this.toolStripButtonDelete.Name = "toolStripButtonDelete";
            this.toolStripButtonDelete.Size = new System.Drawing.Size(58, 22);
            this.toolStripButtonDelete.Text = "Delete";
            this.toolStripButtonDelete.Click += new System.EventHandler(this.toolStripDelete_Click);
            // 
            // toolStripButtonMove
            // 
            this.toolStripButtonMove.Image = global::F3507gAPI_SMS.Properties.Resources.sms_move;
            this.toolStripButtonMove.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonMove.Margin = new System.Windows.Forms.Padding(5, 1, 0, 2);
            this.toolStripButtonMove.Name = "toolStripButtonMove";
            this.toolStripButtonMove.Size = new System.Drawing.Size(51, 22);
            this.toolStripButtonMove.Text = "Save";
            this.toolStripButtonMove.Click += new System.EventHandler(this.toolStripSave_Click);
            // 
            // toolStripButtonCopy
            // 
            this.toolStripButtonCopy.Image = global::F3507gAPI_SMS.Properties.Resources.sms_copy;
            this.toolStripButtonCopy.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonCopy.Name = "toolStripButtonCopy";
            this.toolStripButtonCopy.Size = new System.Drawing.Size(52, 22);
            this.toolStripButtonCopy.Text = "Copy";
            this.toolStripButtonCopy.Click += new System.EventHandler(this.toolStripButtonCopy_Click);
            // 
            // toolStripButtonReSend
            // 
            this.toolStripButtonReSend.Image = global::F3507gAPI_SMS.Properties.Resources.sms_forward;
            this.toolStripButtonReSend.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonReSend.Name = "toolStripButtonReSend";
            this.toolStripButtonReSend.Size = new System.Drawing.Size(64, 22);
            this.toolStripButtonReSend.Text = "ReSend";
            this.toolStripButtonReSend.Click += new System.EventHandler(this.toolStripButtonReSend_Click);
            // 
            // splitContainerMain
            // 
            this.splitContainerMain.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.splitContainerMain.Location = new System.Drawing.Point(0, 49);
            this.splitContainerMain.Name = "splitContainerMain";
            // 
            // splitContainerMain.Panel1
            // 
            this.splitContainerMain.Panel1.Controls.Add(this.treeViewFolders);
            // 
            // splitContainerMain.Panel2
            // 
            this.splitContainerMain.Panel2.Controls.Add(this.dataGridViewMessages);
            this.splitContainerMain.Panel2.Controls.Add(this.labelFolder);
            this.splitContainerMain.Size = new System.Drawing.Size(792, 237);
            this.splitContainerMain.SplitterDistance = 280;
            this.splitContainerMain.TabIndex = 1;
            this.splitContainerMain.TabStop = false;
            this.splitContainerMain.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDownEvent);
            // 
            // treeViewFolders
            // 
            this.treeViewFolders.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeViewFolders.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.treeViewFolders.Location = new System.Drawing.Point(0, 0);
            this.treeViewFolders.Name = "treeViewFolders";
            treeNode1.Name = "NodeInbox";
            treeNode1.Text = "SIM Inbox";
            treeNode2.Checked = true;
            treeNode2.Name = "NodeReceived";
            treeNode2.Text = "Saved Inbox";
            treeNode3.Name = "NodeSent";
            treeNode3.Text = "Sent";
            treeNode4.Name = "NodeOutbox";
            treeNode4.Text = "Outbox";
            this.treeViewFolders.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            treeNode1,
            treeNode2,
            treeNode3,
            treeNode4});
            this.treeViewFolders.Size = new System.Drawing.Size(280, 237);
            this.treeViewFolders.TabIndex = 0;
            this.treeViewFolders.TabStop = false;
            this.treeViewFolders.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterSelect);
            this.treeViewFolders.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDownEvent);
            // 
            // dataGridViewMessages
            // 
            this.dataGridViewMessages.AllowUserToAddRows = false;
            this.dataGridViewMessages.AllowUserToDeleteRows = false;
            this.dataGridViewMessages.AllowUserToResizeRows = false;
            this.dataGridViewMessages.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dataGridViewMessages.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dataGridViewMessages.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.columnType,
            this.columnFrom,
            this.columnMessage,
            this.columnDate});
            this.dataGridViewMessages.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewMessages.Location = new System.Drawing.Point(0, 20);
            this.dataGridViewMessages.Margin = new System.Windows.Forms.Padding(3, 25, 3, 3);
            this.dataGridViewMessages.Name = "dataGridViewMessages";
            this.dataGridViewMessages.ReadOnly = true;
            this.dataGridViewMessages.RowHeadersVisible = false;
            this.dataGridViewMessages.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewMessages.Size = new System.Drawing.Size(508, 217);
            this.dataGridViewMessages.StandardTab = true;
            this.dataGridViewMessages.TabIndex = 0;
            this.dataGridViewMessages.TabStop = false;
            this.dataGridViewMessages.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDownEvent);
            this.dataGridViewMessages.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.myDataGrid_CellDoubleClick);
            this.dataGridViewMessages.SelectionChanged += new System.EventHandler(this.dataGridViewMessages_SelectionChanged);
            // 
            // columnType
            // 
            this.columnType.HeaderText = ".";
            this.columnType.Name = "columnType";
            this.columnType.ReadOnly = true;
            this.columnType.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.columnType.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.columnType.Width = 20;
            // 
            // columnFrom
            // 
            this.columnFrom.HeaderText = "Address";
            this.columnFrom.Name = "columnFrom";
            this.columnFrom.ReadOnly = true;
            this.columnFrom.ToolTipText = "Message address";
            // 
            // columnMessage
            // 
            this.columnMessage.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.columnMessage.HeaderText = "Message";
            this.columnMessage.MinimumWidth = 30;
            this.columnMessage.Name = "columnMessage";
            this.columnMessage.ReadOnly = true;
            this.columnMessage.ToolTipText = "Message text";
            // 
            // columnDate
            // 
            this.columnDate.HeaderText = "Date";
            this.columnDate.Name = "columnDate";
            this.columnDate.ReadOnly = true;
            this.columnDate.ToolTipText = "Date this message was sent or received";
            this.columnDate.Width = 140;
            // 
            // labelFolder
            // 
            this.labelFolder.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelFolder.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelFolder.Location = new System.Drawing.Point(0, 0);
            this.labelFolder.Name = "labelFolder";
            this.labelFolder.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.labelFolder.Size = new System.Drawing.Size(508, 20);
            this.labelFolder.TabIndex = 1;
            this.labelFolder.Text = "Folder Name";
            // 
            // menuStripMain
            // 
            this.menuStripMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemFile,
            this.addressBookToolStripMenuItem});
            this.menuStripMain.Location = new System.Drawing.Point(0, 0);
            this.menuStripMain.Name = "menuStripMain";
            this.menuStripMain.Size = new System.Drawing.Size(792, 24);
            this.menuStripMain.TabIndex = 2;
            // 
            // toolStripMenuItemFile
            // 
            this.toolStripMenuItemFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemNew,
            this.toolStripMenuItemOpen,
            this.toolStripMenuItemReply,
            this.toolStripMenuItemForward,
            this.toolStripMenuItemDelete,
            this.toolStripMenuItemSave,
            this.toolStripMenuItemCopy,
            this.toolStripMenuItemReSend,
            this.toolStripSeparator1,
            this.toolStripMenuItemExit});
            this.toolStripMenuItemFile.Name = "toolStripMenuItemFile";
            this.toolStripMenuItemFile.Size = new System.Drawing.Size(35, 20);
            this.toolStripMenuItemFile.Text = "File";
            // 
            // toolStripMenuItemNew
            // 
            this.toolStripMenuItemNew.Name = "toolStripMenuItemNew";
            this.toolStripMenuItemNew.Size = new System.Drawing.Size(114, 22);
            this.toolStripMenuItemNew.Text = "New";
            this.toolStripMenuItemNew.Click += new System.EventHandler(this.newToolStripMenuItem_Click);
            // 
            // toolStripMenuItemOpen
            // 
            this.toolStripMenuItemOpen.Name = "toolStripMenuItemOpen";
            this.toolStripMenuItemOpen.Size = new System.Drawing.Size(114, 22);
            this.toolStripMenuItemOpen.Text = "Open";
            this.toolStripMenuItemOpen.Click += new System.EventHandler(this.openToolStripMenuItem_Click);
            // 
            // toolStripMenuItemReply
            // 
            this.toolStripMenuItemReply.Name = "toolStripMenuItemReply";
            this.toolStripMenuItemReply.Size = new System.Drawing.Size(114, 22);
            this.toolStripMenuItemReply.Text = "Reply";
            this.toolStripMenuItemReply.Click += new System.EventHandler(this.replyToolStripMenuItem_Click);
            // 
            // toolStripMenuItemForward
            // 
            this.toolStripMenuItemForward.Name = "toolStripMenuItemForward";
            this.toolStripMenuItemForward.Size = new System.Drawing.Size(114, 22);
            this.toolStripMenuItemForward.Text = "Forward";
            this.toolStripMenuItemForward.Click += new System.EventHandler(this.forwardToolStripMenuItem_Click);
            // 
            // toolStripMenuItemDelete
            // 
            this.toolStripMenuItemDelete.Name = "toolStripMenuItemDelete";
            this.toolStripMenuItemDelete.Size = new System.Drawing.Size(114, 22);
            this.toolStripMenuItemDelete.Text = "Delete";
            this.toolStripMenuItemDelete.Click += new System.EventHandler(this.deleteToolStripMenuItem_Click);
            // 
            // toolStripMenuItemSave
            // 
            this.toolStripMenuItemSave.Name = "toolStripMenuItemSave";
            this.toolStripMenuItemSave.Size = new System.Drawing.Size(114, 22);
            this.toolStripMenuItemSave.Text = "Save";
            this.toolStripMenuItemSave.Click += new System.EventHandler(this.saveToolStripMenuItem_Click);
            // 
            // toolStripMenuItemCopy
            // 
            this.toolStripMenuItemCopy.Name = "toolStripMenuItemCopy";
            this.toolStripMenuItemCopy.Size = new System.Drawing.Size(114, 22);
            this.toolStripMenuItemCopy.Text = "Copy";
            this.toolStripMenuItemCopy.Click += new System.EventHandler(this.toolStripMenuItemCopy_Click);
            // 
            // toolStripMenuItemReSend
            // 
            this.toolStripMenuItemReSend.Name = "toolStripMenuItemReSend";
            this.toolStripMenuItemReSend.Size = new System.Drawing.Size(114, 22);
            this.toolStripMenuItemReSend.Text = "ReSend";
            this.toolStripMenuItemReSend.Click += new System.EventHandler(this.ToolStripMenuItemReSend_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(111, 6);
            // 
            // toolStripMenuItemExit
            // 
            this.toolStripMenuItemExit.Name = "toolStripMenuItemExit";
            this.toolStripMenuItemExit.Size = new System.Drawing.Size(114, 22);
            this.toolStripMenuItemExit.Text = "Exit";
            this.toolStripMenuItemExit.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // addressBookToolStripMenuItem
            // 
            this.addressBookToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.openToolStripMenuItem});
            this.addressBookToolStripMenuItem.Name = "addressBookToolStripMenuItem";
            this.addressBookToolStripMenuItem.Size = new System.Drawing.Size(72, 20);
            this.addressBookToolStripMenuItem.Text = "Phonebook";
            // 
            // openToolStripMenuItem
            // 
            this.openToolStripMenuItem.Name = "openToolStripMenuItem";
            this.openToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.openToolStripMenuItem.Text = "Open";
            this.openToolStripMenuItem.Click += new System.EventHandler(this.openToolStripMenuItem_Click_1);
            // 
            // imageListMessage
            // 
            this.imageListMessage.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.imageListMessage.ImageSize = new System.Drawing.Size(16, 16);
            this.imageListMessage.TransparentColor = System.Drawing.Color.Magenta;
            // 
            // messagesViewStatusStrip
            // 
            this.messagesViewStatusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.statusLabel});
            this.messagesViewStatusStrip.Location = new System.Drawing.Point(0, 286);
            this.messagesViewStatusStrip.Name = "messagesViewStatusStrip";
            this.messagesViewStatusStrip.Size = new System.Drawing.Size(792, 22);
            this.messagesViewStatusStrip.TabIndex = 3;
            // 
            // statusLabel
            // 
            this.statusLabel.BackColor = System.Drawing.SystemColors.Control;
            this.statusLabel.ForeColor = System.Drawing.Color.Red;
            this.statusLabel.Name = "statusLabel";
            this.statusLabel.Size = new System.Drawing.Size(777, 17);
            this.statusLabel.Spring = true;
            this.statusLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // MessagesView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(792, 336);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStripMain;
            this.Name = "MessagesView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Text Messages";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MessagesView_FormClosing);
            this.Shown += new System.EventHandler(this.WriteMessageViewShown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDownEvent);
            this.PanelBody.ResumeLayout(false);
            this.PanelBody.PerformLayout();
            this.toolStripMain.ResumeLayout(false);
            this.toolStripMain.PerformLayout();
            this.splitContainerMain.Panel1.ResumeLayout(false);
            this.splitContainerMain.Panel2.ResumeLayout(false);
            this.splitContainerMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewMessages)).EndInit();
            this.menuStripMain.ResumeLayout(false);
            this.menuStripMain.PerformLayout();
            this.messagesViewStatusStrip.ResumeLayout(false);
            this.messagesViewStatusStrip.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        #endregion

        #region Private Members
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.ToolStrip toolStripMain;
        private System.Windows.Forms.ToolStripButton toolStripButtonNew;
        private System.Windows.Forms.ToolStripButton toolStripButtonReply;
        private System.Windows.Forms.ToolStripButton toolStripButtonForward;
        private System.Windows.Forms.SplitContainer splitContainerMain;
        /// <summary>
        /// Holds four nodes in fixed designer order. SetLocalizableResources and
        /// UpdateMessageBoxUsageCounts address them by index.
        /// </summary>
        private System.Windows.Forms.TreeView treeViewFolders;
        /// <summary>
        /// It is read-only, uses full-row selection and blocks user add and delete, so rows change
        /// only through AddRow, UpdateRow, DeleteRow and EraseMessages.
        /// </summary>
        private System.Windows.Forms.DataGridView dataGridViewMessages;
        private System.Windows.Forms.ToolStripButton toolStripButtonDelete;
        private System.Windows.Forms.MenuStrip menuStripMain;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemFile;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemNew;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemOpen;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemExit;
        /// <summary>
        /// Holds 16 by 16 icons with magenta as the transparent color. It is filled only by
        /// AddStrip in the constructor.
        /// </summary>
        private System.Windows.Forms.ImageList imageListMessage;
        /// <summary>
        /// Its text comes from the Move resource, and its click goes to ClickButtonSave.
        /// </summary>
        private System.Windows.Forms.ToolStripButton toolStripButtonMove;
        /// <summary>
        /// Besides naming the folder, it serves as the Invoke target for the add, update, delete
        /// and clear calls.
        /// </summary>
        private System.Windows.Forms.Label labelFolder;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemReply;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemForward;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemDelete;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemSave;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.DataGridViewImageColumn columnType;
        private System.Windows.Forms.DataGridViewTextBoxColumn columnFrom;
        private System.Windows.Forms.DataGridViewTextBoxColumn columnMessage;
        private System.Windows.Forms.DataGridViewTextBoxColumn columnDate;
        private System.Windows.Forms.StatusStrip messagesViewStatusStrip;
        /// <summary>
        /// Empty unless the presenter reports a send failure.
        /// </summary>
        private System.Windows.Forms.ToolStripStatusLabel statusLabel;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemReSend;
        private System.Windows.Forms.ToolStripButton toolStripButtonCopy;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemCopy;
        private System.Windows.Forms.ToolStripButton toolStripButtonReSend;
        private System.Windows.Forms.ToolStripMenuItem addressBookToolStripMenuItem;
        /// <summary>
        /// The Open item under the Phonebook menu. It is separate from toolStripMenuItemOpen, which
        /// opens a message.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem openToolStripMenuItem;


        #endregion
    }
}
