/*
 * Turns phone-card enum values (connection state, lock type, phonebook type and state, phonebook
 * view control ids, CMEE error codes) into display strings taken from the Messages, PhonebookViews
 * and MiscStrings resource classes. Each of the six enum kinds has its own private static
 * dictionary, a private builder that fills it, and a public lookup method. A lookup method builds
 * its dictionary the first time it finds the field null and then indexes into it. The dictionaries
 * are independent and can be built in any order. An enum value with no entry makes the lookup
 * throw instead of returning a default string.
 */
using System;
using System.Collections.Generic;

using Semc.MobileComputing.Pcsw.Card;
using Semc.MobileComputing.Pcsw.Card.Resources;
using F3507gAPI_SMS.ViewResources;
using ControlText = Semc.MobileComputing.Pcsw.Card.PhonebookViewControlText;

namespace F3507gAPI_SMS
{
    /// <summary>
    /// Static holder for the six translation tables; there is no constructor, so every table stays
    /// null until its own lookup method is first called.
    /// </summary>
    public static class DataTranslation
    {
        /// <summary>
        /// Connection state to status text; null until ConnectionStateText first runs
        /// BuildConnectionTextDictionary.
        /// </summary>
        private static Dictionary<ConnectionState, string> connectionTextDictionary;
        /// <summary>
        /// Lock type to the prompt shown when asking for a code; filled on first use by
        /// BuildLockTextDictionary.
        /// </summary>
        private static Dictionary<LockType, string> lockTextDictionary;
        /// <summary>
        /// Phonebook data state to status text; several states share one message, so the values
        /// here are not unique.
        /// </summary>
        private static Dictionary<PhonebookDataState, string> phonebookStateDictionary;
        /// <summary>
        /// Phonebook type to the label of the matching book menu item; two pairs of enum members
        /// map to the same two labels.
        /// </summary>
        private static Dictionary<PhonebookType, string> phonebookTypeDictionary;
        /// <summary>
        /// Control identifier to caption, menu, button, label or message text for the phonebook
        /// views; the largest table, built on first use by BuildPhonebookControlTextDictionary.
        /// </summary>
        private static Dictionary<PhonebookViewControlText, string> phonebookControlTextDictionary;
        /// <summary>
        /// CMEE error code to a readable error description; filled by
        /// BuildCmeeErrorVerboseDictionary the first time CmeeVerboseText is called.
        /// </summary>
        private static Dictionary<CmeeErrorCodes, string> cmeeErrorVerboseDictionary;


