using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using F3507gAPI_SMS;
using Semc.MobileComputing.Pcsw.Card;
using Semc.MobileComputing.Pcsw.Device;
using Xunit;

namespace Connections.Tests.SMS
{
	// Starts the SMS tool the way F3507gAPI does (Log.Start, new SMSCore(card, true), card.Start,
	// StartSMSDialog), with the user's data folder in a temporary folder. A script runs on the
	// tool's UI thread once the SMS window is shown; message boxes are answered and recorded, and
	// modal dialogs are handed to the handler the script registered.
	public sealed class SmsHarness : IDisposable
	{
		private readonly string home = Path.Combine(Path.GetTempPath(), "sms-" + Guid.NewGuid().ToString("N"));
		private readonly Dictionary<string, string> saved = new Dictionary<string, string>();
		private readonly Queue<Action<Form>> dialogHandlers = new Queue<Action<Form>>();

		public ICardCore Card;
		public SMSCore Core;
		public readonly List<string> Messages = new List<string>();
		public string Answer = "Yes";

		public SmsHarness()
		{
			Directory.CreateDirectory(home);
			foreach (string name in new[] { "HOME", "XDG_CONFIG_HOME", "APPDATA" })
			{
				saved[name] = Environment.GetEnvironmentVariable(name);
				Environment.SetEnvironmentVariable(name, name == "HOME" ? home : Path.Combine(home, ".config"));
			}
			NewCard();
			MonoFileDialogs.StartAfresh();
		}

		public void Dispose()
		{
			foreach (KeyValuePair<string, string> pair in saved)
				Environment.SetEnvironmentVariable(pair.Key, pair.Value);
			Directory.Delete(home, true);
		}

		public string Home { get { return home; } }

		public void NewCard()
		{
			Card = new CardCore(new DeviceGcxx(), new Ras(), new GpsDevice());
			F3507gAPI_SMS.Log.Start(Card);
			Core = new SMSCore(Card, true);
			Card.Hardware.GetRegistryLastCfun();
			Card.Start();
			Card.Hardware.EnableGsmRadio(1);
		}

		// The module stops and starts again: the card reads the SIM anew.
		public void RestartModule()
		{
			Card.Stop();
			Card.Start();
		}

		public string OwnNumber { get { return Card.Subscriber.Network.VoicemailNumber; } }

		public void Run(Action<MessagesView> script)
		{
			Exception error = null;
			Thread thread = new Thread(() =>
			{
				System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
				timer.Interval = 50;
				timer.Tick += delegate { HandleDialogs(); };
				timer.Start();
				EventHandler idle = null;
				idle = delegate
				{
					MessagesView view = OpenForm<MessagesView>();
					if (view == null || !view.Visible)
						return;
					Application.Idle -= idle;
					try { script(view); }
					catch (Exception e) { error = e; }
					foreach (Form form in Application.OpenForms.Cast<Form>().Reverse().ToList())
						form.Close();
				};
				Application.Idle += idle;
				Core.StartSMSDialog();
				timer.Stop();
			});
			thread.SetApartmentState(ApartmentState.STA);
			thread.Start();
			Assert.True(thread.Join(TimeSpan.FromSeconds(40)), "the SMS tool did not close");
			if (error != null || dialogError != null)
				throw new Exception("script failed", error ?? dialogError);
		}

		// The next modal dialog (other than a message box) is given to handler.
		public void OnDialog(Action<Form> handler)
		{
			dialogHandlers.Enqueue(handler);
		}

		private readonly HashSet<Form> handled = new HashSet<Form>();
		private Exception dialogError;

		// Called by a timer on the UI thread: each modal form is handled once each time it shows
		// (a file dialog shows its form again), from the message queue, so that a message box opened while handling a dialog is answered too.
		private void HandleDialogs()
		{
			foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
			{
				if (!form.Visible || !form.Modal || form is MessagesView || handled.Contains(form))
					continue;
				Action<Form> handler;
				if (form.GetType().FullName == "System.Windows.Forms.MessageBox+MessageBoxForm")
					handler = AnswerMessageBox;
				else if (dialogHandlers.Count > 0)
					handler = dialogHandlers.Dequeue();
				else
					continue;
				handled.Add(form);
				form.VisibleChanged += delegate { if (!form.Visible) handled.Remove(form); };
				form.BeginInvoke(new MethodInvoker(() =>
				{
					try { handler(form); }
					catch (Exception e) { dialogError = dialogError ?? e; form.Close(); }
				}));
			}
		}

		private void AnswerMessageBox(Form form)
		{
			Messages.Add((string)Field(form, "msgbox_text"));
			Button button = form.Controls.OfType<Button>().FirstOrDefault(b => b.Text == Answer)
				?? form.Controls.OfType<Button>().First();
			button.PerformClick();
		}

		// Answers a file dialog with the file, as when the user picks it and presses OK.
		public static void ChooseInFileDialog(Form form, string file)
		{
			((FileDialog)Field(form, "owner")).FileName = file;
			form.DialogResult = DialogResult.OK;
		}

		public static T OpenForm<T>() where T : Form
		{
			return Application.OpenForms.OfType<T>().LastOrDefault();
		}

		public static object Field(object owner, string name)
		{
			for (Type type = owner.GetType(); type != null; type = type.BaseType)
			{
				FieldInfo field = type.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
				if (field != null)
					return field.GetValue(owner);
			}
			throw new MissingFieldException(owner.GetType().Name, name);
		}

		public static T Get<T>(object owner, string name)
		{
			return (T)Field(owner, name);
		}

		public static object Property(object owner, string name)
		{
			return owner.GetType().GetProperty(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(owner, null);
		}

		public static void Click(object owner, string name)
		{
			object item = Field(owner, name);
			if (item is ToolStripItem)
				((ToolStripItem)item).PerformClick();
			else
				((Button)item).PerformClick();
		}

		public MessageCenter Center
		{
			get { return (MessageCenter)Property(Core, "MessageCenter"); }
		}

		public PhonebookCenter Phonebook
		{
			get { return (PhonebookCenter)Property(Core, "PhonebookCenter"); }
		}

		// Texts of the given column of a grid, row by row.
		public static List<string> Column(DataGridView grid, int column)
		{
			return grid.Rows.Cast<DataGridViewRow>().Select(r => Convert.ToString(r.Cells[column].Value)).ToList();
		}

		// Opens a folder of the SMS window by its tree node name (NodeInbox, NodeReceived, NodeSent, NodeOutbox).
		public static void ShowFolder(MessagesView view, string node)
		{
			TreeView tree = Get<TreeView>(view, "treeViewFolders");
			tree.SelectedNode = tree.Nodes[node];
		}

		// Writes and sends a message through the New button and the compose window.
		public static void Send(MessagesView view, string address, string text)
		{
			Click(view, "toolStripButtonNew");
			WriteMessageView write = OpenForm<WriteMessageView>();
			Get<TextBox>(write, "textBoxAddress").Text = address;
			Get<TextBox>(write, "textBoxBody").Text = text;
			Click(write, "buttonSend");
		}

		// Selects the grid rows whose column holds the text.
		public static void Select(DataGridView grid, int column, string text)
		{
			grid.ClearSelection();
			foreach (DataGridViewRow row in grid.Rows)
				row.Selected = Convert.ToString(row.Cells[column].Value) == text;
		}
	}
}
