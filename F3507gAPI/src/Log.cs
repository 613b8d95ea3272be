using Semc.MobileComputing.Pcsw.Card;

namespace F3507gAPI
{
    /// <summary>
    /// The API log. Lines, and the SMS tool's, go to the card's log, which WriteLogToFile saves;
    /// nothing is logged before Start.
    /// </summary>
    internal static class Log
    {
        private static ICardCore myCard;

        public static void Start(ICardCore card)
        {
            myCard = card;
            // The SMS tool logs through the same card.
            F3507gAPI_SMS.Log.Start(card);
        }

        public static void API(string text)
        {
            if (myCard != null)
                myCard.LogString(LogLevels.Trace, "API " + text);
        }
    }
}
