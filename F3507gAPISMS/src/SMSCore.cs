/*
 * Central hub built from an ICardCore and a persistence flag. The constructor loads or creates the
 * MessageCenter and starts the PhonebookCenter. Every presenter and view is created through this
 * object, and they also use it to reach the card and both centers. The messages and phonebook
 * presenters are kept and reused across calls, while write-message and add-entry presenters are
 * built fresh each time and only their views are returned. With a null card nothing is assigned or
 * started, so CardCore and both centers stay null.
 */
using System;
using System.Windows.Forms;

using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;


using Semc.MobileComputing.Pcsw.Card;
using Semc.MobileComputing.Pcsw.Card.Resources;

namespace F3507gAPI_SMS
{
	public class SMSCore
	{
		private ICardCore	myCard					= null;
		private MessagesPresenter		myMessagesPresenter	= null;
		private MessageCenter					myMessageCenter			= null;

		private PhonebookPresenter		myPhonebookPresenter	= null;			// PhonebookPresenter instance (sub-level)
		private PhonebookCenter			myPhonebookCenter;

		private bool					myRedraw				= true;
		private string					myMessageSound			= null;
		private bool					myPersistence			= false;

	
		public					bool	blnRedraw
		{
			get{		return	myRedraw;		}
			set{		myRedraw = value;		}
		}
		internal	MessageCenter		MessageCenter
		{
			get{		return myMessageCenter;		}
			set{		myMessageCenter = value;	}
		}
		public					string	UserHelp				{		get{	return	Environment.CurrentDirectory	+ @"\help.chm";		}		}
		public					string	NewMessageSound			{		get{	return	myMessageSound;					}		}

		internal				ICardCore	CardCore				{		get{	return	myCard;							}		}
		internal				bool		Persistence				{	get{	return	myPersistence;					}		set{	myPersistence = value;		}		}
		
		internal				PhonebookPresenter		PhonebookPresenter			{		get{	return myPhonebookPresenter;	}		}
		internal				MessagesPresenter		MessagesPresenter			{		get{	return myMessagesPresenter;		}		}
		internal				PhonebookCenter			PhonebookCenter				{		get{	return myPhonebookCenter;		}		}


		public SMSCore(ICardCore	card, bool	persistence)
		{
			if (card == null)
				return;						// must be in design mode

			// Persistence must be set before StartMessageCenter, which reads it to decide whether
			// to load saved messages.
			this.myPersistence	= persistence;
			this.myCard			= card;

			this.myMessageSound	= Environment.CurrentDirectory + @"\Notify.wav";

			StartMessageCenter();
			StartPhonebookCenter();
		}
		public void Start()
		{
			Log.Presenter("PresenterCore Start");
		}

		public void Stop()
		{
		}

		public void StartMessageCenter()
		{
			// Saved messages are loaded only when persistence is on and the file exists and is
			// non-empty. Otherwise myMessageCenter stays null and a new one is created below.
			if (myPersistence == true)		// keeping messages between sessions
			{
				IFormatter formatter	  = new BinaryFormatter();
				string		theFilename   = MessageCenter.FilePath;		

				if (File.Exists(theFilename) == true)						// saved sms exists
				{
					Stream stream = new FileStream(theFilename, FileMode.Open, FileAccess.Read, FileShare.Read);
					if (stream.Length > 0)
					{
						Log.Presenter("Core Reading Messages from disk");
						myMessageCenter = (MessageCenter) formatter.Deserialize(stream);
					}
					stream.Close();
				}
			}

			if (myMessageCenter == null)					// not saved prior session, save or e.g. minimal application
			{
				Log.Presenter("Core Starting empty MessageCenter");
				myMessageCenter						= new MessageCenter();					
			}

			Log.Presenter("Starting MessageCenter");

			// A deserialized center gets the current persistence flag and is started with this
			// core and card, just like a new one.
			myMessageCenter.Persistence			= myPersistence;
			myMessageCenter.Start(this,		myCard);
		}

		public void DisplyHelp(object sender, string HelpPage)
		{
			// The topic is looked up in help.chm under the current working directory as it is at
			// call time.
			HelpNavigator navigator	= HelpNavigator.Topic;
			Help.ShowHelp(new Form() , UserHelp,    navigator , HelpPage);
		}




		/// <summary>
		/// Reuses one MessagesPresenter but calls Start on every invocation, and always returns
		/// true.
		/// </summary>
		public bool StartSMSDialog()
		{
			if (myMessagesPresenter == null)
			{	myMessagesPresenter	= new MessagesPresenter(this);}
			myMessagesPresenter.Start();

			return true;
		}

		internal	WriteMessageView		StartWriteMessagePresenter(PhonebookCacheCollection book)
		{
			WriteMessagePresenter  p = new WriteMessagePresenter(this, book, "");
			p.Start();
			return p.View;
		}

		internal	WriteMessageTo_View		StartWriteMessageTo_Presenter(WriteMessagePresenter parent)
		{
			Log.Presenter("StartWriteMessageTo_Presenter");

			WriteMessageTo_Presenter p = new WriteMessageTo_Presenter(this);
			p.Start(parent);
			return p.View;
		}


		internal PhonebookCenter StartPhonebookCenter()
		{
			Log.Presenter("StartPhonebookCenter");

			// The center is created once, but Start runs on every call, including the one from the
			// constructor.
			if (myPhonebookCenter == null)
				myPhonebookCenter	= new PhonebookCenter(this);
			myPhonebookCenter.Start();	

			return myPhonebookCenter;
		}

		internal	PhonebookView		StartPhonebookPresenter()						// called on demand
		{
			Log.Presenter("StartPhonebookPresenter");

			if (myPhonebookPresenter == null)
				myPhonebookPresenter	= new PhonebookPresenter(this);
			myPhonebookPresenter.Start();	

			return myPhonebookPresenter.View;
		}

		internal	PhonebookAddNewView		StartPhonebookAddNewPresenter(	string	initialNumber,	string	initialName,	string	initialType, PhonebookPresenter pbPresenter)
		{
			Log.Presenter("StartPhonebookAddNewPresenter");

			PhonebookAddNewPresenter p = new PhonebookAddNewPresenter(this);
			p.Start(initialNumber, initialName, initialType, pbPresenter);	
			return p.View;
		}




		public	void NotifyNewSMS()
		{
			Log.Presenter("NotifyNewSMS");

			// Ignored until StartSMSDialog has created the messages presenter.
			if (null != myMessagesPresenter)
				myMessagesPresenter.NotifyNewSMS();
		}



		/// <summary>
		/// Picks the per-user or machine-wide application data folder, appends a fixed subfolder
		/// and creates it if missing, so callers always get the path of an existing directory.
		/// </summary>
		public static	string	GetFilePath(bool isUserSpecific)
		{
			String	theFilePath;

			if (isUserSpecific == true)
				theFilePath	= Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData); 								// per user	
			else
				theFilePath	= Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData); 							// machine specific

			theFilePath += @"\Ericsson\WirelessModule";

			if (Directory.Exists(theFilePath) == false)
				Directory.CreateDirectory(theFilePath);
			
			return	theFilePath;
		}



	}
}
