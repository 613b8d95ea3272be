// Stand-in for the wireless module's card library (Semc.MobileComputing.Pcsw): the module's
// hardware (radio, SIM lock, identity, PIN facility lock, authentication data).
using System.Threading;

namespace Semc.MobileComputing.Pcsw.Card
{
    public partial class Hardware
    {
        private CardCore myCard;
        private RadioData myRadio = new RadioData();
        private LockData myLock = new LockData();
        private InformationData myInformation = new InformationData();
        private FacilityLockDataData myFacilityLockData = new FacilityLockDataData();
        private UnlockData myUnlockResult = new UnlockData();
        private PapChapEntry myPapChapEntry;

        internal Hardware(CardCore card)
        {
            myCard = card;
        }

        public RadioData Radio { get { return myRadio; } }
        public LockData Lock { get { return myLock; } }
        public InformationData Information { get { return myInformation; } }
        public FacilityLockDataData FacilityLockData { get { return myFacilityLockData; } }
        public UnlockData UnlockResult { get { return myUnlockResult; } }

        /// <summary>Reads the module after power-up: identity, SIM lock (the PIN is asked again if the lock is on), radio off.</summary>
        internal void PowerUp()
        {
            lock (SimulatedModule.Sync)
            {
                myInformation.SerialNumber = SimulatedModule.Imei;
                myInformation.Model = SimulatedModule.Model;
                myInformation.Version = SimulatedModule.FirmwareVersion;
                myInformation.FwBuildDate = SimulatedModule.FirmwareBuildDate;
                myInformation.HardwareVersion = SimulatedModule.HardwareVersion;
                myInformation.ResetDone = true;
                myInformation.IsValid = true;

                myLock.IsSimInserted = true;
                if (!SimulatedModule.PinLockEnabled && (SimulatedModule.PinRetries > 0))
                    SetLock(LockType.Ready);
                else
                    SetLock((SimulatedModule.PinRetries > 0) ? LockType.Pin : LockType.Puk);
                myLock.IsValid = true;

                myFacilityLockData.IsActiveSC = SimulatedModule.PinLockEnabled;
                myFacilityLockData.Success = true;
                myFacilityLockData.IsValid = true;

                myRadio.FunctionLevel = 0;
                myRadio.IsOn = false;
                myRadio.IsValid = true;
            }
            myInformation.Notify();
            myLock.Notify();
            myFacilityLockData.Notify();
            myRadio.Notify();
        }

        private void SetLock(LockType lockType)
        {
            myLock.Lock = lockType;
            myLock.IsSimLocked = (lockType == LockType.Pin) || (lockType == LockType.Puk);
            myLock.Retries = (lockType == LockType.Puk) ? SimulatedModule.PukRetries : SimulatedModule.PinRetries;
            myCard.Subscriber.SimReady(lockType == LockType.Ready);
        }

        /// <summary>Levels 1, 5 and 6 switch the radio on (automatic, GSM, WCDMA); others (0, 4) leave it off.</summary>
        public void EnableGsmRadio(int functionLevel)
        {
            lock (SimulatedModule.Sync)
            {
                SimulatedModule.LastCfun = functionLevel;
                myRadio.FunctionLevel = functionLevel;
                myRadio.IsOn = (functionLevel == (int)FunctionLevelType.Auto) || (functionLevel == (int)FunctionLevelType.Gsm)
                    || (functionLevel == (int)FunctionLevelType.Wcdma);
            }
            myCard.LogString(LogLevels.Logic, "CFUN=" + functionLevel);
            myRadio.Notify();
            myCard.UpdateService();
        }

        /// <summary>Flight mode (level 4).</summary>
        public void DisableGsmRadio()
        {
            EnableGsmRadio((int)FunctionLevelType.Flight);
        }

        public int GetRegistryLastCfun()
        {
            lock (SimulatedModule.Sync)
                myCard.LastCfun = SimulatedModule.LastCfun;
            return myCard.LastCfunSent;
        }

        /// <summary>Restarts the module: the session drops and comes back after a second.</summary>
        public void ResetModule()
        {
            myCard.LogString(LogLevels.Logic, "Module reset");
            myInformation.ResetDone = false;
            myCard.PowerDown();
            Thread restart = new Thread(delegate()
            {
                Thread.Sleep(1000);
                myCard.PowerUp();
            });
            restart.IsBackground = true;
            restart.Start();
        }

        /// <summary>Switches the SIM's PIN lock (facility SC) on or off; a wrong PIN uses up a retry.</summary>
        public void FacilityLockScControl(string pin, bool enable)
        {
            lock (SimulatedModule.Sync)
            {
                if (CheckPin(pin))
                {
                    SimulatedModule.PinLockEnabled = enable;
                    myFacilityLockData.IsActiveSC = enable;
                }
            }
            myFacilityLockData.Notify();
            myLock.Notify();
            myCard.UpdateService();
        }