        /// <summary>
        /// Fills the CMEE table with one entry per listed error code. Dictionary.Add throws
        /// ArgumentException on a repeated key, so each code listed here must have a distinct
        /// underlying enum value. Any code left out makes CmeeVerboseText throw
        /// KeyNotFoundException for it.
        /// </summary>
        private static void BuildCmeeErrorVerboseDictionary()
        {
            // The field is set to the empty dictionary before any entry is added. If an Add below
            // throws, the field keeps the partly filled table, later calls skip the rebuild, and
            // lookups for the unadded codes throw.
            cmeeErrorVerboseDictionary = new Dictionary<CmeeErrorCodes, string>();
            // Each resource property is read once, here, and the returned string is stored. Later
            // lookups return that stored string and do not read the property again.
            cmeeErrorVerboseDictionary.Add(CmeeErrorCodes.PhoneFailure, Messages.Cmee_PhoneFailure);
            cmeeErrorVerboseDictionary.Add(CmeeErrorCodes.NoConnectionToPhone, Messages.Cmee_NoConnectionToPhone);
            cmeeErrorVerboseDictionary.Add(CmeeErrorCodes.OperationNotAllowed, Messages.Cmee_OperationNotAllowed);
            cmeeErrorVerboseDictionary.Add(CmeeErrorCodes.OperationNotSupported, Messages.Cmee_OperationNotSupported);
            cmeeErrorVerboseDictionary.Add(CmeeErrorCodes.PhSimPinRequired, Messages.Cmee_PhSimPinRequired);
            cmeeErrorVerboseDictionary.Add(CmeeErrorCodes.SimFixedDialingPinRequired, Messages.Cmee_PhFsimPinRequired);
            cmeeErrorVerboseDictionary.Add(CmeeErrorCodes.SimFailure_PhFsimPukRequired, Messages.Cmee_PhFsimPukRequired);
            cmeeErrorVerboseDictionary.Add(CmeeErrorCodes.SIMNotInserted, Messages.Cmee_SIMNotInserted);
            cmeeErrorVerboseDictionary.Add(CmeeErrorCodes.SimPinRequired, Messages.Cmee_SimPinRequired);
            cmeeErrorVerboseDictionary.Add(CmeeErrorCodes.SimPukRequired, Messages.Cmee_SimPukRequired);
            cmeeErrorVerboseDictionary.Add(CmeeErrorCodes.SimFailure, Messages.Cmee_SimFailure);
            cmeeErrorVerboseDictionary.Add(CmeeErrorCodes.SimBusy, Messages.Cmee_SimBusy);
            cmeeErrorVerboseDictionary.Add(CmeeErrorCodes.SimWrong, Messages.Cmee_SimWrong);
            cmeeErrorVerboseDictionary.Add(CmeeErrorCodes.IncorrectPassword, Messages.Cmee_IncorrectPassword);
            cmeeErrorVerboseDictionary.Add(CmeeErrorCodes.Sim_PIN2_Required, Messages.Cmee_SimPin2Required);
            cmeeErrorVerboseDictionary.Add(CmeeErrorCodes.SIM_PUK2_Required, Messages.Cmee_SimPuk2Required);
            cmeeErrorVerboseDictionary.Add(CmeeErrorCodes.MemoryFull, Messages.Cmee_MemoryOrListFull);
            cmeeErrorVerboseDictionary.Add(CmeeErrorCodes.InvalidValue, Messages.Cmee_InvalidIndexWithinList);
            cmeeErrorVerboseDictionary.Add(CmeeErrorCodes.NotFoundEmpty, Messages.Cmee_ItemNotAvailableOrListEmpty);
            cmeeErrorVerboseDictionary.Add(CmeeErrorCodes.ListFull, Messages.Cmee_MemoryFailure);
            cmeeErrorVerboseDictionary.Add(CmeeErrorCodes.TextStringTooLong, Messages.Cmee_TextStringOrParameterTooLong);
            cmeeErrorVerboseDictionary.Add(CmeeErrorCodes.InvalidCharactersInTextString, Messages.Cmee_InvalidCharactersInTextString);
            cmeeErrorVerboseDictionary.Add(CmeeErrorCodes.DialStringTooLong, Messages.Cmee_DialStringTooLong);
            cmeeErrorVerboseDictionary.Add(CmeeErrorCodes.InvalidCharactersInDialString, Messages.Cmee_InvalidCharactersInDialString);
            cmeeErrorVerboseDictionary.Add(CmeeErrorCodes.NoNetworkService, Messages.Cmee_NoNetworkService);
            cmeeErrorVerboseDictionary.Add(CmeeErrorCodes.NetworkTimeout, Messages.Cmee_NetworkTimeout);
            cmeeErrorVerboseDictionary.Add(CmeeErrorCodes.NetworkNotAllowed, Messages.Cmee_NetworkNotAllowedEmergencyCallsOnly);
            cmeeErrorVerboseDictionary.Add(CmeeErrorCodes.NetworkPinRequired, Messages.Cmee_NetworkPersonalizationPinRequired);
            cmeeErrorVerboseDictionary.Add(CmeeErrorCodes.NetworkPukRequired, Messages.Cmee_NetworkPersonalizationPukRequired);
            cmeeErrorVerboseDictionary.Add(CmeeErrorCodes.NetworkSubsetPinRequired, Messages.Cmee_NetworkSubsetPersonalizationPinRequired);
            cmeeErrorVerboseDictionary.Add(CmeeErrorCodes.NetworkSubsetPukRequired, Messages.Cmee_NetworkSubsetPersonalizationPukRequired);
            cmeeErrorVerboseDictionary.Add(CmeeErrorCodes.SpPinRequired, Messages.Cmee_ServiceProviderPersonalizationPinRequired);
            cmeeErrorVerboseDictionary.Add(CmeeErrorCodes.SpPukRequired, Messages.Cmee_ServiceProviderPersonalizationPukRequired);
            cmeeErrorVerboseDictionary.Add(CmeeErrorCodes.CorporatePinRequired, Messages.Cmee_CorporatePersonalizationPinRequired);
            cmeeErrorVerboseDictionary.Add(CmeeErrorCodes.CorporatePukRequired, Messages.Cmee_CorporatePersonalizationPukRequired);
            // UnknownError has its own entry like any other code. Codes that are missing from this
            // list do not fall back to this text; the lookup throws for them.
            cmeeErrorVerboseDictionary.Add(CmeeErrorCodes.UnknownError, Messages.Cmee_Unknown);
            cmeeErrorVerboseDictionary.Add(CmeeErrorCodes.IllegalMs, Messages.Cmee_IllegalMS);
            cmeeErrorVerboseDictionary.Add(CmeeErrorCodes.IllegalMe, Messages.Cmee_IllegalME);
            cmeeErrorVerboseDictionary.Add(CmeeErrorCodes.GprsServicesNotAllowed, Messages.Cmee_GprsServicesNotAllowed);
            cmeeErrorVerboseDictionary.Add(CmeeErrorCodes.PlmnNotAllowed, Messages.Cmee_PlmnNotAllowed);
            cmeeErrorVerboseDictionary.Add(CmeeErrorCodes.LocationAreaNotAllowed, Messages.Cmee_LocationAreaNotAllowed);
            cmeeErrorVerboseDictionary.Add(CmeeErrorCodes.RoamingNotAllowedInThisLocationArea, Messages.Cmee_RoamingNotAllowedInThisLocationArea);
            cmeeErrorVerboseDictionary.Add(CmeeErrorCodes.ServiceOptionNotSupported, Messages.Cmee_ServiceOptionNotSupported);
            cmeeErrorVerboseDictionary.Add(CmeeErrorCodes.RequestedServiceOptionNotSubscribed, Messages.Cmee_RequestedServiceOptionNotSubscribed);
            cmeeErrorVerboseDictionary.Add(CmeeErrorCodes.ServiceOptionTemporaryOutOfOrder, Messages.Cmee_ServiceOptionTemporarilyOutOfOrder);
            cmeeErrorVerboseDictionary.Add(CmeeErrorCodes.PdpAuthenticationFailure, Messages.Cmee_PdpAuthenticationFailure);
            cmeeErrorVerboseDictionary.Add(CmeeErrorCodes.UnspecifiedGprsError, Messages.Cmee_UnspecifiedGprsError);
            cmeeErrorVerboseDictionary.Add(CmeeErrorCodes.InvalidMobileClass, Messages.Cmee_InvalidMobileClass);
            cmeeErrorVerboseDictionary.Add(CmeeErrorCodes.SyntaxError, Messages.Cmee_SyntaxError);
            cmeeErrorVerboseDictionary.Add(CmeeErrorCodes.InvalidParameter, Messages.Cmee_InvalidParameter);
            cmeeErrorVerboseDictionary.Add(CmeeErrorCodes.LengthError, Messages.Cmee_LengthError);
            cmeeErrorVerboseDictionary.Add(CmeeErrorCodes.SimAuthenticationFailure, Messages.Cmee_SimAuthenticationFailure);
            cmeeErrorVerboseDictionary.Add(CmeeErrorCodes.SimFileError, Messages.Cmee_SimFileError);
            cmeeErrorVerboseDictionary.Add(CmeeErrorCodes.GdfsError, Messages.Cmee_GdfsError);
            cmeeErrorVerboseDictionary.Add(CmeeErrorCodes.NameServerUnreachable, Messages.Cmee_ServiceUnavailable);
            cmeeErrorVerboseDictionary.Add(CmeeErrorCodes.PhonebookNotReady, Messages.Cmee_PhonebookNotReady);
            cmeeErrorVerboseDictionary.Add(CmeeErrorCodes.PhonebookNotSupported, Messages.Cmee_PhonebookNotSupported);
            cmeeErrorVerboseDictionary.Add(CmeeErrorCodes.CommandLineTooLong, Messages.Cmee_CommandLineTooLong);
            cmeeErrorVerboseDictionary.Add(CmeeErrorCodes.ParameterOutOfRange, Messages.Cmee_ParameterOutOfRange);
            cmeeErrorVerboseDictionary.Add(CmeeErrorCodes.BandNotAllowed, Messages.Cmee_BandNotAllowed);
            cmeeErrorVerboseDictionary.Add(CmeeErrorCodes.SupplementaryServiceFailure, Messages.Cmee_SupplementaryServiceFailure);
            cmeeErrorVerboseDictionary.Add(CmeeErrorCodes.Aborted, Messages.Cmee_CommandAborted);
            cmeeErrorVerboseDictionary.Add(CmeeErrorCodes.Busy, Messages.Cmee_ActionAlreadyInProgress);
            cmeeErrorVerboseDictionary.Add(CmeeErrorCodes.LinkOrConnectionNotAvailable, Messages.Cmee_LinkOrConnectionNotAvailable);
            cmeeErrorVerboseDictionary.Add(CmeeErrorCodes.NoMoreLinksOrConnectionsAllowed, Messages.Cmee_NoMoreLinksOrConinectionsAllowed);
            cmeeErrorVerboseDictionary.Add(CmeeErrorCodes.NoMoreMultiplexChannelsAvailable, Messages.Cmee_NoMoreMultiplexChannelsAvailable);
            cmeeErrorVerboseDictionary.Add(CmeeErrorCodes.InvalidParameterOrOutOfRange, Messages.Cmee_InvalidParameterOrOutOfRange);
            cmeeErrorVerboseDictionary.Add(CmeeErrorCodes.ApplicationNotRespondingAborted, Messages.Cmee_ApplicationNotRespondingAborted);
            cmeeErrorVerboseDictionary.Add(CmeeErrorCodes.LinkNotIntendedToBeTowardsApp, Messages.Cmee_LinkNotIntendedToBeTowardsAPP);
            cmeeErrorVerboseDictionary.Add(CmeeErrorCodes.DeviceAlreadyExist, Messages.Cmee_DeviceAlreadyExists);
            cmeeErrorVerboseDictionary.Add(CmeeErrorCodes.RASError, Messages.Cmee_RasError);
            cmeeErrorVerboseDictionary.Add(CmeeErrorCodes.ConnectionFailed, Messages.Cmee_ConnectionFailed);
        }


