/*
 * Drives the SMS window end to end through SmsHarness and checks its effect on the window and on
 * the simulated card. Each test can first put state straight onto the card, then passes a script
 * to h.Run, which runs it on the UI thread while the window is open. After the window has closed,
 * some tests call RestartModule or NewCard so the card or user data is read again. Buttons are
 * pressed by field name, and grid contents are read as column texts. The harness records every
 * message box it answers, and tests compare that list after Run returns.
 */
using System.Linq;
using System.Windows.Forms;
using F3507gAPI_SMS;
using Semc.MobileComputing.Pcsw.Card;
using Xunit;
using static Connections.Tests.SMS.SmsHarness;

namespace Connections.Tests.SMS
{
	/// <summary>
	/// The harness points HOME, XDG_CONFIG_HOME and APPDATA at its own temporary folder for the
	/// whole process, so these tests share a collection and xUnit runs them one after another
	/// instead of in parallel.
	/// </summary>
	[Collection("process environment")]
	public class MessagesTests : System.IDisposable
	{
		private readonly SmsHarness h = new SmsHarness();

		public void Dispose()
		{
			// Puts the environment variables back and deletes the temporary user folder, so no
			// saved messages carry over into the next test.
			h.Dispose();
		}

		private static DataGridView Grid(MessagesView view)
		{
			return Get<DataGridView>(view, "dataGridViewMessages");
		}

		// A message stored on the SIM before the window opens.
		private void StoreOnSim(string text)
		{
			// The message is addressed to the card's own number, so it lands in the SIM inbox
			// before Run opens the window.
			h.Card.Messages.Send(new TextMessage(h.OwnNumber, text), MessageValidityPeriod.SixMonths, null);
		}

		[Fact]
		public void OpensOnTheSavedInboxAndSwitchesFolders()
		{
			StoreOnSim("on the sim");
			h.Run(view =>
			{
				Label folder = Get<Label>(view, "labelFolder");
				Assert.Equal("Saved Inbox", folder.Text);
				// The message stored on the SIM is not in the Saved Inbox, which starts empty, so
				// it only shows once the SIM Inbox node is selected.
				Assert.Empty(Grid(view).Rows);
				ShowFolder(view, "NodeInbox");
				Assert.Equal("SIM Inbox", folder.Text);
				// In these grids, column 2 holds the message text and column 1 the other party's
				// number.
				Assert.Equal(new[] { "on the sim" }, Column(Grid(view), 2));
				Assert.Equal(new[] { h.OwnNumber }, Column(Grid(view), 1));
			});
		}

		[Fact]
		public void MessageToAnotherNumberLandsInSent()
		{
			h.Run(view =>
			{
				Send(view, "0701234567", "hello");
				// After a successful send the compose window has closed, so no WriteMessageView is
				// left open.
				Assert.Null(OpenForm<WriteMessageView>());
				ShowFolder(view, "NodeSent");
				Assert.Equal(new[] { "hello" }, Column(Grid(view), 2));
				Assert.Equal(new[] { "0701234567" }, Column(Grid(view), 1));
				ShowFolder(view, "NodeOutbox");
				Assert.Empty(Grid(view).Rows);
			});
		}

		[Fact]
		public void MessageToTheOwnNumberArrivesInTheSimInbox()
		{
			h.Run(view =>
			{
				ShowFolder(view, "NodeInbox");
				Send(view, h.OwnNumber, "to myself");
				Assert.Equal(new[] { "to myself" }, Column(Grid(view), 2));
				// The card keeps a message sent to its own number as unread, even though the open
				// SIM Inbox already lists it.
				Assert.False(h.Center.SimInboxList.Single().Opened);
			});
		}

