using System.Windows.Forms;

namespace Connections.Tests
{
	// Mono's file dialogs remember, for the whole user, the folder and the file names chosen last; a folder since
	// removed (a finished test's temporary folder) makes the next dialog stop on a message box. Each test that
	// answers a file dialog starts from a dialog with no such memory.
	internal static class MonoFileDialogs
	{
		public static void StartAfresh()
		{
			typeof(Form).Assembly.GetType("System.Windows.Forms.MWFConfig")?
				.GetMethod("RemoveClass").Invoke(null, new object[] { "FileDialog" });
		}
	}
}
