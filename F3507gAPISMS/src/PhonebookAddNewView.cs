using System;
using System.Drawing;
using System.Windows.Forms;
using Semc.MobileComputing.Pcsw.Card;
using Semc.MobileComputing.Pcsw.Card.Resources;
using System.IO;

namespace F3507gAPI_SMS
{
    public partial class PhonebookAddNewView : BlankForm
    {
        private PhonebookAddNewPresenter myPresenter;

        //[ false = new entry, true = modify entry ]
        private bool isModify = false;

        // ################## for event MouseDown for textbox Number ####################
        // by default the number sign is first character so maybe the user wants to edit
        // it no prunblem at contructing the number but may give error if th user wants
        // to paste a number
        // ############## part C of Bug = ST-16856  > Solution ########################
        private bool nonNumberEntered = false;
        private bool firstChar = false;
        private bool mouseDownFirstChar = false;
        private bool mouseUpFirstChar = false;

        //=====================================================
        public string TxtNewName
        {
            get { return textBoxNewName.Text; }
            set { textBoxNewName.Text = value; }
        }

        //=====================================================
        public string ComboNewType
        {
            get { return comboBoxNewType.Text; }
            set { comboBoxNewType.Text = value; }
        }

        //=====================================================
        public string TxtNewNumber
        {
            get { return textBoxNewNumber.Text; }
            set { textBoxNewNumber.Text = value; }
        }

        //=====================================================
        public PhonebookAddNewView(PhonebookAddNewPresenter presenter)
        {
            myPresenter = presenter;

            InitializeComponent();

            // This must run after InitializeComponent, because the controls must exist before
            // their texts are set.
            SetLocalizableResources();
            LoadCustomImages();
        }

        //=====================================================
        public void SetLocalizableResources()
        {
            this.Text = ViewResources.PhonebookViews.PhonebookAddNewView_AddNewTitle;

            labelNewName.Text = ViewResources.PhonebookViews.PhonebookAddNewView_Label_Name;
            labelNewType.Text = ViewResources.PhonebookViews.PhonebookAddNewView_Label_Type;
            labelNewNumber.Text = ViewResources.PhonebookViews.PhonebookAddNewView_Label_Number;
            buttonCancel.Text = ViewResources.PhonebookViews.PhonebookAddNewView_Button_Cancel;
            buttonAddNewEntry.Text = ViewResources.PhonebookViews.PhonebookAddNewView_Button_AddEntry;
            buttonModifyEntry.Text = ViewResources.PhonebookViews.PhonebookAddNewView_Button_ModifyEntry;
            buttonCancel1.Text = ViewResources.PhonebookViews.PhonebookAddNewView_Button_Cancel;


            // The designer items are removed so only the localized list is used. The order of the
            // adds below must keep None at index 4.
            comboBoxNewType.Items.Clear();
            comboBoxNewType.Items.Add(MiscStrings.PhonebookEntryType_Home);
            comboBoxNewType.Items.Add(MiscStrings.PhonebookEntryType_Mobile);
            comboBoxNewType.Items.Add(MiscStrings.PhonebookEntryType_Work);
            comboBoxNewType.Items.Add(MiscStrings.PhonebookEntryType_Other);
            comboBoxNewType.Items.Add(MiscStrings.PhonebookEntryType_None);
            // Index 1 is Mobile, the default type.
            comboBoxNewType.SelectedIndex = 1;
        }

        public void LoadCustomImages()
        {
            // Any failure while loading the custom icon leaves the designer icon in place.
            try
            {
                string txtFileName = Path.Combine(Application.StartupPath, @"Custom Graphics\Application.ico");

                //	Set the image for the element.
                if (File.Exists(txtFileName) == true)
                {
                    Icon imgIcon = new Icon(txtFileName);

                    Icon = imgIcon;
                }
            }
            catch { }
        }