		[Fact]
		public void OpeningASimMessageMarksItReadOnTheCard()
		{
			StoreOnSim("read me");
			h.Run(view =>
			{
				ShowFolder(view, "NodeInbox");
				Select(Grid(view), 2, "read me");
				Click(view, "toolStripMenuItemOpen");
				ReadMessageView read = OpenForm<ReadMessageView>();
				Assert.Equal("read me", Get<TextBox>(read, "textBoxBody").Text);
				Assert.Equal("From:", Get<Label>(read, "labelFromTo").Text);
			});
			// Stops and starts the module so the flag below is read back from the card, not from
			// the window's copy of it.
			h.RestartModule();
			Assert.True(h.Center.SimInboxList.Single().Opened);
		}

		[Fact]
		public void ReplyIsAddressedToTheSender()
		{
			StoreOnSim("question");
			h.Run(view =>
			{
				ShowFolder(view, "NodeInbox");
				Select(Grid(view), 2, "question");
				Click(view, "toolStripButtonReply");
				WriteMessageView write = OpenForm<WriteMessageView>();
				Assert.Equal(h.OwnNumber, Get<TextBox>(write, "textBoxAddress").Text);
				// The reply goes to the sender of the stored message, which is the card's own
				// number, and the body starts empty.
				Assert.Equal("", Get<TextBox>(write, "textBoxBody").Text);
			});
		}

		[Fact]
		public void ForwardCarriesTheText()
		{
			StoreOnSim("pass it on");
			h.Run(view =>
			{
				ShowFolder(view, "NodeInbox");
				Select(Grid(view), 2, "pass it on");
				Click(view, "toolStripButtonForward");
				WriteMessageView write = OpenForm<WriteMessageView>();
				Assert.Equal("", Get<TextBox>(write, "textBoxAddress").Text);
				Assert.Equal("pass it on", Get<TextBox>(write, "textBoxBody").Text);
			});
		}

		[Fact]
		public void DeleteRemovesTheMessageFromTheSim()
		{
			StoreOnSim("delete me");
			h.Run(view =>
			{
				ShowFolder(view, "NodeInbox");
				Select(Grid(view), 2, "delete me");
				Click(view, "toolStripButtonDelete");
				Assert.Empty(Grid(view).Rows);
			});
			// h.Answer is still "Yes", so the confirmation was accepted, and it was the only
			// message box shown.
			Assert.Equal(new[] { "Delete the selected messages?" }, h.Messages);
			h.RestartModule();
			Assert.Empty(h.Center.SimInboxList);
		}

		[Fact]
		public void DeleteAnsweredNoKeepsTheMessage()
		{
			StoreOnSim("keep me");
			// Makes the harness press the No button on the delete confirmation.
			h.Answer = "No";
			h.Run(view =>
			{
				ShowFolder(view, "NodeInbox");
				Select(Grid(view), 2, "keep me");
				Click(view, "toolStripButtonDelete");
				Assert.Equal(new[] { "keep me" }, Column(Grid(view), 2));
			});
		}

		[Fact]
		public void SaveMovesASimMessageToTheSavedInbox()
		{
			StoreOnSim("save me");
			h.Run(view =>
			{
				ShowFolder(view, "NodeInbox");
				Select(Grid(view), 2, "save me");
				Click(view, "toolStripButtonMove");
				// Moving takes the message off the SIM Inbox grid at once.
				Assert.Empty(Grid(view).Rows);
				ShowFolder(view, "NodeReceived");
				Assert.Equal(new[] { "save me" }, Column(Grid(view), 2));
			});
			h.RestartModule();
			Assert.Empty(h.Center.SimInboxList);
		}

		[Fact]
		public void CopyKeepsTheSimMessageAndAddsItToTheSavedInbox()
		{
			StoreOnSim("copy me");
			h.Run(view =>
			{
				ShowFolder(view, "NodeInbox");
				Select(Grid(view), 2, "copy me");
				Click(view, "toolStripButtonCopy");
				Assert.Equal(new[] { "copy me" }, Column(Grid(view), 2));
				ShowFolder(view, "NodeReceived");
				Assert.Equal(new[] { "copy me" }, Column(Grid(view), 2));

				// The SIM message is still the card's: deleting it afterwards frees its slot.
				ShowFolder(view, "NodeInbox");
				Select(Grid(view), 2, "copy me");
				Click(view, "toolStripButtonDelete");
			});
			h.RestartModule();
			// After the SIM copy is deleted, the saved copy is still counted in Received, so Copy
			// made a separate message rather than a link to the SIM slot.
			Assert.Empty(h.Center.SimInboxList);
			Assert.Equal(1, h.Center.ListCount(MessageFolder.Received));
		}

