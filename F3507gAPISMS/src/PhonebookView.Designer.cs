namespace F3507gAPI_SMS
{
    partial class PhonebookView
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PhonebookView));
            this.toolStripMain = new System.Windows.Forms.ToolStrip();
            this.toolStripButtonNew = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonDelete = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonModify = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonCopy = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonMove = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonSelectAll = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonNewMessage = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonFind = new System.Windows.Forms.ToolStripButton();
            this.toolStripFindTextBox = new System.Windows.Forms.ToolStripTextBox();
            this.menuStripMain = new System.Windows.Forms.MenuStrip();
            this.toolStripMenuItemFile = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemImport = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemMergeWithExisting = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemReplaceExisting = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemExport = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItemExit = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemAddNew = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemModify = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemActions = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemCopyTo = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemMoveTo = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemFind = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemSelectAll = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemCreateMessage = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripPhonebooks = new System.Windows.Forms.ToolStrip();
            this.toolStripButtonSimBookSelect = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonSavedBookSelect = new System.Windows.Forms.ToolStripButton();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.labelStatus = new System.Windows.Forms.Label();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.dataGridViewPhonebook = new System.Windows.Forms.DataGridView();
            this.dataGridViewPhonebookHeader = new System.Windows.Forms.DataGridView();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.phonebookViewStatusStrip = new System.Windows.Forms.StatusStrip();
            this.statusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.PanelBody.SuspendLayout();
            this.toolStripMain.SuspendLayout();
            this.menuStripMain.SuspendLayout();
            this.toolStripPhonebooks.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewPhonebook)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewPhonebookHeader)).BeginInit();
            this.phonebookViewStatusStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // PanelBody
            // 
            this.PanelBody.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.PanelBody.Controls.Add(this.dataGridViewPhonebookHeader);
            this.PanelBody.Controls.Add(this.progressBar);
            this.PanelBody.Controls.Add(this.labelStatus);
            this.PanelBody.Controls.Add(this.toolStripPhonebooks);
            this.PanelBody.Controls.Add(this.dataGridViewPhonebook);
            this.PanelBody.Controls.Add(this.toolStripMain);
            this.PanelBody.Controls.Add(this.menuStripMain);
            this.PanelBody.Dock = System.Windows.Forms.DockStyle.None;
            this.PanelBody.Size = new System.Drawing.Size(987, 443);
            // 
            // toolStripMain
            // 
            this.toolStripMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButtonNew,
            this.toolStripButtonDelete,
            this.toolStripButtonModify,
            this.toolStripButtonCopy,
            this.toolStripButtonMove,
            this.toolStripButtonSelectAll,
            this.toolStripButtonNewMessage,
            this.toolStripButtonFind,
            this.toolStripFindTextBox});
            this.toolStripMain.Location = new System.Drawing.Point(0, 24);
            this.toolStripMain.Name = "toolStripMain";
            this.toolStripMain.Size = new System.Drawing.Size(987, 25);
            this.toolStripMain.TabIndex = 1;
            // 
            // toolStripButtonNew
            // 
            this.toolStripButtonNew.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.toolStripButtonNew.Image = global::F3507gAPI_SMS.Properties.Resources.pb_new;
            this.toolStripButtonNew.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonNew.Margin = new System.Windows.Forms.Padding(5, 1, 0, 2);
            this.toolStripButtonNew.Name = "toolStripButtonNew";
            this.toolStripButtonNew.Size = new System.Drawing.Size(70, 22);
            this.toolStripButtonNew.Text = "Add New";
            this.toolStripButtonNew.Click += new System.EventHandler(this.toolStripNew_Click);
            // 
            // toolStripButtonDelete
            // 
            this.toolStripButtonDelete.Image = global::F3507gAPI_SMS.Properties.Resources.delete_16x;
            this.toolStripButtonDelete.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonDelete.Margin = new System.Windows.Forms.Padding(5, 1, 0, 2);
            this.toolStripButtonDelete.Name = "toolStripButtonDelete";
            this.toolStripButtonDelete.Size = new System.Drawing.Size(73, 22);
            this.toolStripButtonDelete.Text = "Delete     ";
            this.toolStripButtonDelete.Click += new System.EventHandler(this.toolStripDelete_Click);
            // 
            // toolStripButtonModify
            // 
            this.toolStripButtonModify.Image = global::F3507gAPI_SMS.Properties.Resources.icon_modify;
            this.toolStripButtonModify.Name = "toolStripButtonModify";
            this.toolStripButtonModify.Size = new System.Drawing.Size(59, 22);
            this.toolStripButtonModify.Text = "Modify";
            this.toolStripButtonModify.Click += new System.EventHandler(this.toolStripModify_Click);
            // 
            // toolStripButtonCopy
            // 
            this.toolStripButtonCopy.Image = global::F3507gAPI_SMS.Properties.Resources.pb_copy;
            this.toolStripButtonCopy.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonCopy.Margin = new System.Windows.Forms.Padding(5, 1, 0, 2);
            this.toolStripButtonCopy.Name = "toolStripButtonCopy";
            this.toolStripButtonCopy.Size = new System.Drawing.Size(52, 22);
            this.toolStripButtonCopy.Text = "Copy";
            this.toolStripButtonCopy.Click += new System.EventHandler(this.toolStripCopy_Click);
            // 
            // toolStripButtonMove
            // 
            this.toolStripButtonMove.Image = global::F3507gAPI_SMS.Properties.Resources.pb_move;
            this.toolStripButtonMove.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonMove.Name = "toolStripButtonMove";
            this.toolStripButtonMove.Size = new System.Drawing.Size(53, 22);
            this.toolStripButtonMove.Text = "Move";
            this.toolStripButtonMove.Click += new System.EventHandler(this.toolStripMove_Click);
            // 
            // toolStripButtonSelectAll
            // 
            this.toolStripButtonSelectAll.Image = global::F3507gAPI_SMS.Properties.Resources.icon_select_all;
            this.toolStripButtonSelectAll.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonSelectAll.Name = "toolStripButtonSelectAll";
            this.toolStripButtonSelectAll.Size = new System.Drawing.Size(67, 22);
            this.toolStripButtonSelectAll.Text = "SelectAll";
            this.toolStripButtonSelectAll.Click += new System.EventHandler(this.toolStripSelectAll_Click);
            // 
            // toolStripButtonNewMessage
            // 
            this.toolStripButtonNewMessage.Image = global::F3507gAPI_SMS.Properties.Resources.sms_new;
            this.toolStripButtonNewMessage.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonNewMessage.Name = "toolStripButtonNewMessage";
            this.toolStripButtonNewMessage.Size = new System.Drawing.Size(48, 22);
            this.toolStripButtonNewMessage.Text = "New";
            this.toolStripButtonNewMessage.Click += new System.EventHandler(this.toolStripMessage_Click);
            // 
            // toolStripButtonFind
            // 
            this.toolStripButtonFind.Image = global::F3507gAPI_SMS.Properties.Resources.icon_search;
            this.toolStripButtonFind.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.toolStripButtonFind.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonFind.Name = "toolStripButtonFind";
            this.toolStripButtonFind.Size = new System.Drawing.Size(80, 22);
            this.toolStripButtonFind.Text = " Find Next:";
            this.toolStripButtonFind.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.toolStripButtonFind.Click += new System.EventHandler(this.toolStripFind_Click);
            // 
            // toolStripFindTextBox
            // 
            this.toolStripFindTextBox.BackColor = System.Drawing.SystemColors.Window;
            this.toolStripFindTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.toolStripFindTextBox.Name = "toolStripFindTextBox";
            this.toolStripFindTextBox.Size = new System.Drawing.Size(100, 25);
            this.toolStripFindTextBox.KeyDown += toolStripFindTextBox_KeyDown;
            this.toolStripFindTextBox.TextChanged += new System.EventHandler(this.toolStripFindTextBox_TextChanged);
            // 
            // menuStripMain
            // 
            this.menuStripMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemFile,
            this.toolStripMenuItemEdit,
            this.toolStripMenuItemActions});
            this.menuStripMain.Location = new System.Drawing.Point(0, 0);
            this.menuStripMain.Name = "menuStripMain";
            this.menuStripMain.Size = new System.Drawing.Size(987, 24);
            this.menuStripMain.TabIndex = 2;
            this.menuStripMain.Text = "menuStrip1";
            // 
            // toolStripMenuItemFile
            // 
            this.toolStripMenuItemFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemImport,
            this.toolStripMenuItemExport,
            this.toolStripSeparator1,
            this.toolStripMenuItemExit});
            this.toolStripMenuItemFile.Name = "toolStripMenuItemFile";
            this.toolStripMenuItemFile.Size = new System.Drawing.Size(35, 20);
            this.toolStripMenuItemFile.Text = "File";
            // 
            // toolStripMenuItemImport
            // 
            this.toolStripMenuItemImport.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemMergeWithExisting,
            this.toolStripMenuItemReplaceExisting});
            this.toolStripMenuItemImport.Name = "toolStripMenuItemImport";
            this.toolStripMenuItemImport.Size = new System.Drawing.Size(152, 22);
            this.toolStripMenuItemImport.Text = "Import";
            // 
            // toolStripMenuItemMergeWithExisting
            // 
            this.toolStripMenuItemMergeWithExisting.Name = "toolStripMenuItemMergeWithExisting";
            this.toolStripMenuItemMergeWithExisting.Size = new System.Drawing.Size(167, 22);
            this.toolStripMenuItemMergeWithExisting.Text = "Merge with Existing";
            this.toolStripMenuItemMergeWithExisting.Click += new System.EventHandler(this.mergeWithExistingToolStripMenuItem_Click);
            // 
            // toolStripMenuItemReplaceExisting
            // 
            this.toolStripMenuItemReplaceExisting.Name = "toolStripMenuItemReplaceExisting";
            this.toolStripMenuItemReplaceExisting.Size = new System.Drawing.Size(167, 22);
            this.toolStripMenuItemReplaceExisting.Text = "Replace Existing";
            this.toolStripMenuItemReplaceExisting.Click += new System.EventHandler(this.replaceExistingToolStripMenuItem_Click);
            // 
            // toolStripMenuItemExport
            // 
            this.toolStripMenuItemExport.Name = "toolStripMenuItemExport";
            this.toolStripMenuItemExport.Size = new System.Drawing.Size(152, 22);
            this.toolStripMenuItemExport.Text = "Export";
            this.toolStripMenuItemExport.Click += new System.EventHandler(this.exportToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(149, 6);
            // 
            // toolStripMenuItemExit
            // 
            this.toolStripMenuItemExit.Name = "toolStripMenuItemExit";
            this.toolStripMenuItemExit.Size = new System.Drawing.Size(152, 22);
            this.toolStripMenuItemExit.Text = "Exit";
            this.toolStripMenuItemExit.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // toolStripMenuItemEdit
            // 
            this.toolStripMenuItemEdit.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemAddNew,
            this.toolStripMenuItemDelete,
            this.toolStripMenuItemModify});
            this.toolStripMenuItemEdit.Name = "toolStripMenuItemEdit";
            this.toolStripMenuItemEdit.Size = new System.Drawing.Size(37, 20);
            this.toolStripMenuItemEdit.Text = "Edit";
            // 
            // toolStripMenuItemAddNew
            // 
            this.toolStripMenuItemAddNew.Name = "toolStripMenuItemAddNew";
            this.toolStripMenuItemAddNew.Size = new System.Drawing.Size(152, 22);
            this.toolStripMenuItemAddNew.Text = "Add New";
            this.toolStripMenuItemAddNew.Click += new System.EventHandler(this.addNewToolStripMenuItem_Click);
            // 
            // toolStripMenuItemDelete
            // 
            this.toolStripMenuItemDelete.Name = "toolStripMenuItemDelete";
            this.toolStripMenuItemDelete.Size = new System.Drawing.Size(152, 22);
            this.toolStripMenuItemDelete.Text = "Delete";
            this.toolStripMenuItemDelete.Click += new System.EventHandler(this.deleteToolStripMenuItem_Click);
            // 
            // toolStripMenuItemModify
            // 
            this.toolStripMenuItemModify.Name = "toolStripMenuItemModify";
            this.toolStripMenuItemModify.Size = new System.Drawing.Size(152, 22);
            this.toolStripMenuItemModify.Text = "Modify";
            this.toolStripMenuItemModify.Click += new System.EventHandler(this.modifyToolStripMenuItem_Click);
            // 
            // toolStripMenuItemActions
            // 
            this.toolStripMenuItemActions.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemCopyTo,
            this.toolStripMenuItemMoveTo,
            this.toolStripMenuItemFind,
            this.toolStripMenuItemSelectAll,
            this.toolStripMenuItemCreateMessage});
            this.toolStripMenuItemActions.Name = "toolStripMenuItemActions";
            this.toolStripMenuItemActions.Size = new System.Drawing.Size(49, 20);
            this.toolStripMenuItemActions.Text = "Action";
            // 
            // toolStripMenuItemCopyTo
            // 
            this.toolStripMenuItemCopyTo.Name = "toolStripMenuItemCopyTo";
            this.toolStripMenuItemCopyTo.Size = new System.Drawing.Size(163, 22);
            this.toolStripMenuItemCopyTo.Text = "Copy To";
            this.toolStripMenuItemCopyTo.Click += new System.EventHandler(this.copyToToolStripMenuItem_Click);
            // 
            // toolStripMenuItemMoveTo
            // 
            this.toolStripMenuItemMoveTo.Name = "toolStripMenuItemMoveTo";
            this.toolStripMenuItemMoveTo.Size = new System.Drawing.Size(163, 22);
            this.toolStripMenuItemMoveTo.Text = "Move To";
            this.toolStripMenuItemMoveTo.Click += new System.EventHandler(this.moveToToolStripMenuItem_Click);
            // 
            // toolStripMenuItemFind
            // 
            this.toolStripMenuItemFind.Name = "toolStripMenuItemFind";
            this.toolStripMenuItemFind.Size = new System.Drawing.Size(163, 22);
            this.toolStripMenuItemFind.Text = "Find";
            this.toolStripMenuItemFind.Click += new System.EventHandler(this.findToolStripMenuItem_Click);
            // 
            // toolStripMenuItemSelectAll
            // 
            this.toolStripMenuItemSelectAll.Name = "toolStripMenuItemSelectAll";
            this.toolStripMenuItemSelectAll.Size = new System.Drawing.Size(163, 22);
            this.toolStripMenuItemSelectAll.Text = "Select All";
            this.toolStripMenuItemSelectAll.Click += new System.EventHandler(this.selectAllToolStripMenuItem_Click);
            // 
            // toolStripMenuItemCreateMessage
            // 
            this.toolStripMenuItemCreateMessage.Name = "toolStripMenuItemCreateMessage";
            this.toolStripMenuItemCreateMessage.Size = new System.Drawing.Size(163, 22);
            this.toolStripMenuItemCreateMessage.Text = "New SMS Message";
            this.toolStripMenuItemCreateMessage.Click += new System.EventHandler(this.createMessageToolStripMenuItem_Click);
            // 
            // toolStripPhonebooks
            // 
            this.toolStripPhonebooks.AutoSize = false;
            this.toolStripPhonebooks.BackColor = System.Drawing.Color.White;
            this.toolStripPhonebooks.Dock = System.Windows.Forms.DockStyle.Left;
            this.toolStripPhonebooks.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButtonSimBookSelect,
            this.toolStripButtonSavedBookSelect});
            this.toolStripPhonebooks.Location = new System.Drawing.Point(0, 49);
            this.toolStripPhonebooks.Name = "toolStripPhonebooks";
            this.toolStripPhonebooks.Size = new System.Drawing.Size(240, 394);
            this.toolStripPhonebooks.TabIndex = 2;
            this.toolStripPhonebooks.Text = "toolStrip1";
            // 
            // toolStripButtonSimBookSelect
            // 
            this.toolStripButtonSimBookSelect.BackColor = System.Drawing.Color.Transparent;
            this.toolStripButtonSimBookSelect.Image = global::F3507gAPI_SMS.Properties.Resources.phonebooks;
            this.toolStripButtonSimBookSelect.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.toolStripButtonSimBookSelect.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonSimBookSelect.Name = "toolStripButtonSimBookSelect";
            this.toolStripButtonSimBookSelect.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.toolStripButtonSimBookSelect.Size = new System.Drawing.Size(238, 20);
            this.toolStripButtonSimBookSelect.Text = "SIM Phonebook (0,0)";
            this.toolStripButtonSimBookSelect.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.toolStripButtonSimBookSelect.Click += new System.EventHandler(this.toolStripSIMBookSel_Click);
            // 
            // toolStripButtonSavedBookSelect
            // 
            this.toolStripButtonSavedBookSelect.Image = global::F3507gAPI_SMS.Properties.Resources.phonebooks;
            this.toolStripButtonSavedBookSelect.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.toolStripButtonSavedBookSelect.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonSavedBookSelect.Name = "toolStripButtonSavedBookSelect";
            this.toolStripButtonSavedBookSelect.Size = new System.Drawing.Size(238, 20);
            this.toolStripButtonSavedBookSelect.Text = "Saved Phonebook     ";
            this.toolStripButtonSavedBookSelect.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.toolStripButtonSavedBookSelect.Click += new System.EventHandler(this.toolStripSavedBookSel_Click);
            // 
            // openFileDialog
            // 
            this.openFileDialog.FileName = "openFileDialog1";
            // 
            // imageList
            // 
            this.imageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.imageList.ImageSize = new System.Drawing.Size(32, 32);
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // labelStatus
            // 
            this.labelStatus.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelStatus.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold);
            this.labelStatus.Location = new System.Drawing.Point(243, 49);
            this.labelStatus.Name = "labelStatus";
            this.labelStatus.Size = new System.Drawing.Size(577, 30);
            this.labelStatus.TabIndex = 1;
            this.labelStatus.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // progressBar
            // 
            this.progressBar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.progressBar.Location = new System.Drawing.Point(826, 49);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(158, 29);
            this.progressBar.TabIndex = 0;
            this.progressBar.Visible = false;
            // 
            // dataGridViewPhonebook
            // 
            this.dataGridViewPhonebook.AllowDrop = false;
            this.dataGridViewPhonebook.AllowUserToAddRows = false;
            this.dataGridViewPhonebook.AllowUserToDeleteRows = false;
            this.dataGridViewPhonebook.AllowUserToResizeColumns = false;
            this.dataGridViewPhonebook.AllowUserToResizeRows = false;
            this.dataGridViewPhonebook.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridViewPhonebook.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dataGridViewPhonebook.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.Disable;
            this.dataGridViewPhonebook.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewPhonebook.ColumnHeadersVisible = false;
            this.dataGridViewPhonebook.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.dataGridViewPhonebook.Location = new System.Drawing.Point(243, 97);
            this.dataGridViewPhonebook.Name = "dataGridViewPhonebook";
            this.dataGridViewPhonebook.RowHeadersVisible = false;
            this.dataGridViewPhonebook.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewPhonebook.Size = new System.Drawing.Size(741, 346);
            this.dataGridViewPhonebook.StandardTab = true;
            this.dataGridViewPhonebook.TabIndex = 5;
            this.dataGridViewPhonebook.TabStop = false;
            this.dataGridViewPhonebook.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDownEvent);
            this.dataGridViewPhonebook.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewPhonebook_CellDoubleClick);
            this.dataGridViewPhonebook.SelectionChanged += new System.EventHandler(this.dataGridViewPhonebook_SelectionChanged);
            // 
            // dataGridViewPhonebookHeader
            // 
            this.dataGridViewPhonebookHeader.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridViewPhonebookHeader.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewPhonebookHeader.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column1,
            this.Column2,
            this.Column3});
            this.dataGridViewPhonebookHeader.Location = new System.Drawing.Point(243, 76);
            this.dataGridViewPhonebookHeader.Name = "dataGridViewPhonebookHeader";
            this.dataGridViewPhonebookHeader.RowHeadersVisible = false;
            this.dataGridViewPhonebookHeader.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewPhonebookHeader.Size = new System.Drawing.Size(741, 24);
            this.dataGridViewPhonebookHeader.TabIndex = 6;
            this.dataGridViewPhonebookHeader.Visible = false;
            this.dataGridViewPhonebookHeader.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridViewPhonebookHeader_ColumnHeaderMouseClick);
            // 
            // Column1
            // 
            this.Column1.HeaderText = "Name";
            this.Column1.Name = "Column1";
            // 
            // Column2
            // 
            this.Column2.HeaderText = "Type";
            this.Column2.Name = "Column2";
            // 
            // Column3
            // 
            this.Column3.HeaderText = "Number";
            this.Column3.Name = "Column3";
            // 
            // phonebookViewStatusStrip
            // 
            this.phonebookViewStatusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.statusLabel});
            this.phonebookViewStatusStrip.Location = new System.Drawing.Point(0, 471);
            this.phonebookViewStatusStrip.Name = "phonebookViewStatusStrip";
            this.phonebookViewStatusStrip.Size = new System.Drawing.Size(987, 22);
            this.phonebookViewStatusStrip.TabIndex = 15;
            // 
            // statusLabel
            // 
            this.statusLabel.BackColor = System.Drawing.SystemColors.Control;
            this.statusLabel.Name = "statusLabel";
            this.statusLabel.Size = new System.Drawing.Size(972, 17);
            this.statusLabel.Spring = true;
            this.statusLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // PhonebookView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(987, 493);
            this.Controls.Add(this.phonebookViewStatusStrip);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStripMain;
            this.MaximizeBox = false;
            this.Name = "PhonebookView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Phonebook";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.PhonebookView_FormClosing);
            this.Controls.SetChildIndex(this.PanelBody, 0);
            this.Controls.SetChildIndex(this.phonebookViewStatusStrip, 0);
            this.PanelBody.ResumeLayout(false);
            this.PanelBody.PerformLayout();
            this.toolStripMain.ResumeLayout(false);
            this.toolStripMain.PerformLayout();
            this.menuStripMain.ResumeLayout(false);
            this.menuStripMain.PerformLayout();
            this.toolStripPhonebooks.ResumeLayout(false);
            this.toolStripPhonebooks.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewPhonebook)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewPhonebookHeader)).EndInit();
            this.phonebookViewStatusStrip.ResumeLayout(false);
            this.phonebookViewStatusStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.ToolStrip toolStripMain;
        private System.Windows.Forms.MenuStrip menuStripMain;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemFile;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemEdit;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemExit;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemDelete;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemImport;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemExport;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemAddNew;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemActions;
        private System.Windows.Forms.ToolStripButton toolStripButtonMove;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemCopyTo;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemMoveTo;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemFind;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemSelectAll;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemCreateMessage;
        private System.Windows.Forms.ToolStripButton toolStripButtonFind;
        private System.Windows.Forms.ToolStripButton toolStripButtonSelectAll;
        private System.Windows.Forms.ToolStripButton toolStripButtonNewMessage;
        private System.Windows.Forms.ToolStrip toolStripPhonebooks;
        private System.Windows.Forms.ToolStripButton toolStripButtonSimBookSelect;
        private System.Windows.Forms.ToolStripButton toolStripButtonSavedBookSelect;
        private System.Windows.Forms.OpenFileDialog openFileDialog;
        private System.Windows.Forms.SaveFileDialog saveFileDialog;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemMergeWithExisting;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemReplaceExisting;
        private System.Windows.Forms.ImageList imageList;
        private System.Windows.Forms.Label labelStatus;
        private System.Windows.Forms.ProgressBar progressBar;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemModify;
        private System.Windows.Forms.ToolStripButton toolStripButtonNew;
        private System.Windows.Forms.ToolStripButton toolStripButtonDelete;
        private System.Windows.Forms.ToolStripButton toolStripButtonModify;
        private System.Windows.Forms.ToolStripButton toolStripButtonCopy;
        private System.Windows.Forms.ToolStripTextBox toolStripFindTextBox;
        private System.Windows.Forms.DataGridView dataGridViewPhonebook;
        private System.Windows.Forms.DataGridView dataGridViewPhonebookHeader;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column2;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column3;
        private System.Windows.Forms.StatusStrip phonebookViewStatusStrip;
        private System.Windows.Forms.ToolStripStatusLabel statusLabel;
    }
}