        //=====================================================
        public void Start(string initialNumber, string initialName, string initialType,
            PhonebookViewControlText whichTitle)
        {
            // new or modify entry?
            isModify = (whichTitle == PhonebookViewControlText.EditEntryType);
            if (isModify)
            {
                // This replaces the add title that SetLocalizableResources set.
                this.Text = ViewResources.PhonebookViews.PhonebookAddNewView_ModifyTitle;
            }

            // fill with initial data
            TxtNewNumber = initialNumber;
            TxtNewName = initialName;
            // If the text matches a list item, that item is selected and SelectedIndexChanged runs
            // before the MaxLength set below.
            ComboNewType = initialType;

            // change the visible buttons
            buttonAddNewEntry.Visible = !isModify;
            // Two button pairs share one spot. Only one pair is visible, chosen by the mode.
            buttonCancel.Visible = !isModify;
            buttonModifyEntry.Visible = isModify;
            buttonCancel1.Visible = isModify;

            // MaxLength only limits typing. It does not shorten a name already placed in the box.
            textBoxNewName.MaxLength = (myPresenter.MaxNameFieldLength - 2);

            // 'Modify' button is in the same location as the 'Add new entry' button
            buttonModifyEntry.Top = buttonAddNewEntry.Top;

            // 'Cancel' button is in the same location as the 'Cancel' button
            buttonCancel1.Top = buttonCancel.Top;

            // change the form size
            this.Height -= buttonCancel1.Height;

            // get the window out of minimum
            if (this.WindowState == FormWindowState.Minimized)
            {
                // A minimized form is restored so the dialog can be seen before ShowDialog blocks.
                this.WindowState = FormWindowState.Normal;
            }

            // center the window on the phonebook window
            myPresenter.CenterOnPhonebookView();

            // Bring the window to the front
            this.BringToFront();

            // wait for the next event
            this.ShowDialog();
        }

        //=====================================================
        public void Stop()
        {
            // Close raises FormClosing, which calls the presenter's Stop.
            Close();
        }

        //=====================================================
        public void Synchronize()
        {
        }

        //=====================================================
        public int GetAvailableTypeCount()
        {
            return comboBoxNewType.Items.Count;
        }

        //=====================================================
        public string GetAvailableType(int index)
        {
            // The index must be below GetAvailableTypeCount. The value is the localized type name.
            return comboBoxNewType.Items[index].ToString();
        }


        //=====================================================
        public void PopupInfoMessage(PhonebookViewControlText whichText)
        {
            MessageBox.Show(DataTranslation.PhonebookViewControlText(whichText),
                // CR30819 - Added to show what the info message is for.
                DataTranslation.PhonebookViewControlText(PhonebookViewControlText.MsgTitleInformation),
                MessageBoxButtons.OK, MessageBoxIcon.Information);
        }


        //=====================================================
        public void PopupErrorInfoMessage(PhonebookViewControlText whichText)
        {
            MessageBox.Show(DataTranslation.PhonebookViewControlText(whichText),
                DataTranslation.PhonebookViewControlText(PhonebookViewControlText.MsgTitleErrorInformation),
                // CR30819 - Added to show what the error info message is for.
                MessageBoxButtons.OK, MessageBoxIcon.Error);
        }


        //=====================================================
        private void PhonebookAddNew_FormClosing_1(object sender, FormClosingEventArgs e)
        {
            // Every way of closing, including Stop and both Cancel buttons, ends up here and tells
            // the presenter.
            myPresenter.Stop();
        }

        //=====================================================
        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }      

        //=====================================================
        public PhonebookEntry RetrieveAddNewData()
        {
            // The entry is built from the fields as they stand, with -1 as its index.
            PhonebookEntry newEntry = new PhonebookEntry(TxtNewName, ComboNewType,
                TxtNewNumber, -1);

            return newEntry;
        }
        
        //=====================================================
        private void buttonAddNewEntry_Click(object sender, EventArgs e)
        {
            myPresenter.ClickNewEntryAddButton();
        }

        //=====================================================
        public void btnModifyEntry_Click(object sender, EventArgs e)
        {
            myPresenter.ClickModifyEntryButton();
        }      

        //=====================================================
        private void btnClose1_Click(object sender, EventArgs e)
        {
            Close();
        }      