		[Fact]
		public void AFailedMessageStaysInTheOutboxUntilItIsSentAgain()
		{
			h.Run(view =>
			{
				// With the radio off the send fails, and the message stays in the Outbox instead
				// of moving to Sent.
				h.Card.Hardware.DisableGsmRadio();
				Send(view, "0701234567", "no service");
				ShowFolder(view, "NodeOutbox");
				Assert.Equal(new[] { "no service" }, Column(Grid(view), 2));
				Assert.Equal("One or more messages in the Outbox failed to send.", Get<ToolStripStatusLabel>(view, "statusLabel").Text);

				h.Card.Hardware.EnableGsmRadio(1);
				Select(Grid(view), 2, "no service");
				Click(view, "toolStripButtonReSend");
				// Resending with the radio back on empties the Outbox and clears the failure
				// notice in the status bar.
				Assert.Empty(Grid(view).Rows);
				Assert.Equal("", Get<ToolStripStatusLabel>(view, "statusLabel").Text);
				ShowFolder(view, "NodeSent");
				Assert.Equal(new[] { "no service" }, Column(Grid(view), 2));
			});
		}

		[Fact]
		public void ReSendSendsTheSelectedFailedMessage()
		{
			h.Run(view =>
			{
				h.Card.Hardware.DisableGsmRadio();
				Send(view, "0701234567", "Fail A");
				Send(view, "0701234567", "Fail B");
				h.Card.Hardware.EnableGsmRadio(1);
				ShowFolder(view, "NodeOutbox");
				Select(Grid(view), 2, "Fail B");
				Click(view, "toolStripButtonReSend");
				// Only the selected row is resent; "Fail A" was not selected and is still in the
				// Outbox.
				Assert.Equal(new[] { "Fail A" }, Column(Grid(view), 2));
			});
		}

		[Fact]
		public void ReSendInTheReadWindowSendsTheMessage()
		{
			h.Run(view =>
			{
				h.Card.Hardware.DisableGsmRadio();
				Send(view, "0701234567", "no service");
				h.Card.Hardware.EnableGsmRadio(1);
				ShowFolder(view, "NodeOutbox");
				Select(Grid(view), 2, "no service");
				Click(view, "toolStripMenuItemOpen");
				Click(OpenForm<ReadMessageView>(), "buttonReSend");
				// The read window closes once its resend succeeds.
				Assert.Null(OpenForm<ReadMessageView>());
				ShowFolder(view, "NodeSent");
				Assert.Equal(new[] { "no service" }, Column(Grid(view), 2));
			});
		}

		[Fact]
		public void DeleteAfterSaveInTheReadWindowRemovesTheSavedMessage()
		{
			StoreOnSim("save then delete");
			h.Run(view =>
			{
				ShowFolder(view, "NodeInbox");
				Select(Grid(view), 2, "save then delete");
				Click(view, "toolStripMenuItemOpen");
				ReadMessageView read = OpenForm<ReadMessageView>();
				Click(read, "buttonSave");
				Click(read, "buttonDelete");
				ShowFolder(view, "NodeReceived");
				Assert.Empty(Grid(view).Rows);
			});
		}