        /// <summary>Changes the PIN; a wrong old PIN uses up a retry.</summary>
        public void FacilityLockScChangePin(string oldPin, string newPin)
        {
            lock (SimulatedModule.Sync)
            {
                if (CheckPin(oldPin))
                    SimulatedModule.Pin = newPin;
            }
            myFacilityLockData.Notify();
            myLock.Notify();
            myCard.UpdateService();
        }

        private bool CheckPin(string pin)
        {
            myFacilityLockData.Success = (pin == SimulatedModule.Pin);
            if (myFacilityLockData.Success)
            {
                SimulatedModule.PinRetries = SimulatedModule.PinAttempts;
            }
            else if (--SimulatedModule.PinRetries == 0)
            {
                SetLock(LockType.Puk);
            }
            SetLock(myLock.Lock);
            return myFacilityLockData.Success;
        }

        public void SetPapChapData(PapChapEntry entry)
        {
            myPapChapEntry = entry;
            myCard.LogString(LogLevels.Logic, "PAP/CHAP " + entry.index + " " + entry.authenticationProtocols);
        }

        /// <summary>Sends the PIN to a SIM that asks for it; a wrong PIN counts down, the last one blocks the SIM (PUK).</summary>
        public void Unlock(string pin)
        {
            lock (SimulatedModule.Sync)
            {
                myUnlockResult.Success = (myLock.Lock == LockType.Pin) && (pin == SimulatedModule.Pin);
                if (myUnlockResult.Success)
                {
                    SimulatedModule.PinRetries = SimulatedModule.PinAttempts;
                    SetLock(LockType.Ready);
                }
                else if ((myLock.Lock == LockType.Pin) && (--SimulatedModule.PinRetries == 0))
                {
                    SetLock(LockType.Puk);
                }
                else
                {
                    SetLock(myLock.Lock);
                }
                myUnlockResult.IsValid = true;
            }
            myUnlockResult.Notify();
            myLock.Notify();
            myCard.UpdateService();
        }

        /// <summary>Unblocks the SIM with the PUK and sets the new PIN; a wrong PUK counts down.</summary>
        public void UnlockPuk(string puk, string pin)
        {
            lock (SimulatedModule.Sync)
            {
                myUnlockResult.Success = (myLock.Lock == LockType.Puk) && (SimulatedModule.PukRetries > 0) && (puk == SimulatedModule.Puk);
                if (myUnlockResult.Success)
                {
                    SimulatedModule.Pin = pin;
                    SimulatedModule.PinRetries = SimulatedModule.PinAttempts;
                    SimulatedModule.PukRetries = SimulatedModule.PukAttempts;
                    SetLock(LockType.Ready);
                }
                else
                {
                    if ((myLock.Lock == LockType.Puk) && (SimulatedModule.PukRetries > 0))
                        SimulatedModule.PukRetries--;
                    SetLock(myLock.Lock);
                }
                myUnlockResult.IsValid = true;
            }
            myUnlockResult.Notify();
            myLock.Notify();
            myCard.UpdateService();
        }
    }

    public partial class RadioData : DataAbstractBase
    {
        public bool IsOn { get; internal set; }
        public int FunctionLevel { get; internal set; }
        public bool W_DisableIsBlocking { get; internal set; }
    }

    public partial class LockData : DataAbstractBase
    {
        public LockType Lock { get; internal set; }
        public bool IsSimInserted { get; internal set; }
        public bool IsSimLocked { get; internal set; }
        /// <summary>Attempts left for the code the SIM asks for (PIN, or PUK once blocked).</summary>
        public int Retries { get; internal set; }
    }

    public partial class InformationData : DataAbstractBase
    {
        public string SerialNumber { get; internal set; }
        public string Model { get; internal set; }
        public string FwBuildDate { get; internal set; }
        public string HardwareVersion { get; internal set; }
        public string Version { get; internal set; }
        public bool ResetDone { get; internal set; }
    }

    public partial class FacilityLockDataData : DataAbstractBase
    {
        public bool IsActiveSC { get; internal set; }
        /// <summary>Whether the last facility lock command was accepted (right PIN).</summary>
        public bool Success { get; internal set; }
    }

    public partial class UnlockData : DataAbstractBase
    {
        /// <summary>Whether the last PIN or PUK sent unlocked the SIM.</summary>
        public bool Success { get; internal set; }
    }

    public struct PapChapEntry
    {
        public int index;
        public int bearerType;
        public string userID;
        public string password;
        public string authenticationProtocols;
        public bool ask4password;
    }
}