        /// <summary>
        /// Fills the connection table with 10 entries, one for each ConnectionState member listed.
        /// Invalid maps to the disconnected text and Error maps to the general error text rather
        /// than to a text of its own.
        /// </summary>
        private static void BuildConnectionTextDictionary()
        {
            // Assigned first, so ConnectionStateText sees a non-null field from this point on,
            // even if a later Add fails.
            connectionTextDictionary = new Dictionary<ConnectionState, string>();
            // Example: on the first call ConnectionStateText(ConnectionState.Invalid) finds the
            // field null, runs this builder, and then returns Messages.Main_Message_Disconnected.
            connectionTextDictionary.Add(ConnectionState.Invalid, Messages.Main_Message_Disconnected);
            connectionTextDictionary.Add(ConnectionState.Connected, Messages.Main_Message_Connected);
            connectionTextDictionary.Add(ConnectionState.OpeningDevice, Messages.Main_Message_OpeningDevice);
            connectionTextDictionary.Add(ConnectionState.ConnectingDevice, Messages.Main_Message_ConnectingDevice);
            connectionTextDictionary.Add(ConnectionState.Authenticating, Messages.Main_Message_Authenticating);
            connectionTextDictionary.Add(ConnectionState.EstablishingConnection, Messages.Main_Message_EstablishingConnection);
            connectionTextDictionary.Add(ConnectionState.Disconnecting, Messages.Main_Message_Disconnecting);
            // The Error state shares the general error message rather than using a
            // connection-specific one.
            connectionTextDictionary.Add(ConnectionState.Error, Messages.Main_Error_GeneralError);
            connectionTextDictionary.Add(ConnectionState.Unknown, Messages.Main_Message_Unknown);
            connectionTextDictionary.Add(ConnectionState.Start, Messages.Main_Message_Start);
        }


