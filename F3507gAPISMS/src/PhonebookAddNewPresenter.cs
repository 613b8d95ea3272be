/*
 * Drives the add-or-edit phonebook entry dialog. SMSCore creates the presenter and Start sets the
 * name limit and opens the view, whose buttons call back into ClickNewEntryAddButton or
 * ClickModifyEntryButton. Both handlers read the entry from the view, validate it and hand it to
 * the shared PhonebookCenter, then refresh the parent PhonebookPresenter's view and close this
 * dialog. A failed check shows a popup on the view and leaves the dialog open. Start must run
 * before either handler, because they use the view and the parent presenter it sets.
 */
using System;

using Semc.MobileComputing.Pcsw.Card.Resources;

using Semc.MobileComputing.Pcsw.Card;

namespace F3507gAPI_SMS
{
    public class PhonebookAddNewPresenter
    {
		private	SMSCore							myCore						= null;
		/// <summary>
		/// Zero until Start runs, then either the SIM name field length or 64 when the SIM book is
		/// not active.
		/// </summary>
		private int maxNameFieldLength;
		private PhonebookPresenter myParentPresenter               = null;
		private PhonebookAddNewView myView;

		private String langNoType	= MiscStrings.PhonebookEntryType_None;

		public int MaxNameFieldLength
		{
			get { return maxNameFieldLength; }
		}


		internal	PhonebookAddNewView			 View
		{	get{	return myView;	}	}


		public PhonebookAddNewPresenter(SMSCore theCore)
		{
			if(null != theCore)
				this.myCore           = theCore;

			myCore.PhonebookCenter.CardChangedPropagate.SubscribeInternal(new EventHandler(OnCardChange));
		}

		/// <summary>
		/// A view survives repeated Start calls and is only rebuilt after Stop. An empty
		/// initialName opens it in data-entry mode; any other value, including null, opens it in
		/// edit mode.
		/// </summary>
		public void Start(String initialNumber, String initialName, String initialType, PhonebookPresenter pbPresenter)
		{
			myParentPresenter = pbPresenter;
			
			if (myCore.PhonebookCenter.IsSimPhonebookActive)
				maxNameFieldLength = myCore.CardCore.Phonebook.PhonebookData.NameFieldLength;
			else
				maxNameFieldLength = 64;              //F151 and K800 maxNameFieldLength
			
			if (this.myView == null)
			 myView = new PhonebookAddNewView(this);
			
			if (initialName == "")
				myView.Start(initialNumber, initialName, initialType, PhonebookViewControlText.EnterData);
			else
				myView.Start(initialNumber, initialName, initialType, PhonebookViewControlText.EditEntryType);
		}

		public void Stop()
		{
			myView = null;
		}


		public	void				ClickNewEntryAddButton()
		{
			bool						doubleInputCheck	= false;
			Semc.MobileComputing.Pcsw.Card.PhonebookCacheCollection			theActiveBook;
			int							lastNameCharNum		= myCore.CardCore.Phonebook.PhonebookData.NameFieldLength;
			bool						simIsActiveBook;
			
			Semc.MobileComputing.Pcsw.Card.PhonebookEntry				newEntryFromView	= this.myView.RetrieveAddNewData();
			
			// VerifyNewNumberFormat shows its own error popup, so a failed check just returns.
			if (!VerifyNewNumberFormat(newEntryFromView.Number))
				return;
			
			theActiveBook		= myCore.PhonebookCenter.TheActiveBook;
			simIsActiveBook		= theActiveBook == myCore.PhonebookCenter.SimPhonebook;
			
			// is the number AND the name already in the active phonebook
			if (theActiveBook.Count > 0 && newEntryFromView.Name.Length > 0 && newEntryFromView.Number.Length > 0)
			{
				// A match needs both name and number to be exactly equal, so the same number under
				// another name is accepted as a new entry.
				for (int j = 0; (j < theActiveBook.Count) && (doubleInputCheck == false); j++)
				{
					if (theActiveBook[j].Name == newEntryFromView.Name && theActiveBook[j].Number == newEntryFromView.Number)
						doubleInputCheck = true;
				}
				
				if (doubleInputCheck == true)
				{
					this.myView.PopupErrorInfoMessage(PhonebookViewControlText.NumberAlreadyExists);
					return;
				}
			}
			
			//  there's room for another entry in the sim???
			if (simIsActiveBook == true)
			{
				if (myCore.PhonebookCenter.CheckSimAccessPossible() == false)
					return;
				
				if (myCore.PhonebookCenter.NameLengthOkForType(newEntryFromView) == false)
				{
					this.myView.PopupErrorInfoMessage(PhonebookViewControlText.ErrorNameTooLongForType);
					return;
				}
			}
			
			// Both fields must be non-empty, and an unknown type is coerced to an available one
			// before the add.
			if (newEntryFromView.Name.Length > 0 && newEntryFromView.Number.Length > 0)
			{
				newEntryFromView.Type		= CheckAndConvertType(newEntryFromView.Type);
				if (myCore.PhonebookCenter.ProcessNewEntryAdd(newEntryFromView, simIsActiveBook) == false)
				{
					this.myView.PopupErrorInfoMessage(PhonebookViewControlText.ErrorPBEntryAdd);
					return;
				}
			}
			else
			{
				this.myView.PopupErrorInfoMessage(PhonebookViewControlText.ErrorEnterData);
				return;
			}
			
			// The view closes only after a successful add, once the parent's SIM, total and saved
			// counts have been refreshed.
			myParentPresenter.View.UpdatePhonebookCountDisplays(myCore.PhonebookCenter.SimBookSize, myCore.CardCore.Phonebook.PhonebookData.TotalEntryCount, myCore.PhonebookCenter.SavedPhonebook.Count);

			this.myView.Stop();
			this.myParentPresenter.View.CancelRowSelections();
		}

