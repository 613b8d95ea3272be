/*
 * Holds the fixed English strings for the phonebook windows: the add and modify contact dialog,
 * the phonebook list with its grid headers and buttons, and the File, Action and Help menus with
 * their sub-items. Members are compile-time constants grouped by the view they label, so changing
 * one changes every window that reads it.
 */
namespace F3507gAPI_SMS.ViewResources
{
    /// <summary>
    /// Texts of the phonebook windows.
    /// </summary>
    internal static class PhonebookViews
    {
        /// <summary>
        /// Paired with PhonebookAddNewView_ModifyTitle below, just as the Add Entry and Modify
        /// Entry button texts form a matching pair.
        /// </summary>
        internal const string PhonebookAddNewView_AddNewTitle = "Add New Contact";
        internal const string PhonebookAddNewView_Button_AddEntry = "Add Entry";
        internal const string PhonebookAddNewView_Button_Cancel = "Cancel";
        internal const string PhonebookAddNewView_Button_ModifyEntry = "Modify Entry";
        internal const string PhonebookAddNewView_Label_Name = "Name:";
        internal const string PhonebookAddNewView_Label_Number = "Number:";
        internal const string PhonebookAddNewView_Label_Type = "Type:";
        internal const string PhonebookAddNewView_ModifyTitle = "Modify Contact";
        /// <summary>
        /// Labels for the two phonebooks, the one on the SIM card and the saved one; the Add to,
        /// Copy to and Move to texts below name the same two targets.
        /// </summary>
        internal const string PhonebookView_BookToolStripItem_SavedPhonebook = "Saved Phonebook";
        internal const string PhonebookView_BookToolStripItem_SimPhonebook = "SIM Phonebook";
        internal const string PhonebookView_Button_AddToSaved = "Add to Saved Phonebook";
        internal const string PhonebookView_Button_AddToSim = "Add to SIM Phonebook";
        /// <summary>
        /// Also the text of the cancel button in WriteMessageTo_View, so changing it changes that
        /// window too.
        /// </summary>
        internal const string PhonebookView_Button_Cancel = "Cancel";
        /// <summary>
        /// Referenced by this exact name, GirdView, when labelling the Type column.
        /// </summary>
        internal const string PhonebookView_GirdView_ColumnHeader_Type = "Type";
        internal const string PhonebookView_GridView_ColumnHeader_Name = "Name";
        internal const string PhonebookView_GridView_ColumnHeader_Number = "Number";
        internal const string PhonebookView_MenuItem_AboutWirelessManager = "About Wireless Manager";
        internal const string PhonebookView_MenuItem_Action = "Action";
        internal const string PhonebookView_MenuItem_AddNew = "Add New";
        internal const string PhonebookView_MenuItem_Copy = "Copy";
        internal const string PhonebookView_MenuItem_CopyTo = "Copy To";
        internal const string PhonebookView_MenuItem_CopyToSavedPhonebook = "Copy to Saved Phonebook";
        internal const string PhonebookView_MenuItem_CopyToSimPhonebook = "Copy to SIM Phonebook";
        internal const string PhonebookView_MenuItem_CreateMessage = "Create Message";
        internal const string PhonebookView_MenuItem_Delete = "Delete";
        internal const string PhonebookView_MenuItem_Edit = "Edit";
        internal const string PhonebookView_MenuItem_Exit = "Exit";
        internal const string PhonebookView_MenuItem_Export = "Export";
        internal const string PhonebookView_MenuItem_File = "File";
        internal const string PhonebookView_MenuItem_Find = "Find";
        internal const string PhonebookView_MenuItem_FindNext = "Find Next";
        internal const string PhonebookView_MenuItem_Help = "Help";
        internal const string PhonebookView_MenuItem_Import = "Import";
        /// <summary>
        /// The two options offered under Import, by their texts: merging into or replacing the
        /// existing entries.
        /// </summary>
        internal const string PhonebookView_MenuItem_MergeWithExisting = "Merge with Existing";
        internal const string PhonebookView_MenuItem_ReplaceExisting = "Replace Existing";
        internal const string PhonebookView_MenuItem_Modify = "Modify";
        internal const string PhonebookView_MenuItem_Move = "Move";
        internal const string PhonebookView_MenuItem_MoveTo = "Move To";
        internal const string PhonebookView_MenuItem_MoveToSavedPhonebook = "Move to Saved Phonebook";
        internal const string PhonebookView_MenuItem_MoveToSimPhonebook = "Move to SIM Phonebook";
        internal const string PhonebookView_MenuItem_New = "New";
        internal const string PhonebookView_MenuItem_NewSmsMessage = "New SMS Message";
        internal const string PhonebookView_MenuItem_SelectAll = "Select All";
        /// <summary>
        /// Caption for message boxes raised while adding a phonebook entry, separate from the
        /// dialog's own titles above.
        /// </summary>
        internal const string PhonebookView_MessageBoxCaption_AddNewPhonebookEntry = "Add New Phonebook Entry";
        internal const string PhonebookView_Title = "Phonebook";
    }
}
