/*
 * Holds the fixed English strings for the text-message windows: grid column headers, menu items,
 * the tree nodes for the message folders, the window title and the failed-send status line. All
 * members are compile-time constants, so callers get the text built into their code.
 */
namespace F3507gAPI_SMS.ViewResources
{
    /// <summary>
    /// Texts of the message windows.
    /// </summary>
    internal static class MessagesViews
    {
        internal const string MessagesView_Grid_ColumnHeader_Date = "Date";
        internal const string MessagesView_Grid_ColumnHeader_Message = "Message";
        internal const string MessagesView_MenuItem_Delete = "Delete";
        internal const string MessagesView_MenuItem_Exit = "Exit";
        internal const string MessagesView_MenuItem_File = "File";
        internal const string MessagesView_MenuItem_Forward = "Forward";
        /// <summary>
        /// The Move menu item shows the text "Save".
        /// </summary>
        internal const string MessagesView_MenuItem_Move = "Save";
        internal const string MessagesView_MenuItem_New = "New";
        internal const string MessagesView_MenuItem_Open = "Open";
        internal const string MessagesView_MenuItem_ReSend = "ReSend";
        internal const string MessagesView_MenuItem_Reply = "Reply";
        /// <summary>
        /// Status-line text for when at least one Outbox message has failed to send.
        /// </summary>
        internal const string MessagesView_Status_FailedToSend = "One or more messages in the Outbox failed to send.";
        internal const string MessagesView_Title = "Text Messages";
        internal const string MessagesView_TreeViewNode_Outbox = "Outbox";
        internal const string MessagesView_TreeViewNode_SavedInbox = "Saved Inbox";
        internal const string MessagesView_TreeViewNode_Sent = "Sent";
        internal const string MessagesView_TreeViewNode_SimInbox = "SIM Inbox";
    }
}
