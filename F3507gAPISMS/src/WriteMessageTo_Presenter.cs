/*
 * Runs a recipient picker for a message: Start shows the view and loads contacts sorted by name,
 * each change to the partial name reloads and pads the list, and OK joins the last word of each
 * selected entry with semicolons and passes it to the parent presenter. OK with a selection and
 * Cancel both stop the view and clear it, so the next Start builds a new one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;

using Semc.MobileComputing.Pcsw.Card;

namespace F3507gAPI_SMS
{
	public class WriteMessageTo_Presenter
	{
		private SMSCore mySMSCore;

		private PhonebookCacheCollection	myContactList;
		private List<string>				mySelectedContacts;

		private WriteMessagePresenter	myParent;
		private WriteMessageTo_View		myView;
		
		public PhonebookCacheCollection ContactList
		{
			get { return myContactList; }
			set {myContactList = value;}
		}

		public WriteMessageTo_View View
		{
			get { return myView; }
			set { myView = value; }
		}

		public WriteMessageTo_Presenter(SMSCore smsCore)
		{
			mySMSCore = smsCore;
			myContactList = new PhonebookCacheCollection();
		}

		public void Start(WriteMessagePresenter parent)
		{
			myParent = parent;
			if (myView == null)
			{
				myView = new WriteMessageTo_View(this);
			}
			myView.Start();
			
			// Names loaded here are not padded; only PartialNameTextChanged pads them.
			myContactList = mySMSCore.PhonebookCenter.LookupContacts(string.Empty, PhonebookSortType.ByName);
			
			myView.Synchronize();
		}

		public void CenterOnNewMessageView()
		{
		
		}
		
		/// <summary>
		/// Right-pads each name in place with spaces to the longest name's length, so "Al" and
		/// "Bobby" both become 5 characters long; an empty list is left alone.
		/// </summary>
		public void PadContactNames(PhonebookCacheCollection theList)
		{
			int numEntries = theList.Count;
			int j;
			int longestEntry = 0;

			if (numEntries > 0)
			{
				// First find longest string
				for(j = 0; j < numEntries; j++)
				{
					int contactNameLength = theList[j].Name.Length;
					if (contactNameLength > longestEntry)
					{
						longestEntry = contactNameLength;
					}
				}
				
				for(j = 0; j < numEntries; j++)
				{
					StringBuilder paddedName = new StringBuilder();
					paddedName.Append(theList[j].Name);
					
					while (paddedName.Length < longestEntry)
					{
						paddedName.Append(" ");
					}
					theList[j].Name = paddedName.ToString();
				}
			}
		}
		


		public void ClickOK()
		{
			StringBuilder output = new StringBuilder();
			int lastSpace;
			
			mySelectedContacts = myView.GetSelectedContacts();
			// Exit unless valid list has been selected
			if (mySelectedContacts.Count == 0)
			{
				return;
			}
	
			for(int i = 0; i < mySelectedContacts.Count; i++)
			{
				if (output.Length > 0)
				{
					output.Append(";");
				}
				// Keeps the text after the last space, so "Ann 555" gives "555"; with no space
				// LastIndexOf returns -1 and the whole entry is kept.
				lastSpace = mySelectedContacts[i].LastIndexOf(" ");

				output.Append(mySelectedContacts[i].Substring(lastSpace + 1, mySelectedContacts[i].Length - lastSpace - 1));
			}
			
			myParent.SetTextAddress(output.ToString());
			
			myView.Stop();
			myView = null;			
		}
		

		public void ClickCancel()
		{
			Log.Presenter("WriteMessageTo ClickButtonCancel");
			myView.Stop();
			myView = null;
		}		


		public void PartialNameTextChanged()
		{
			myContactList = mySMSCore.PhonebookCenter.LookupContacts(myView.GetPartialName(), PhonebookSortType.ByName);
			PadContactNames(myContactList);

			myView.Synchronize();
		}
	}


}
