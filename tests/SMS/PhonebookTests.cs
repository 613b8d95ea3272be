/*
 * Drives the phonebook window, opened from the SMS window, through SmsHarness. The Add/Modify
 * dialog and file dialogs are modal, so a test registers a handler with h.OnDialog before clicking
 * the button that opens one. The harness's timer then hands the open dialog to that handler.
 * Results are checked in the grid, in the SIM entries read straight from the card, in the recorded
 * message boxes, or in exported files. Entries go to the SIM phonebook unless a test first
 * switches to the saved book.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using F3507gAPI_SMS;
using Semc.MobileComputing.Pcsw.Card;
using Xunit;
using static Connections.Tests.SMS.SmsHarness;

namespace Connections.Tests.SMS
{
	[Collection("process environment")]
	public class PhonebookTests : System.IDisposable
	{
		/// <summary>
		/// A fresh harness per test gives each test its own temporary home folder and a new card.
		/// </summary>
		private readonly SmsHarness h = new SmsHarness();

		public void Dispose()
		{
			h.Dispose();
		}

		// Opens the phonebook from the SMS window's Phonebook menu.
		private static PhonebookView OpenPhonebook(MessagesView view)
		{
			Click(view, "openToolStripMenuItem");
			return OpenForm<PhonebookView>();
		}

		private static DataGridView Grid(PhonebookView view)
		{
			return Get<DataGridView>(view, "dataGridViewPhonebook");
		}

		private static List<string> Names(PhonebookView view)
		{
			// The Name column is found by its name, not by a fixed index.
			return Column(Grid(view), Grid(view).Columns["Name"].Index);
		}

		private static void SelectName(PhonebookView view, string name)
		{
			Select(Grid(view), Grid(view).Columns["Name"].Index, name);
		}

		// Fills in the Add/Modify dialog and presses its Add (or Modify) button.
		private void Answer(string name, string number, string button = "buttonAddNewEntry")
		{
			// The handler is queued before the dialog opens, because clicking the button that
			// opens it does not return until the dialog closes.
			h.OnDialog(form =>
			{
				PhonebookAddNewView dialog = (PhonebookAddNewView)form;
				dialog.TxtNewName = name;
				dialog.TxtNewNumber = number;
				Assert.True(Get<Button>(dialog, button).Visible);
				Click(dialog, button);
				// A refused entry leaves the dialog open after the button press, so it is closed
				// here to let the pending click return.
				if (dialog.Visible)
					dialog.Close();
			});
		}

		private void Add(PhonebookView view, string name, string number)
		{
			// The handler must be queued before the New click shows the dialog.
			Answer(name, number);
			Click(view, "toolStripButtonNew");
		}

		private List<string> SimNames()
		{
			// Reads the entries straight from the card, so the checks don't depend on what the
			// window shows.
			return h.Card.Phonebook.Read().Select(e => e.Name).ToList();
		}

		[Fact]
		public void AddPutsTheEntryOnTheSim()
		{
			h.Run(view =>
			{
				PhonebookView book = OpenPhonebook(view);
				Add(book, "Anna", "+46701111111");
				Assert.Equal(new[] { "Anna" }, Names(book));
			});
			// The phonebook starts on the SIM book, so the added entry is written to the card.
			Assert.Equal(new[] { "Anna" }, SimNames());
			Assert.Equal("+46701111111", h.Card.Phonebook.Read()[0].Number);
		}

		[Fact]
		public void ModifyChangesTheEntryInPlace()
		{
			h.Run(view =>
			{
				PhonebookView book = OpenPhonebook(view);
				Add(book, "Anna", "0701111111");
				SelectName(book, "Anna");
				// The same dialog opens for Modify, which must show its Modify button instead of
				// Add.
				Answer("Anna B", "0701111112", "buttonModifyEntry");
				Click(book, "toolStripButtonModify");
				Assert.Equal(new[] { "Anna B" }, Names(book));
			});
			Assert.Equal(new[] { "Anna B" }, SimNames());
			Assert.Equal("0701111112", h.Card.Phonebook.Read()[0].Number);
		}

		[Fact]
		public void DeleteRemovesTheSelectedEntries()
		{
			h.Run(view =>
			{
				PhonebookView book = OpenPhonebook(view);
				Add(book, "Anna", "0701111111");
				Add(book, "Bert", "0702222222");
				SelectName(book, "Anna");
				Click(book, "toolStripButtonDelete");
				Assert.Equal(new[] { "Bert" }, Names(book));
			});
			// The confirmation text includes the number of selected entries.
			Assert.Equal(new[] { "Delete the 1 selected entries?" }, h.Messages);
			Assert.Equal(new[] { "Bert" }, SimNames());
		}

		[Fact]
		public void CopyAndMoveGoToTheOtherBook()
		{
			h.Run(view =>
			{
				PhonebookView book = OpenPhonebook(view);
				Add(book, "Anna", "0701111111");
				Add(book, "Bert", "0702222222");
				SelectName(book, "Anna");
				Click(book, "toolStripButtonCopy");
				SelectName(book, "Bert");
				// Copy keeps Anna on the SIM, and Move takes Bert off it; both end up in the saved
				// book.
				Click(book, "toolStripButtonMove");
				Assert.Equal(new[] { "Anna" }, Names(book));
				Click(book, "toolStripButtonSavedBookSelect");
				Assert.Equal(new[] { "Anna", "Bert" }, Names(book));
				Assert.StartsWith("Saved Phonebook", Get<Label>(book, "labelStatus").Text);
				// When the saved book is shown, the Move menu item points back at the SIM book.
				Assert.Equal("Move to SIM Phonebook", Get<ToolStripMenuItem>(book, "toolStripMenuItemMoveTo").Text);
			});
			Assert.Equal(new[] { "Anna" }, SimNames());
		}

		[Fact]
		public void FindSelectsTheNextMatch()
		{
			h.Run(view =>
			{
				PhonebookView book = OpenPhonebook(view);
				Add(book, "Anna", "0701111111");
				Add(book, "Bert", "0702222222");
				Add(book, "Berta", "0703333333");
				Get<ToolStripTextBox>(book, "toolStripFindTextBox").Text = "bert";
				Click(book, "toolStripButtonFind");
				// Anna is row 0, so matching "bert" ignores case and selects Bert, then the next
				// click moves on to Berta.
				Assert.Equal(new[] { 1 }, Grid(book).SelectedRows.Cast<DataGridViewRow>().Select(r => r.Index));
				Click(book, "toolStripButtonFind");
				Assert.Equal(new[] { 2 }, Grid(book).SelectedRows.Cast<DataGridViewRow>().Select(r => r.Index));
				Get<ToolStripTextBox>(book, "toolStripFindTextBox").Text = "zed";
				Click(book, "toolStripButtonFind");
			});
			// A search with no match shows a message box.
			Assert.Equal(new[] { "The text was not found." }, h.Messages);
		}

		[Fact]
		public void SelectAllAndSortByAColumn()
		{
			h.Run(view =>
			{
				PhonebookView book = OpenPhonebook(view);
				Add(book, "Bert", "0702222222");
				Add(book, "Anna", "0701111111");
				// A click on the Name header, as the header grid itself handles it.
				DataGridView header = Get<DataGridView>(book, "dataGridViewPhonebookHeader");
				System.Reflection.MethodInfo headerClick = typeof(DataGridView).GetMethod("OnColumnHeaderMouseClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
				// Column 0 with row index -1 stands for a left click on the Name header cell.
				DataGridViewCellMouseEventArgs click = new DataGridViewCellMouseEventArgs(0, -1, 0, 0, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
				headerClick.Invoke(header, new object[] { click });
				Assert.Equal(new[] { "Anna", "Bert" }, Names(book));
				Assert.Equal(SortOrder.Ascending, header.Columns[0].HeaderCell.SortGlyphDirection);
				// A second click on the same header reverses the order.
				headerClick.Invoke(header, new object[] { click });
				Assert.Equal(new[] { "Bert", "Anna" }, Names(book));
				Assert.Equal(SortOrder.Descending, header.Columns[0].HeaderCell.SortGlyphDirection);
				Click(book, "toolStripButtonSelectAll");
				Assert.Equal(2, Grid(book).SelectedRows.Count);
				Assert.True(Get<ToolStripButton>(book, "toolStripButtonDelete").Enabled);
			});
		}

		[Fact]
		public void NewMessageGoesToTheSelectedContacts()
		{
			h.Run(view =>
			{
				PhonebookView book = OpenPhonebook(view);
				Add(book, "Anna", "0701111111");
				Add(book, "Bert", "0702222222");
				Click(book, "toolStripButtonSelectAll");
				Click(book, "toolStripButtonNewMessage");
				WriteMessageView write = OpenForm<WriteMessageView>();
				// Every selected contact's number goes into the address box, joined with ';'.
				Assert.Equal("0701111111;0702222222", Get<TextBox>(write, "textBoxAddress").Text);
			});
		}

		[Theory]
		[InlineData("", "0701111111", "Enter both a name and a number.")]
		[InlineData("Anna", "070-111", "The number may hold digits only, with an optional leading +.")]
		[InlineData("Anna", "0701111111", "An entry with this name and number already exists.")]
		[InlineData("Anna with a much too long name", "0702222222", "The name is too long for the SIM phonebook.")]
		public void AnEntryTheSimCannotTakeIsRefused(string name, string number, string refusal)
		{
			h.Run(view =>
			{
				PhonebookView book = OpenPhonebook(view);
				Add(book, "Anna", "0701111111");
				// Anna is added first so the duplicate case has something to match; each refusal
				// leaves Anna as the only entry.
				Add(book, name, number);
				Assert.Equal(new[] { "Anna" }, Names(book));
			});
			Assert.Equal(new[] { refusal }, h.Messages);
		}

		[Fact]
		public void AFullSimTakesNoMoreEntries()
		{
			for (int i = 0; i < h.Card.Phonebook.PhonebookData.TotalEntryCount; i++)
				h.Card.Phonebook.Write(new PhonebookEntry("N" + i, "Mobile", "070" + i, -1));
			// The entries were written straight to the card, so the center re-reads the SIM to see
			// them before the window opens.
			h.Phonebook.ReadSimPhonebook();
			h.Run(view =>
			{
				PhonebookView book = OpenPhonebook(view);
				Add(book, "One more", "0701111111");
			});
			Assert.Equal(new[] { "The SIM phonebook is full." }, h.Messages);
			// The refused entry never reaches the card.
			Assert.DoesNotContain("One more", SimNames());
		}

		[Fact]
		public void ExportAndImportMergeOrReplace()
		{
			string file = Path.Combine(h.Home, "book.xml");
			h.Run(view =>
			{
				PhonebookView book = OpenPhonebook(view);
				Add(book, "Anna", "0701111111");
				Add(book, "Bert", "0702222222");
				// Each file dialog takes one queued handler, so ChooseFile is called again before
				// every menu click that opens one.
				ChooseFile(file);
				Click(book, "toolStripMenuItemExport");
				Assert.True(File.Exists(file));

				Click(book, "toolStripButtonSavedBookSelect");
				Add(book, "Cora", "0703333333");
				ChooseFile(file);
				Click(book, "toolStripMenuItemMergeWithExisting");
				// Merging adds the file's Anna and Bert after the saved book's Cora.
				Assert.Equal(new[] { "Cora", "Anna", "Bert" }, Names(book));
				ChooseFile(file);
				Click(book, "toolStripMenuItemMergeWithExisting");
				// Merging the same file again adds nothing, because entries already present are
				// not added twice.
				Assert.Equal(3, Names(book).Count);
				ChooseFile(file);
				Click(book, "toolStripMenuItemReplaceExisting");
				// Replace drops Cora and keeps only the file's entries.
				Assert.Equal(new[] { "Anna", "Bert" }, Names(book));
			});
		}

		[Fact]
		public void CancelledExportWritesNothing()
		{
			string file = Path.Combine(h.Home, "book.xml");
			h.Run(view =>
			{
				PhonebookView book = OpenPhonebook(view);
				Add(book, "Anna", "0701111111");
				Add(book, "Bert", "0702222222");
				ChooseFile(file);
				Click(book, "toolStripMenuItemExport");
				SelectName(book, "Anna");
				// Cancels the second export's file dialog, so the file written by the first
				// export, with Bert in it, is left as it was.
				h.OnDialog(form => form.DialogResult = DialogResult.Cancel);
				Click(book, "toolStripMenuItemExport");
			});
			Assert.Contains("Bert", File.ReadAllText(file));
		}

		[Fact]
		public void ClosingWithARowSelectedLeavesTheSmsWindowOpen()
		{
			h.Run(view =>
			{
				PhonebookView book = OpenPhonebook(view);
				Add(book, "Anna", "0701111111");
				SelectName(book, "Anna");
				Click(book, "toolStripMenuItemExit");
				Assert.Null(OpenForm<PhonebookView>());
				// Closing the phonebook with a row selected leaves the SMS window shown.
				Assert.True(view.Visible);
			});
		}

		[Fact]
		public void ImportOfAFileThatIsNoPhonebookIsRefused()
		{
			string file = Path.Combine(h.Home, "notes.xml");
			// Content that is not XML at all makes the import refuse the file.
			File.WriteAllText(file, "not xml");
			h.Run(view =>
			{
				PhonebookView book = OpenPhonebook(view);
				ChooseFile(file);
				Click(book, "toolStripMenuItemMergeWithExisting");
			});
			Assert.Equal(new[] { "The phonebook file is not a valid XML phonebook." }, h.Messages);
		}

		[Fact]
		public void TheSavedPhonebookSurvivesARestart()
		{
			h.Run(view =>
			{
				PhonebookView book = OpenPhonebook(view);
				Click(book, "toolStripButtonSavedBookSelect");
				Add(book, "Anna", "0701111111");
			});
			// The saved book is read back through a new core over the same home folder.
			h.NewCard();
			Assert.Equal(new[] { "Anna" }, h.Phonebook.SavedPhonebook.Select(e => e.Name));
		}

		// Answers the next file dialog with the file.
		private void ChooseFile(string file)
		{
			// Queued like any other dialog handler, so it must be called before the click that
			// opens the file dialog.
			h.OnDialog(form => ChooseInFileDialog(form, file));
		}
	}
}
