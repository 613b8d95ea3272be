using Semc.MobileComputing.Pcsw.Card;

namespace F3507gAPI
{
    /// <summary>
    /// The API log. Lines go to the card's log, which WriteLogToFile saves; nothing is logged
    /// before Start.
    /// </summary>
    internal static class Log
    {
        private static ICardCore myCard;

        public static void Start(ICardCore card)
        {
            myCard = card;
        }

        public static void API(string text)
        {
            if (myCard != null)
                myCard.LogString(LogLevels.Trace, "API " + text);
        }
    }
}
