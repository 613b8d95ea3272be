/*
 * Shows the phonebook contacts in a multi-select list for choosing message recipients, with a text
 * box for a partial name. User actions go straight to the presenter, which owns the contact list;
 * the presenter calls Synchronize to refill the list from its ContactList and reads the choices
 * through GetSelectedContacts and GetPartialName.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Semc.MobileComputing.Pcsw.Card;
using Semc.MobileComputing.Pcsw.Card.Resources;

namespace F3507gAPI_SMS
{
    /// <summary>
    /// Picks recipients from the phonebook. Each item reads "name  number"; the presenter keeps
    /// the text after the last space. Shown modelessly; the presenter uses it right after Start.
    /// </summary>
    public class WriteMessageTo_View : BlankForm
    {
        private WriteMessageTo_Presenter myPresenter;

        public WriteMessageTo_View(WriteMessageTo_Presenter presenter)
        {
            myPresenter = presenter;
            InitializeComponent();
            this.Text = MiscStrings.To;
        }

        public void Start()
        {
            Show();
            BringToFront();
        }

        public void Stop()
        {
            Close();
        }

        public void Synchronize()
        {
            // Invoke runs DataUpdate on the list box's UI thread and blocks the caller until it
            // finishes, so Synchronize may be called from another thread.
            listBoxContacts.Invoke(new SetFunction(DataUpdate));
        }

        private void DataUpdate()
        {
            // BeginUpdate and EndUpdate hold off repainting while the list is cleared and
            // refilled.
            listBoxContacts.BeginUpdate();
            listBoxContacts.Items.Clear();
            foreach (PhonebookEntry entry in myPresenter.ContactList)
            {
                listBoxContacts.Items.Add(entry.Name + "  " + entry.Number);
            }
            listBoxContacts.EndUpdate();
        }

        public List<string> GetSelectedContacts()
        {
            List<string> contacts = new List<string>();
            foreach (object item in listBoxContacts.SelectedItems)
            {
                // Returns the whole display strings, not entries, in list order; the list is empty
                // when nothing is selected.
                contacts.Add(item.ToString());
            }
            return contacts;
        }

        public string GetPartialName()
        {
            return textBoxPartialName.Text;
        }

        #region Event Handlers
        /// <summary>
        /// Fires on every keystroke; the presenter can read the current text back through
        /// GetPartialName.
        /// </summary>
        private void textBoxPartialName_TextChanged(object sender, EventArgs e)
        {
            myPresenter.PartialNameTextChanged();
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            myPresenter.ClickOK();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            myPresenter.ClickCancel();
        }
        #endregion

        private void InitializeComponent()
        {
            this.textBoxPartialName = new TextBox();
            this.listBoxContacts = new ListBox();
            this.buttonOK = new Button();
            this.buttonCancel = new Button();
            this.PanelBody.SuspendLayout();
            this.SuspendLayout();
            // 
            // PanelBody
            // 
            this.PanelBody.Controls.Add(this.textBoxPartialName);
            this.PanelBody.Controls.Add(this.listBoxContacts);
            this.PanelBody.Controls.Add(this.buttonOK);
            this.PanelBody.Controls.Add(this.buttonCancel);
            // 
            // textBoxPartialName
            // 
            this.textBoxPartialName.Location = new System.Drawing.Point(8, 8);
            this.textBoxPartialName.Name = "textBoxPartialName";
            this.textBoxPartialName.Size = new System.Drawing.Size(300, 20);
            this.textBoxPartialName.TabIndex = 0;
            this.textBoxPartialName.TextChanged += new EventHandler(this.textBoxPartialName_TextChanged);
            // 
            // listBoxContacts
            // 
            this.listBoxContacts.BackColor = System.Drawing.Color.White;
            this.listBoxContacts.Font = new System.Drawing.Font(System.Drawing.FontFamily.GenericMonospace, 8.25F);
            this.listBoxContacts.Location = new System.Drawing.Point(8, 34);
            this.listBoxContacts.Name = "listBoxContacts";
            this.listBoxContacts.SelectionMode = SelectionMode.MultiExtended;
            this.listBoxContacts.Size = new System.Drawing.Size(300, 160);
            this.listBoxContacts.TabIndex = 1;
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new System.Drawing.Point(142, 200);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(80, 22);
            this.buttonOK.TabIndex = 2;
            this.buttonOK.Text = "OK";
            this.buttonOK.Click += new EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Location = new System.Drawing.Point(228, 200);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(80, 22);
            this.buttonCancel.TabIndex = 3;
            this.buttonCancel.Text = ViewResources.PhonebookViews.PhonebookView_Button_Cancel;
            this.buttonCancel.Click += new EventHandler(this.buttonCancel_Click);
            // 
            // WriteMessageTo_View
            // 
            this.ClientSize = new System.Drawing.Size(318, 260);
            this.Name = "WriteMessageTo_View";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.PanelBody.ResumeLayout(false);
            this.PanelBody.PerformLayout();
            this.ResumeLayout(false);
        }

        private TextBox textBoxPartialName;
        private ListBox listBoxContacts;
        private Button buttonOK;
        private Button buttonCancel;
    }
}