		public	void				ClickModifyEntryButton()
		{
			int	lastNameCharNum	= myCore.CardCore.Phonebook.PhonebookData.NameFieldLength;

			Semc.MobileComputing.Pcsw.Card.PhonebookEntry		edited	= this.myView.RetrieveAddNewData();
			
			if (!VerifyNewNumberFormat(edited.Number))
				return;
			
			PhonebookCacheCollection		activeBook	= myCore.PhonebookCenter.TheActiveBook;
			// The row being edited comes from the parent presenter and indexes the active book as
			// it stands now; that entry is updated in place.
			int							filterIndx	= this.myParentPresenter.PbEditingIndex;				
			
			edited.Type						= CheckAndConvertType(edited.Type);
			
			if (myCore.PhonebookCenter.IsSimPhonebookActive && myCore.PhonebookCenter.NameLengthOkForType(edited) == false)
			{
				this.myView.PopupErrorInfoMessage(PhonebookViewControlText.ErrorNameTooLongForType);
				return;
			}
			
			// Change data is reset and marked Modified before the single edited entry is recorded,
			// and only then is active storage updated.
			myCore.PhonebookCenter.ClearPhonebookChangeData();
			myCore.PhonebookCenter.SetMirrorChangeType(PhonebookMirrorChangeType.Modified);
			
			activeBook[filterIndx].Type		= edited.Type;
			activeBook[filterIndx].Name		= edited.Name;
			activeBook[filterIndx].Number	= edited.Number;
			
			// The edited copy takes the existing SimIndex, so the recorded change refers to the
			// same stored slot.
			edited.SimIndex					= activeBook[filterIndx].SimIndex;
			myCore.PhonebookCenter.AddPhonebookChangeEntry(edited);
			
			myCore.PhonebookCenter.UpdateActiveStorage();
			
			myParentPresenter.ReplicateActiveBook();
			myParentPresenter.View.Synchronize();
			this.myView.Stop();
			this.myParentPresenter.View.CancelRowSelections();
		}

		/// <summary>
		/// Returns theType if the view offers it, otherwise the last available type. For example,
		/// with three types and no match, GetAvailableType(2) is returned.
		/// </summary>
		public	string		CheckAndConvertType(string theType)
		{
			int		tCount	= this.myView.GetAvailableTypeCount();
			
			for (int i = 0; i < tCount; i++)
			{
				if (theType == this.myView.GetAvailableType(i))
					return theType;
			}
			
			return this.myView.GetAvailableType(tCount - 1);		// convert to Unnamed
		}
		
		/// <summary>
		/// Accepts one leading '+' followed by Char.IsDigit characters. "+4612" passes, "12+3"
		/// fails at index 2 with an error popup, and an empty string passes.
		/// </summary>
		public	bool		VerifyNewNumberFormat(string newNumber)
		{
			bool		wrongChar	= false;
			
			for (int i = 0; i < newNumber.Length && (wrongChar == false); i++)
			{
				if (i == 0 && newNumber[i] == '+')
				{
					continue;			// valid
				}
				
				if (!Char.IsDigit(newNumber[i]))
				{
					wrongChar	= true;
					this.myView.PopupErrorInfoMessage(PhonebookViewControlText.ErrorPBEntryNumberIllegalChar);
					return false;
				}
			}
			
			return true;
		}
		
		private void OnCardChange(Object sender, EventArgs e)
		{
		}
	
	
	
		public	object	ClickMenuHelp(object sender, string HelpPage)		{		myCore.DisplyHelp(sender,	HelpPage);						return	null;				}


		public	void	CenterOnPhonebookView()
		{
		}



	}
}
