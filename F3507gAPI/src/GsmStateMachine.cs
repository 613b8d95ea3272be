/*
 * Maps the card's startup, SIM, radio, network, profile and connection readings onto one
 * RadioState by testing them in a fixed order, so the first failing test wins.
 */
using Semc.MobileComputing.Pcsw.Card;

namespace F3507gAPI
{
    /// <summary>
    /// The module's state as the core guards its calls with it, derived from the card each time it
    /// is read: the lowest layer that is not ready decides the state.
    /// </summary>
    internal class GsmStateMachine
    {
        private Core_EricssonWirelessDevice myCore;

        internal GsmStateMachine(Core_EricssonWirelessDevice core)
        {
            myCore = core;
        }

        internal RadioState State
        {
            get
            {
                ICardCore card = myCore.CardCore;
                // A CardFound reading that is not yet valid means detection hasn't answered, so
                // the state is Starting rather than NoDevice.
                if (!card.Startup.CardFound.IsValid)
                    return RadioState.Starting;
                if (!card.Startup.CardFound.IsFound)
                    return RadioState.NoDevice;
                // A card that is found but not yet talking reports Communicating.
                if (!card.Startup.Communicating.IsCommunicating)
                    return RadioState.Communicating;
                if (!card.Hardware.Lock.IsValid)
                    return RadioState.Initializing;
                // NoSim is tested before the general not-Ready case, so a missing SIM isn't
                // reported as SimLocked; any other non-Ready lock value gives SimLocked.
                if (card.Hardware.Lock.Lock == Semc.MobileComputing.Pcsw.Card.LockType.NoSim)
                    return RadioState.NoSim;
                if (card.Hardware.Lock.Lock != Semc.MobileComputing.Pcsw.Card.LockType.Ready)
                    return RadioState.SimLocked;
                if (!card.Hardware.Radio.IsOn)
                    return RadioState.RadioOff;
                if (!card.Network.Service.HasService)
                    return RadioState.NoService;
                // This test uses the core's profile manager, not the card, so a registered network
                // with no active profile stays NoProfile.
                if (!myCore.ConnectionProfileManager.HasActiveProfile)
                    return RadioState.NoProfile;
                // Connected is tested before Connecting, so a status with both flags set reports
                // Connected; neither flag gives Idle.
                if (card.Connection.Status.IsConnected)
                    return RadioState.Connected;
                if (card.Connection.Status.IsConnecting)
                    return RadioState.Connecting;
                return RadioState.Idle;
            }
        }
    }
}