        //=====================================================
        private void txtNewNumber_KeyDown(object sender, KeyEventArgs e)
        {            
            // The number box is not wired to OnKeyDownEvent, so F1 here always opens the add help
            // page, in either mode.
            if (e.KeyCode == Keys.F1)
            {
                myPresenter.ClickMenuHelp(this, "add_number.htm");
            }

            // Reset on every key so a rejected key never blocks the next one.
            nonNumberEntered = false;
            // The caret counts as being at the first character when the box is empty, the
            // selection starts at 0, or the last mouse press or release fell in the leftmost 8
            // pixels. Only then is a plus sign accepted.
            firstChar = ((textBoxNewNumber.Text.Length == 0) || mouseDownFirstChar ||
                mouseUpFirstChar || (textBoxNewNumber.SelectionStart == 0)) ? true : false;

            if (e.KeyCode != Keys.Return)  // if the key is Enter discard it, no numnber changes
            {
                // Ctrl combinations pass through unchecked so clipboard shortcuts keep working.
                if (!e.Control)            // if the key is ctrl discard it, maybe we want a copy
                {
                    // number from any teclat that is not a shirft key
                    // or numpad number
                    if ((e.KeyCode < Keys.D0 || e.KeyCode > Keys.D9) || e.Shift)
                    {
                        // number from numpag
                        if (e.KeyCode < Keys.NumPad0 || e.KeyCode > Keys.NumPad9)
                        {
                            // a backspace is not an error. It deletes a char
                            if (e.KeyCode != Keys.Back)
                            {
                                // ST-16856  if the number has prenfix +
                                // not taken as an error
                                if ((firstChar == false) ||
                                    ((e.KeyCode != Keys.Oemplus) &&
                                    (e.KeyCode != Keys.Add)))
                                // sign + at keypad
                                {
                                    // KeyPress reads this flag to swallow the character, so
                                    // KeyDown must run first. Keys that raise no KeyPress, such as
                                    // arrows or Delete, also set it but still act.
                                    nonNumberEntered = true;
                                }
                            }
                        }
                    }
                }
                // ST-16856
                // Clean the values for next char entered
                if (nonNumberEntered == false)
                {
                    // Mouse flags are cleared only after an accepted key. After a rejected key
                    // they stay set, so the next key still counts as typed at the first position.
                    mouseDownFirstChar = false;
                    mouseUpFirstChar = false;
                }
            }
            else
            {
                // the field Number do not understand the key Enter
                if (isModify)
                {
                    // Enter in the number box acts like the button of the mode chosen in Start.
                    btnModifyEntry_Click(sender, e);
                }
                else
                {
                    buttonAddNewEntry_Click(sender, e);
                }
            }
        }


        //=====================================================
        private void txtNewNumber_KeyPress(object sender, KeyPressEventArgs e)
        {
            // ############## part B of Bug = ST-16856  > Solution ########################
            // when a non number char is write in field Number it is ignored before display
            // it was added to validate that the fist char must be the number sign
            // (event KeyDown rises before display the Key, this event can hide the Key).
            if (nonNumberEntered)
            {
                // Marking the key handled stops the character from reaching the box.
                e.Handled = true;
            }
        }

        //=====================================================

        private void txtNewNumber_MouseDown(object sender, MouseEventArgs e)
        {
            Point ptemp = new Point();
            ptemp = e.Location;
            // A press less than 8 pixels from the box's left edge is taken as placing the caret
            // before the first character.
            mouseDownFirstChar = ptemp.X < 8;
        }


        //=====================================================
        private void txtNewNumber_MouseUp(object sender, MouseEventArgs e)
        {
            Point ptemp = new Point();
            ptemp = e.Location;
            mouseUpFirstChar = ptemp.X < 8;
        }
        //=====================================================
        private void OnKeyDownEvent(object sender, KeyEventArgs e)
        {
            // Function Keys

            // this function is called from all the components

            if (e.KeyCode == Keys.F1)
            {
                // The Modify button is visible only in modify mode, so this picks the help page
                // for the current mode.
                if (buttonModifyEntry.Visible)
                {
                    myPresenter.ClickMenuHelp(this, "edit_number.htm");
                }
                else
                {
                    myPresenter.ClickMenuHelp(this, "add_number.htm");
                }
            }
            // ST-17515 Solution
            if (e.KeyCode == Keys.Return)
            {
                // This handler is shared by the name box, the type box, the buttons and the form,
                // so Enter confirms from any of them.
                if (isModify)
                {
                    btnModifyEntry_Click(sender, e);
                }
                else
                {
                    buttonAddNewEntry_Click(sender, e);
                }
            }
        }

        //=====================================================
        private void comboBoxNewType_KeyPress(object sender, KeyPressEventArgs e)
        {
            // this combobox doesn't allow free entry text
            e.Handled = true;
        }


        //=====================================================
        private void PhonebookAddNewView_KeyPress(object sender, KeyPressEventArgs e)
        {
        }

        //=====================================================
        private void comboBoxNewType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // if the user selects type 'none', then then the fields will have 24 characters
            // if he chooses another type, then he will only be able to write 22 characters
            // in this case, we remove the last 2 chars if he wrote more than 22 chars
            if (comboBoxNewType.SelectedIndex == 4) 
            {
                // Index 4 is the None entry, added last in SetLocalizableResources. Only None gets
                // the full name length.
                textBoxNewName.MaxLength = myPresenter.MaxNameFieldLength;
            }
            else
            {
                textBoxNewName.MaxLength = (myPresenter.MaxNameFieldLength - 2);
                if (textBoxNewName.TextLength > textBoxNewName.MaxLength)
                {
                    // Switching away from None shortens a longer name. With a limit of 24, a
                    // 24-character name keeps its first 22 characters.
                    textBoxNewName.Text = textBoxNewName.Text.Substring(0, textBoxNewName.MaxLength);
                }
            }
        }
    }
}
