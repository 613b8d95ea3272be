namespace F3507gAPI_SMS
{
    /// <summary>
    /// The message lists kept by MessageCenter.
    /// </summary>
    public enum MessageFolder
    {
        None,
        SimInbox,
        Received,
        Sent,
        Outbox
    }

    /// <summary>
    /// What happened to a message, as told to MessageCenter's listeners.
    /// </summary>
    public enum MessageAction
    {
        None,
        Add,
        Delete
    }
}
