// Stand-in for the wireless module's card library (Semc.MobileComputing.Pcsw): the shared captions
// and labels that the SMS tool reads from it, in plain English.
namespace Semc.MobileComputing.Pcsw.Card.Resources
{
    public static class MiscStrings
    {
        public const string ApplicationName = "Text Messages";
        public const string From = "From";
        public const string MessageBoxCaption_ConfirmAction = "Confirm Action";
        public const string MessageBoxCaption_ConfirmSend = "Confirm Send";
        public const string PhonebookColHeader_Name = "Name";
        public const string PhonebookColHeader_Number = "Number";
        public const string PhonebookColHeader_Type = "Type";
        public const string PhonebookEntryType_Home = "Home";
        public const string PhonebookEntryType_Mobile = "Mobile";
        public const string PhonebookEntryType_None = "None";
        public const string PhonebookEntryType_Other = "Other";
        public const string PhonebookEntryType_Work = "Work";
        public const string To = "To";
    }
}