        /// <summary>
        /// Fills the lock table with seven entries. Five lock types get an entry prompt for the
        /// matching code. None and Sim_Puk get string.Empty.
        /// </summary>
        private static void BuildLockTextDictionary()
        {
            lockTextDictionary = new Dictionary<LockType, string>();
            lockTextDictionary.Add(LockType.Sim, Messages.Main_Message_EnterPin);
            // None and Sim_Puk return string.Empty, never null, so a caller can assign the result
            // to a text property without a null check.
            lockTextDictionary.Add(LockType.None, string.Empty);
            lockTextDictionary.Add(LockType.Sim_Puk, string.Empty);
            lockTextDictionary.Add(LockType.Sim_Lock_Pin, Messages.Main_Message_EnterSimLockPin);
            lockTextDictionary.Add(LockType.Sim_Unblock_Puk, Messages.Main_Message_EnterSimPuk);
            lockTextDictionary.Add(LockType.Phone_Lock_Pin, Messages.Main_Message_EnterPhoneLockPin);
            lockTextDictionary.Add(LockType.Network_Lock_Pin, Messages.Main_Message_EnterNetworkLockPin);
        }


        /// <summary>
        /// Fills the phonebook type table with four entries that point to two labels. SimPhonebook
        /// and SIM both give the SIM phonebook label, and SavedPhonebook and Saved both give the
        /// saved phonebook label.
        /// </summary>
        private static void BuildPhonebookTypeDictionary()
        {
            phonebookTypeDictionary = new Dictionary<PhonebookType, string>();
            phonebookTypeDictionary.Add(PhonebookType.SimPhonebook, PhonebookViews.PhonebookView_BookToolStripItem_SimPhonebook);
            phonebookTypeDictionary.Add(PhonebookType.SavedPhonebook, PhonebookViews.PhonebookView_BookToolStripItem_SavedPhonebook);
            // This Add succeeds only while SIM and SimPhonebook have different underlying values.
            // If the two were equal, Add would throw ArgumentException on the duplicate key.
            phonebookTypeDictionary.Add(PhonebookType.SIM, PhonebookViews.PhonebookView_BookToolStripItem_SimPhonebook);
            phonebookTypeDictionary.Add(PhonebookType.Saved, PhonebookViews.PhonebookView_BookToolStripItem_SavedPhonebook);
        }

        
        /// <summary>
        /// Fills the phonebook state table with 10 entries. Some states reuse another state's
        /// message rather than having their own text.
        /// </summary>
        private static void BuildPhonebookStateDictionary()
        {
            phonebookStateDictionary = new Dictionary<PhonebookDataState, string>();
            phonebookStateDictionary.Add(PhonebookDataState.Unavailable, Messages.Phonebook_Message_NotAvailable);
            phonebookStateDictionary.Add(PhonebookDataState.Empty, Messages.Phonebook_Message_Empty);
            phonebookStateDictionary.Add(PhonebookDataState.Initializing, Messages.Phonebook_Message_Initializing);
            phonebookStateDictionary.Add(PhonebookDataState.Retrieving, Messages.Phonebook_Message_Retrieving);
            phonebookStateDictionary.Add(PhonebookDataState.Modifying, Messages.Phonebook_Message_Modifying);
            phonebookStateDictionary.Add(PhonebookDataState.Ready, Messages.Phonebook_Message_Ready);
            phonebookStateDictionary.Add(PhonebookDataState.ReadCompleted, Messages.Phonebook_Message_ReadCompleted);
            // Many-to-one mappings: Retrieved shows the read-completed text, Saved shows the ready
            // text, and Inactive shows the empty text. A caller therefore cannot tell these states
            // apart from the returned string alone.
            phonebookStateDictionary.Add(PhonebookDataState.Retrieved, Messages.Phonebook_Message_ReadCompleted);
            phonebookStateDictionary.Add(PhonebookDataState.Saved, Messages.Phonebook_Message_Ready);
            phonebookStateDictionary.Add(PhonebookDataState.Inactive, Messages.Phonebook_Message_Empty);
        }


