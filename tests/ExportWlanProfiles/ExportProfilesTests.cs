/*
 * Drives the WLAN profile exporter through its own forms. The constructor writes three profile
 * files, and Export runs the main form on an STA thread of its own. It clicks Export and passes
 * each dialog that opens, in order, to the next scripted step. Forms' private controls and fields
 * are reached by reflection. Results come from the status label and, in one test, from the
 * exported XML file. A run fails on an exception in any step, an unexpected dialog, an unused step
 * or a run longer than 60 seconds.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using Export_Wlan_Profiles;
using Xunit;

namespace Connections.Tests.ExportWlanProfiles
{
	// Runs the exporter's main form on the wlanapi stand-in, whose profiles are the XML files in a temporary
	// folder named by WLANAPI_PROFILES. Each dialog the form opens is handled by the next step in turn.
	[Collection("process environment")]
	public class ExportProfilesTests : IDisposable
	{
		private readonly string folder = Path.Combine(Path.GetTempPath(), "wlan-" + Guid.NewGuid().ToString("N"));
		private readonly string previous = Environment.GetEnvironmentVariable("WLANAPI_PROFILES");

		public ExportProfilesTests()
		{
			Directory.CreateDirectory(folder);
			// The three profiles differ in authentication and 802.1X use: open, pre-shared key and
			// WPA2 with useOneX true. The credentials test relies on this to check which fields
			// are enabled.
			WriteProfile("Home", "WPA2PSK", "AES", "false");
			WriteProfile("Office", "WPA2", "AES", "true");
			WriteProfile("Cafe", "open", "none", "false");
			Environment.SetEnvironmentVariable("WLANAPI_PROFILES", folder);
		}

		public void Dispose()
		{
			Environment.SetEnvironmentVariable("WLANAPI_PROFILES", previous);
			Directory.Delete(folder, true);
		}

		/// <summary>
		/// The name and values are pasted into the XML unescaped, so they must not contain markup
		/// characters.
		/// </summary>
		private void WriteProfile(string name, string authentication, string encryption, string oneX)
		{
			File.WriteAllText(Path.Combine(folder, name + ".xml"),
				"<?xml version=\"1.0\"?><WLANProfile xmlns=\"http://www.microsoft.com/networking/WLAN/profile/v1\"><name>" + name +
				"</name><MSM><security><authEncryption><authentication>" + authentication + "</authentication><encryption>" + encryption +
				"</encryption><useOneX>" + oneX + "</useOneX></authEncryption></security></MSM></WLANProfile>");
		}

		private static T Get<T>(object form, string field)
		{
			// GetField gives null for a missing name, so a misspelt field ends in a
			// NullReferenceException here rather than a clear assertion.
			return (T)form.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(form);
		}

		private static IEnumerable<Control> All(Control parent)
		{
			// Depth first, each control before its children; the parent itself is not included.
			return parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c)));
		}

		// Clicks the main form's Export button; each dialog shown meanwhile goes to the next step. Returns the status text.
		private static string Export(params Action<Form>[] steps)
		{
			// Both are written on the form's thread and read here only after Join, which makes
			// those writes visible.
			string status = null;
			Exception error = null;
			var queue = new Queue<Action<Form>>(steps);
			MonoFileDialogs.StartAfresh();
			var thread = new Thread(() =>
			{
				var main = new ExportProfiles();
				var seen = new HashSet<Form>();
				// A Windows Forms timer ticks on the thread that runs the forms, so it keeps
				// firing while PerformClick is blocked in a modal dialog's nested message loop; it
				// polls every 50 ms for a new dialog.
				var timer = new System.Windows.Forms.Timer { Interval = 50 };
				timer.Tick += (s, e) =>
				{
					// Only visible forms from the exporter's assembly, or forms whose type is
					// nested in CommonDialog, count as dialogs; the main form and forms already
					// handled are skipped.
					Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f != main && f.Visible && !seen.Contains(f)
						&& (f.GetType().Assembly == main.GetType().Assembly || f.GetType().DeclaringType == typeof(CommonDialog)));
					if (dialog == null)
						return;
					// Marked before its step runs, so a dialog still open at the next tick is not
					// handed to a second step.
					seen.Add(dialog);
					try
					{
						if (queue.Count == 0)
							throw new InvalidOperationException("unexpected dialog " + dialog.GetType().Name);
						queue.Dequeue()(dialog);
					}
					catch (Exception x)
					{
						// Only the first error is kept. Closing the dialog lets its modal loop
						// return, so the run still ends.
						error = error ?? x;
						dialog.Close();
					}
				};
				// BeginInvoke runs the click from the message loop after Shown has returned, so
				// the form is fully shown first; PerformClick returns only after every dialog it
				// led to has closed.
				main.Shown += (s, e) => main.BeginInvoke(new Action(() =>
				{
					timer.Start();
					try
					{
						Get<Button>(main, "buttonExport").PerformClick();
						status = Get<Label>(main, "labelStatus").Text;
					}
					catch (Exception x)
					{
						error = error ?? x;
					}
					timer.Stop();
					// Closing the main form ends Application.Run, which lets the thread finish and
					// Join return.
					main.Close();
				}));
				Application.Run(main);
			});
			// Windows Forms dialogs need a single-threaded apartment.
			thread.SetApartmentState(ApartmentState.STA);
			thread.Start();
			Assert.True(thread.Join(60000), "the export did not end");
			if (error != null)
				throw new Exception("the export failed", error);
			// Fewer dialogs than steps also fails the test.
			Assert.Empty(queue);
			return status;
		}

		/// <summary>
		/// Checks exactly the listed names and unchecks every other item, then confirms; with no
		/// names, nothing is chosen.
		/// </summary>
		private static Action<Form> Choose(params string[] names)
		{
			return form =>
			{
				Assert.IsType<ChooseProfiles>(form);
				foreach (ListViewItem item in Get<ListView>(form, "lvProfiles").Items)
					item.Checked = names.Contains(item.Text);
				Get<Button>(form, "buttonOK").PerformClick();
			};
		}

		private static Action<Form> Cancel(string profile)
		{
			return form =>
			{
				// The label text shows which profile the credentials dialog was opened for, so
				// this also asserts the order of the dialogs.
				Assert.Equal(string.Format("Credentials for the profile {0}:", profile), Get<Label>(form, "labelProfileName").Text);
				Get<Button>(form, "btnCancel").PerformClick();
			};
		}

		/// <summary>
		/// Calls the real entry point with no arguments; the Idle handler removes itself before
		/// closing the form, so it acts only once.
		/// </summary>
		[Fact]
		public void StartOpensTheMainForm()
		{
			bool shown = false;
			var thread = new Thread(() =>
			{
				EventHandler idle = null;
				idle = (s, e) =>
				{
					Form main = Application.OpenForms.OfType<ExportProfiles>().FirstOrDefault();
					if (main != null)
					{
						Application.Idle -= idle;
						shown = main.Visible;
						main.Close();
					}
				};
				Application.Idle += idle;
				typeof(ExportProfiles).Assembly.EntryPoint.Invoke(null, null);
			});
			thread.SetApartmentState(ApartmentState.STA);
			thread.Start();
			Assert.True(thread.Join(60000), "the main form did not close");
			Assert.True(shown);
		}

		[Fact]
		public void ChooseProfilesListsEveryProfileAndReturnsTheCheckedOnes()
		{
			ChooseProfiles chooser = null;
			string[] listed = null;
			string status = Export(
				form =>
				{
					chooser = (ChooseProfiles)form;
					// Each entry is the item's name and its second column, for example Home/WLAN.
					listed = Get<ListView>(form, "lvProfiles").Items.Cast<ListViewItem>().Select(i => i.Text + "/" + i.SubItems[1].Text).ToArray();
					Choose("Office", "Home")(form);
				},
				Cancel("Home"),
				Cancel("Office"));
			// The test expects name order, not the order in which the files were written.
			Assert.Equal(new[] { "Cafe/WLAN", "Home/WLAN", "Office/WLAN" }, listed);
			// The chosen list follows the list's order, Home before Office, whatever order the
			// names were given to Choose in.
			Assert.Equal(new object[] { "Home", "Office" }, chooser.m_arrProfileList.ToArray());
			// Both credentials dialogs are cancelled, so no save dialog may follow; one would fail
			// as unexpected.
			Assert.Equal("No profile was exported.", status);
		}

		[Fact]
		public void CredentialsFollowTheProfileAndTheProxyChoice()
		{
			var enabled = new Dictionary<string, string>();
			var shownFor = new List<string>();
			Action<Form> credentials(string profile) => form =>
			{
				// Under Xvfb with no window manager Mono never activates a window, so the test activates it.
				form.GetType().GetMethod("OnActivated", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { EventArgs.Empty });
				// Records the enabled credential fields as a comma list; the asserts below expect
				// none for the open profile, the password only for the pre-shared key and all four
				// for 802.1X.
				enabled[profile] = string.Join(",", new[] { "tbCertName", "tbUserID", "textBoxPassword", "checkBoxShowPwd" }
					.Where(name => Get<Control>(form, name).Enabled));
				if (profile == "Home")
				{
					var proxy = Get<ComboBox>(form, "ProxySettingscomboBox");
					string[] fields = { "ProxyHostNametextBox", "ProxyPorttextBox", "BypassProxyFortextBox", "AuthReqcheckBox", "ProxyUserNametextBox", "ProxyPasswordtextBox", "PacFileLoctextBox" };
					Func<string> visible = () => string.Join(",", fields.Where(name => Get<Control>(form, name).Visible));
					// The proxy choices by index, as the assert below expects them: 0 shows
					// nothing, 1 host, port and bypass, 2 the PAC file, 3 host, port and the
					// authentication box.
					for (int i = 0; i < 4; i++)
					{
						proxy.SelectedIndex = i;
						shownFor.Add(visible());
					}
					// Ticking authentication adds the user name and password to what choice 3
					// shows.
					Get<CheckBox>(form, "AuthReqcheckBox").Checked = true;
					shownFor.Add(visible());
				}
				Cancel(profile)(form);
			};
			// The credentials dialogs are expected in list order, Cafe, Home, Office.
			Export(Choose("Cafe", "Home", "Office"), credentials("Cafe"), credentials("Home"), credentials("Office"));

			Assert.Equal("", enabled["Cafe"]);
			Assert.Equal("textBoxPassword,checkBoxShowPwd", enabled["Home"]);
			Assert.Equal("tbCertName,tbUserID,textBoxPassword,checkBoxShowPwd", enabled["Office"]);
			Assert.Equal(new[]
			{
				"",
				"ProxyHostNametextBox,ProxyPorttextBox,BypassProxyFortextBox",
				"PacFileLoctextBox",
				"ProxyHostNametextBox,ProxyPorttextBox,AuthReqcheckBox",
				"ProxyHostNametextBox,ProxyPorttextBox,AuthReqcheckBox,ProxyUserNametextBox,ProxyPasswordtextBox",
			}, shownFor);
		}

		[Fact]
		public void ExportWritesEachPickedProfileWithWhatWasEntered()
		{
			string file = Path.Combine(folder, "export", "profiles.xml");
			// The folder is created beforehand so that the save dialog is given a path whose
			// folder exists.
			Directory.CreateDirectory(Path.GetDirectoryName(file));
			string status = Export(
				Choose("Home", "Office"),
				form =>
				{
					Get<TextBox>(form, "textBoxPassword").Text = "home-key";
					// Index 1 is the manual proxy choice; it is written as Type Manual below.
					Get<ComboBox>(form, "ProxySettingscomboBox").SelectedIndex = 1;
					Get<TextBox>(form, "ProxyHostNametextBox").Text = "proxy.lan";
					Get<TextBox>(form, "ProxyPorttextBox").Text = "8080";
					Get<TextBox>(form, "BypassProxyFortextBox").Text = "*.lan";
					Get<Button>(form, "btnOK").PerformClick();
				},
				form =>
				{
					Get<TextBox>(form, "tbCertName").Text = "corp-ca";
					Get<TextBox>(form, "tbUserID").Text = "alice";
					Get<TextBox>(form, "textBoxPassword").Text = "office-pw";
					// Index 2 is the PAC file choice; it is written as Type PacFile below.
					Get<ComboBox>(form, "ProxySettingscomboBox").SelectedIndex = 2;
					Get<TextBox>(form, "PacFileLoctextBox").Text = "http://wpad/wpad.dat";
					Get<Button>(form, "btnOK").PerformClick();
				},
				form =>
				{
					// Mono's save dialog: its file name box, then its Save button.
					All(form).OfType<ComboBox>().First(c => c.Text == "WlanProfiles.xml").Text = file;
					All(form).OfType<Button>().First(b => b.Text == "Save").PerformClick();
				});

			Assert.Equal("2 profile(s) exported to " + file + ".", status);
			var doc = new XmlDocument();
			doc.Load(file);
			XmlNodeList profiles = doc.SelectNodes("/WLANProfiles/Profile");
			Assert.Equal(2, profiles.Count);
			// Profiles are written in the chosen order. Each has a Name attribute, Credentials and
			// Proxy children and, as its last child, the profile's own WLAN XML.
			XmlElement home = (XmlElement)profiles[0], office = (XmlElement)profiles[1];
			Assert.Equal("Home", home.GetAttribute("Name"));
			Assert.Equal("home-key", ((XmlElement)home.SelectSingleNode("Credentials")).GetAttribute("Password"));
			XmlElement proxy = (XmlElement)home.SelectSingleNode("Proxy");
			Assert.Equal("Manual|proxy.lan|8080|*.lan", string.Join("|", proxy.GetAttribute("Type"), proxy.GetAttribute("HostName"), proxy.GetAttribute("Port"), proxy.GetAttribute("BypassProxy")));
			Assert.Equal("Home", home.LastChild["name"].InnerText);
			// The copied profile keeps its WLAN namespace, so unprefixed paths would not match it;
			// local-name() matches whatever the namespace.
			Assert.Equal("WPA2PSK", home.LastChild.SelectSingleNode(".//*[local-name()='authentication']").InnerText);
			Assert.Equal("Office", office.GetAttribute("Name"));
			XmlElement credentials = (XmlElement)office.SelectSingleNode("Credentials");
			Assert.Equal("corp-ca|alice|office-pw", string.Join("|", credentials.GetAttribute("CertName"), credentials.GetAttribute("UserID"), credentials.GetAttribute("Password")));
			proxy = (XmlElement)office.SelectSingleNode("Proxy");
			Assert.Equal("PacFile|http://wpad/wpad.dat", proxy.GetAttribute("Type") + "|" + proxy.GetAttribute("PacFilePath"));
			Assert.Equal("Office", office.LastChild["name"].InnerText);
			Assert.Equal("true", office.LastChild.SelectSingleNode(".//*[local-name()='useOneX']").InnerText);
		}

		[Fact]
		public void NothingPickedAsksNothingMoreAndWritesNoFile()
		{
			// A Credentials or save dialog after this one would fail the run as unexpected.
			Assert.Equal("No profile was chosen.", Export(Choose()));
		}

		[Fact]
		public void WithoutTheWlanServiceNoDialogOpens()
		{
			Environment.SetEnvironmentVariable("WLANAPI_PROFILES", Path.Combine(folder, "missing"));
			Assert.Equal("The WLAN service cannot be opened (error 1062).", Export());
		}
	}
}
