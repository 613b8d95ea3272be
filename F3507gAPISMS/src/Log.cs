/*
 * Static logging front end: Start stores the card, and each helper prefixes its text with a tag
 * and picks a log level before LogString forwards it to that card; anything logged while no card
 * is stored is dropped without error.
 */
using Semc.MobileComputing.Pcsw.Card;

namespace F3507gAPI_SMS
{
	public static class Log
	{
		//***********  Logging Stuff
		static internal ICardCore	myCard	= null;

		#region Callbacks linked to from the public static Log methods
		public static void	Start(ICardCore card)
		{
			myCard				= card;
		}
		public static void LogString(LogLevels level, string text)
		{
			if (myCard != null)
				myCard.LogString(level, text);
		}
		#endregion Callbacks

		internal	static void Presenter(string text)
		{
			LogString(LogLevels.Trace,		"PRES "	+ text);
		}
		internal	static void Warning(string text)
		{
			LogString(LogLevels.Warning,	"WARNING PRES "	+ text);
		}
		internal	static void Error(string text)
		{
			LogString(LogLevels.Error,		"**ERROR** PRES "				+ text);
		}
		public static void View(string text)
		{
			LogString(LogLevels.Logic,		"VIEW "	+ text);
		}

	}
}