        /// <summary>
        /// Fills the control text table, grouped by menu (File, Edit, Action, Find, message, Help),
        /// then message box captions, buttons, import choices, errors, number types, grid headers
        /// and add/modify window labels. Values come from three resource classes. Many identifiers
        /// share one string.
        /// </summary>
        private static void BuildPhonebookControlTextDictionary()
        {
            phonebookControlTextDictionary = new Dictionary<PhonebookViewControlText, string>();

            // ControlText is the using alias for the enum type, so these keys are the same type
            // the dictionary is declared with.
            phonebookControlTextDictionary.Add(ControlText.File, PhonebookViews.PhonebookView_MenuItem_File);
            phonebookControlTextDictionary.Add(ControlText.Import, PhonebookViews.PhonebookView_MenuItem_Import);
            phonebookControlTextDictionary.Add(ControlText.Export, PhonebookViews.PhonebookView_MenuItem_Export);

            phonebookControlTextDictionary.Add(ControlText.Edit, PhonebookViews.PhonebookView_MenuItem_Edit);
            phonebookControlTextDictionary.Add(ControlText.AddNew, PhonebookViews.PhonebookView_MenuItem_AddNew);
            phonebookControlTextDictionary.Add(ControlText.Delete, PhonebookViews.PhonebookView_MenuItem_Delete);
            phonebookControlTextDictionary.Add(ControlText.Action, PhonebookViews.PhonebookView_MenuItem_Action);
            phonebookControlTextDictionary.Add(ControlText.Copy, PhonebookViews.PhonebookView_MenuItem_Copy);
            phonebookControlTextDictionary.Add(ControlText.CopyToSIM, PhonebookViews.PhonebookView_MenuItem_CopyToSimPhonebook);
            phonebookControlTextDictionary.Add(ControlText.CopyToSaved, PhonebookViews.PhonebookView_MenuItem_CopyToSavedPhonebook);
            phonebookControlTextDictionary.Add(ControlText.Move, PhonebookViews.PhonebookView_MenuItem_Move);
            phonebookControlTextDictionary.Add(ControlText.MoveToSIM, PhonebookViews.PhonebookView_MenuItem_MoveToSimPhonebook);
            phonebookControlTextDictionary.Add(ControlText.MoveToSaved, PhonebookViews.PhonebookView_MenuItem_MoveToSavedPhonebook);

            phonebookControlTextDictionary.Add(ControlText.Find, PhonebookViews.PhonebookView_MenuItem_Find);
            phonebookControlTextDictionary.Add(ControlText.FindNext, PhonebookViews.PhonebookView_MenuItem_FindNext);
            phonebookControlTextDictionary.Add(ControlText.SelectAll, PhonebookViews.PhonebookView_MenuItem_SelectAll);

            phonebookControlTextDictionary.Add(ControlText.CreateMessage, PhonebookViews.PhonebookView_MenuItem_CreateMessage);

            phonebookControlTextDictionary.Add(ControlText.Help, PhonebookViews.PhonebookView_MenuItem_Help);
            phonebookControlTextDictionary.Add(ControlText.AboutWirelessManager, PhonebookViews.PhonebookView_MenuItem_AboutWirelessManager);

            // From here on, entries mix message texts and captions into the same table, so one
            // lookup method serves menus, dialogs and error boxes alike.
            phonebookControlTextDictionary.Add(ControlText.PhonebookDeleteSelectedItems, Messages.Phonebook_Message_DeleteSelectedItems);
            phonebookControlTextDictionary.Add(ControlText.MessageBoxCaption_ConfirmAction, MiscStrings.MessageBoxCaption_ConfirmAction);
            phonebookControlTextDictionary.Add(ControlText.MessageBoxCaption_AddNewPhonebookEntry, PhonebookViews.PhonebookView_MessageBoxCaption_AddNewPhonebookEntry);

            phonebookControlTextDictionary.Add(ControlText.Button_AddToSim, PhonebookViews.PhonebookView_Button_AddToSim);
            phonebookControlTextDictionary.Add(ControlText.Button_AddToSaved, PhonebookViews.PhonebookView_Button_AddToSaved);
            phonebookControlTextDictionary.Add(ControlText.Button_Cancel, PhonebookViews.PhonebookView_Button_Cancel);

            phonebookControlTextDictionary.Add(ControlText.MenuItem_MergeWithExisting, PhonebookViews.PhonebookView_MenuItem_MergeWithExisting);
            phonebookControlTextDictionary.Add(ControlText.MenuItem_ReplaceExisting, PhonebookViews.PhonebookView_MenuItem_ReplaceExisting);
            phonebookControlTextDictionary.Add(ControlText.Message_InDevelopment, Messages.Phonebook_Message_UnderDevelpment);

            phonebookControlTextDictionary.Add(ControlText.Message_StringNotFound, Messages.Phonebook_Error_StringNotFound);
            phonebookControlTextDictionary.Add(ControlText.Error_NothingSelected, Messages.Phonebook_Error_NothingSelected);
            phonebookControlTextDictionary.Add(ControlText.Error_NamePhoneNumberBlank, Messages.Phonebook_Error_NameOrNumberBlank);
            // The four phone number type names come from MiscStrings, not PhonebookViews. A view
            // that fills a type list gets its entries through this same lookup.
            phonebookControlTextDictionary.Add(ControlText.PhoneNumberType_Home, MiscStrings.PhonebookEntryType_Home);
            phonebookControlTextDictionary.Add(ControlText.PhoneNumberType_Mobile, MiscStrings.PhonebookEntryType_Mobile);
            phonebookControlTextDictionary.Add(ControlText.PhoneNumberType_Work, MiscStrings.PhonebookEntryType_Work);
            phonebookControlTextDictionary.Add(ControlText.PhoneNumberType_Other, MiscStrings.PhonebookEntryType_Other);

            phonebookControlTextDictionary.Add(ControlText.PhonebookView_GridView_ColumnHeader_Name, PhonebookViews.PhonebookView_GridView_ColumnHeader_Name);
            phonebookControlTextDictionary.Add(ControlText.PhonebookView_GridView_ColumnHeader_Type, PhonebookViews.PhonebookView_GirdView_ColumnHeader_Type);
            phonebookControlTextDictionary.Add(ControlText.PhonebookView_GridView_ColumnHeader_Number, PhonebookViews.PhonebookView_GridView_ColumnHeader_Number);

            phonebookControlTextDictionary.Add(ControlText.PhonebookAddNewWindowLabel_Name, PhonebookViews.PhonebookAddNewView_Label_Name);
            phonebookControlTextDictionary.Add(ControlText.PhonebookAddNewWindowLabel_Type, PhonebookViews.PhonebookAddNewView_Label_Type);
            phonebookControlTextDictionary.Add(ControlText.PhonebookAddNewWindowLabel_Number, PhonebookViews.PhonebookAddNewView_Label_Number);
            phonebookControlTextDictionary.Add(ControlText.Error_XmlPhonebookDataCorrupted, Messages.Phonebook_Error_FileCorrupted);
            phonebookControlTextDictionary.Add(ControlText.Error_XmlPhonebookFileNotExists, Messages.Phonebook_Error_FileNonExistant);
            phonebookControlTextDictionary.Add(ControlText.Error_SimPhonebookFullEntriesIgnored, Messages.Phonebook_Error_SimPhonebookIsFullEntriesIgnored);
            phonebookControlTextDictionary.Add(ControlText.Error_SimPhonebookFull, Messages.Phonebook_Error_SimPhonebookIsFull);
            phonebookControlTextDictionary.Add(ControlText.Error_AddNewEntryDuplicated, Messages.Phonebook_Error_AddNewDuplicate);
            phonebookControlTextDictionary.Add(ControlText.AddNewSimSuccessful, Messages.Phonebook_Message_AddNewSimSuccessful);
            phonebookControlTextDictionary.Add(ControlText.AddNewSavedSuccessful, Messages.Phonebook_Message_AddNewSavedSuccessful);

            phonebookControlTextDictionary.Add(ControlText.ModifyEntryButtonText, PhonebookViews.PhonebookAddNewView_Button_ModifyEntry);
            phonebookControlTextDictionary.Add(ControlText.ModifyWindowTitle, PhonebookViews.PhonebookAddNewView_ModifyTitle);
            phonebookControlTextDictionary.Add(ControlText.Error_PhoneNumberFormat, Messages.PhonebookAddNew_Error_NumberFormat);
            phonebookControlTextDictionary.Add(ControlText.Message_ActionCompleted, Messages.PhonebookAddNew_Message_ActionCompleted);
            phonebookControlTextDictionary.Add(ControlText.Error_GeneralError, Messages.PhonebookAddNew_Error_GeneralError);
            phonebookControlTextDictionary.Add(ControlText.Error_SimUpdateFailed, Messages.PhonebookAddNew_Error_SimUpdateFailed);
            phonebookControlTextDictionary.Add(ControlText.Error_NameTooLong, Messages.PhonebookAddNew_Error_NameFieldTooLong);
            phonebookControlTextDictionary.Add(ControlText.Error_CopyNameTooLong, Messages.PhonebookAddNew_Error_EntriesNotCopiedNameFieldTooLong);
            // The four "Response" identifiers reuse the copy and move menu item texts. A response
            // and its menu item therefore always show identical wording.
            phonebookControlTextDictionary.Add(ControlText.CopyToSavedPhonebookResponse, PhonebookViews.PhonebookView_MenuItem_CopyToSavedPhonebook);
            phonebookControlTextDictionary.Add(ControlText.CopyToSimPhonebookResponse, PhonebookViews.PhonebookView_MenuItem_CopyToSimPhonebook);
            phonebookControlTextDictionary.Add(ControlText.MoveToSavedPhonebookResponse, PhonebookViews.PhonebookView_MenuItem_MoveToSavedPhonebook);
            phonebookControlTextDictionary.Add(ControlText.MoveToSimPhonebookResponse, PhonebookViews.PhonebookView_MenuItem_MoveToSimPhonebook);
            // Both InformationCaption and ErrorCaption resolve to the application name, so
            // information and error boxes that use them carry the same title.
            phonebookControlTextDictionary.Add(ControlText.InformationCaption, MiscStrings.ApplicationName);
            phonebookControlTextDictionary.Add(ControlText.ErrorCaption, MiscStrings.ApplicationName);
            phonebookControlTextDictionary.Add(ControlText.ConfirmDeleteCaption, MiscStrings.MessageBoxCaption_ConfirmAction);
            // Several later identifiers are aliases of earlier ones. For example,
            // NumberAlreadyExists returns the same text as Error_AddNewEntryDuplicated, and
            // ErrorEnterData returns the same text as Error_NamePhoneNumberBlank.
            phonebookControlTextDictionary.Add(ControlText.MsgTitleInformation, PhonebookViews.PhonebookView_MessageBoxCaption_AddNewPhonebookEntry);
            phonebookControlTextDictionary.Add(ControlText.MsgTitleErrorInformation, PhonebookViews.PhonebookView_MessageBoxCaption_AddNewPhonebookEntry);
            phonebookControlTextDictionary.Add(ControlText.NumberAlreadyExists, Messages.Phonebook_Error_AddNewDuplicate);
            phonebookControlTextDictionary.Add(ControlText.ErrorNameTooLongForType, Messages.PhonebookAddNew_Error_NameFieldTooLong);
            phonebookControlTextDictionary.Add(ControlText.ErrorPBEntryAdd, Messages.PhonebookAddNew_Error_GeneralError);
            phonebookControlTextDictionary.Add(ControlText.ErrorEnterData, Messages.Phonebook_Error_NameOrNumberBlank);
            phonebookControlTextDictionary.Add(ControlText.ErrorPBEntryNumberIllegalChar, Messages.PhonebookAddNew_Error_NumberFormat);
        }