		[Fact]
		public void RecipientsArePickedFromThePhonebook()
		{
			// Entries are added to the PhonebookCenter before the window opens, with its SIM
			// phonebook switched off.
			h.Phonebook.IsSimPhonebookActive = false;
			h.Phonebook.ProcessNewEntryAdd(new PhonebookEntry("Anna", "Mobile", "0701111111", -1), false);
			h.Phonebook.ProcessNewEntryAdd(new PhonebookEntry("Bert", "Work", "0702222222", -1), false);
			h.Run(view =>
			{
				Click(view, "toolStripButtonNew");
				WriteMessageView write = OpenForm<WriteMessageView>();
				Click(write, "buttonAddress");
				WriteMessageTo_View to = OpenForm<WriteMessageTo_View>();
				ListBox list = Get<ListBox>(to, "listBoxContacts");
				// Each contact is listed as its name, two spaces, then its number; choosing both
				// joins their numbers with ';' in the address box.
				Assert.Equal(new[] { "Anna  0701111111", "Bert  0702222222" }, list.Items.Cast<string>());
				list.SetSelected(0, true);
				list.SetSelected(1, true);
				Click(to, "buttonOK");
				Assert.Equal("0701111111;0702222222", Get<TextBox>(write, "textBoxAddress").Text);
			});
		}

		[Fact]
		public void AFullSimInboxAllowsNoNewMessage()
		{
			// Fills every SIM message slot before the window opens.
			for (int i = 0; i < h.Card.Messages.MessagesData.SimMaxMessageSlots; i++)
				StoreOnSim("message " + i);
			h.Run(view =>
			{
				Click(view, "toolStripButtonNew");
				Assert.Null(OpenForm<WriteMessageView>());
			});
			string full = "The SIM inbox is full. Delete or save messages to receive new ones.";
			// The harness records the full-inbox notice twice, and the compose window never opens.
			Assert.Equal(new[] { full, full }, h.Messages);
		}

		[Theory]
		[InlineData("07012x4567", "The recipient number contains invalid characters. Use digits, # and * only, with an optional leading +.")]
		[InlineData("+12", "A recipient number must have 3 to 20 digits.")]
		[InlineData("0701234567;", null)]
		[InlineData("0701234567; ", null)]
		[InlineData(" ; ", "A recipient number must have 3 to 20 digits.")]
		public void TheRecipientNumberIsChecked(string address, string refusal)
		{
			h.Run(view =>
			{
				Send(view, address, "text");
				ShowFolder(view, "NodeSent");
				// One row in Sent means the address was accepted. A trailing ';' with or without a
				// space is accepted, but " ; " holds no number and gets the digit-count refusal.
				Assert.Equal(refusal == null ? 1 : 0, Grid(view).Rows.Count);
			});
			Assert.Equal(refusal == null ? new string[0] : new[] { refusal }, h.Messages);
		}

		[Theory]
		[InlineData(160, 'a', "Messages: 1   Characters left: 0")]
		[InlineData(200, 'a', "Messages: 2   Characters left: 106")]
		[InlineData(300, '\u00ff', "Messages: 3   Characters left: 102")]
		[InlineData(100, '\u65e5', "Messages: 2   Characters left: 34")]
		public void TheCounterShowsPartsAndCharactersLeft(int length, char c, string counter)
		{
			h.Run(view =>
			{
				Click(view, "toolStripButtonNew");
				WriteMessageView write = OpenForm<WriteMessageView>();
				Get<TextBox>(write, "textBoxBody").Text = new string(c, length);
				Assert.Equal(counter, Get<Label>(write, "labelCount").Text);
			});
		}

		[Fact]
		public void TextPastTenPartsIsCut()
		{
			h.Run(view =>
			{
				Click(view, "toolStripButtonNew");
				WriteMessageView write = OpenForm<WriteMessageView>();
				TextBox body = Get<TextBox>(write, "textBoxBody");
				body.Text = new string('\u65e5', 671);
				// At 67 characters of '日' per part, ten parts hold 670, so the 671st character is
				// dropped.
				Assert.Equal(670, body.Text.Length);
			});
		}

		[Fact]
		public void MessagesSurviveARestart()
		{
			h.Run(view => Send(view, "0701234567", "kept"));
			// NewCard builds a fresh card and SMSCore over the same home folder, so the Sent count
			// below comes from the stored user data.
			h.NewCard();
			Assert.Equal(1, h.Center.ListCount(MessageFolder.Sent));
			Assert.Equal("kept", h.Center.GetMessage(MessageFolder.Sent, 0).Text);
		}
	}
}