        //--------------------------------------------------------------------------------


        public static string ConnectionStateText(ConnectionState state)
        {
            // Lazy build on first call: the null test is the only guard, and nothing resets the
            // field to null, so the builder runs at most once per null-to-set change.
            if (connectionTextDictionary == null)
                BuildConnectionTextDictionary();

            // The indexer throws KeyNotFoundException for a state that has no entry; there is no
            // fallback text.
            return connectionTextDictionary[state];
        }


        /// <summary>
        /// Returns the prompt for a lock type, building the lock table on first use. Example:
        /// LockType.Sim_Unblock_Puk gives Messages.Main_Message_EnterSimPuk, and LockType.None
        /// gives string.Empty.
        /// </summary>
        public static string SimLockText(LockType type)
        {
            if (lockTextDictionary == null)
                BuildLockTextDictionary();

            // An unlisted LockType value throws KeyNotFoundException here.
            return lockTextDictionary[type];
        }


        /// <summary>
        /// Returns the menu label for a phonebook type, building the table on first use.
        /// PhonebookType.SIM and PhonebookType.SimPhonebook give the same string.
        /// </summary>
        public static string PhonebookTypeDescription(PhonebookType bookType)
        {
            if (phonebookTypeDictionary == null)
                BuildPhonebookTypeDictionary();

            return phonebookTypeDictionary[bookType];
        }


        /// <summary>
        /// Returns status text for a phonebook data state, building the table on first use.
        /// Example: PhonebookDataState.Retrieved returns the read-completed message, the same as
        /// ReadCompleted.
        /// </summary>
        public static string PhonebookStateDescription(PhonebookDataState state)
        {
            if (phonebookStateDictionary == null)
                BuildPhonebookStateDictionary();

            return phonebookStateDictionary[state];
        }


        /// <summary>
        /// Returns text for a phonebook view control or message identifier, building the table on
        /// first use. Any identifier without an entry throws KeyNotFoundException.
        /// </summary>
        public static string PhonebookViewControlText(PhonebookViewControlText whichControl)
        {
            if (phonebookControlTextDictionary == null)
                BuildPhonebookControlTextDictionary();

            return phonebookControlTextDictionary[whichControl];
        }


        /// <summary>
        /// Returns the readable description for a CMEE error code, building the 72-code table on
        /// first use.
        /// </summary>
        public static string CmeeVerboseText(CmeeErrorCodes msg)
        {
            if (cmeeErrorVerboseDictionary == null)
                BuildCmeeErrorVerboseDictionary();

            // Error codes with no entry throw KeyNotFoundException here. A caller that may receive
            // other codes has to catch the exception or check the code first.
            return cmeeErrorVerboseDictionary[msg];
        }
    }
}
