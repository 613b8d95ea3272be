/*
 * Builds a WPF context menu for a wireless WAN adapter from data the main window's AcPrfMgr
 * reports. GetAcAllWwanAdptsInfo collects up to four supported, working adapters into a cached
 * AcAllWwanAdptsInfo. IsWANfeatureEnabled and InitWANmenu refresh that cache, then choose one
 * adapter and record its slot in m_nAdptIndex. InitWANmenu adds items according to the adapter's
 * support type, connection mode, network type, SIM state and carrier ID, then stores the finished
 * menu in m_WANmenu. Each click handler passes an operation code and the m_nAdptIndex value
 * current at click time to AcPInvoke, so the last adapter selection decides which adapter every
 * window acts on.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Win32;
using System.IO;
using System.Threading;
using System.Windows.Threading;
using System.Diagnostics;
using ACCOMWrapperLib;
using Access_Connections.Resource;

namespace Access_Connections {
    #region WANmenu Control

    public class WANmenu {
        /// <summary>
        /// Gives access to AcPrfMgr, the machine flags and the WWAN view state that the menu logic
        /// reads.
        /// </summary>
        Window1 m_objMainWindow;
        /// <summary>
        /// Cache of the last adapter scan. Only GetAcAllWwanAdptsInfo replaces it; ChooseWANcard,
        /// GetAdptIndex and InitWANmenu read it.
        /// </summary>
        AcAllWwanAdptsInfo _allWWAnAdptsInfo = new AcAllWwanAdptsInfo();
        /// <summary>
        /// Holds the menu from the last InitWANmenu call that got past the feature check. It can
        /// become null on the legacy path.
        /// </summary>
        public System.Windows.Controls.ContextMenu m_WANmenu = new ContextMenu();
        /// <summary>
        /// Upper bound on recorded adapters. It must not exceed the array length in
        /// AcAllWwanAdptsInfo (also 4), or the scan would write past the arrays.
        /// </summary>
        public const int ACGUI_MAX_WAN_CARD = 4;
        public const int AC_ADPT_ENABLED = 0;
        /// <summary>
        /// Return codes of GetSIMLockStatus. 300 switches the SIM item to unblock, and 303 makes
        /// IsWANfeatureEnabled report false.
        /// </summary>
        public const int AC_ERR_WAN_SIM_BLOCKED = 300;
        public const int AC_ERR_WAN_SIM_LOCKED = 303;
        /// <summary>
        /// Slot index in the cached arrays that the click handlers send to AcPInvoke. It stays -1
        /// until IsWANfeatureEnabled or InitWANmenu runs its selection loop.
        /// </summary>
        public int m_nAdptIndex = -1;

        /// <summary>
        /// Values are sent as int operation codes, numbered by declaration order from 0 (SMS is 1,
        /// connection log is 6). Reordering or inserting members changes the codes that are sent.
        /// </summary>
        private enum EACGUI_WAN_OP {
            ACGUI_WAN_INVALID_OP,
            ACGUI_WAN_OP_SMS,
            ACGUI_WAN_OP_AC_INFO,
            ACGUI_WAN_OP_LAUNCH_WEBSITE,
            ACGUI_WAN_OP_SIM_SECURITY,
            ACGUI_WAN_OP_CHANGE_PIN,
            ACGUI_WAN_OP_LAUNCH_CONNECTIONLOG
        }

        /// <summary>
        /// Signature for LaunchAccInfo, so it can be queued on a dispatcher with BeginInvoke.
        /// </summary>
        public delegate void LaunchAccInfoDelegate();

        /// <summary>
        /// Carrier IDs compared with the uint dwServiceProvider from GetWanAdpterInformation. The
        /// values are not contiguous, so only equality tests against named members are meaningful.
        /// </summary>
        public enum eWANCarrierID
        {
            ACWAN_CARRIER_UNDEFINED = -1,	//For Internal Use - Do not use
            ACWAN_CARRIER_RESERVED = 0,		//For Future Use
            ACWAN_CARRIER_GENERIC = 1,
            ACWAN_CARRIER_SPRINT = 2,		//Stock naming for legacy - Use ACWAN_CARRIER_SPRINT_2
            ACWAN_CARRIER_BELL = 3,			//Stock naming for legacy - Use ACWAN_CARRIER_BELL_2
            ACWAN_CARRIER_TELUS = 4,		//Stock naming for legacy - Use ACWAN_CARRIER_TELUS_2
            ACWAN_CARRIER_VERIZON = 5,
            ACWAN_CARRIER_WESTERNWIRELESS = 6,	//Used by 2G WWAN
            ACWAN_CARRIER_SMARTCOM = 7,
            ACWAN_CARRIER_ALLTEL = 8,
            ACWAN_CARRIER_USCELLULAR = 9,
            // Use these going forward for CDMA
            ACWAN_CARRIER_SPRINT_2 = 10,    //Active carrier ID for CDMA Sprint
            ACWAN_CARRIER_BELL_2 = 11,      //Active carrier ID for CDMA Bell
            ACWAN_CARRIER_TELUS_2 = 12,     //Active carrier ID for CDMA Telus
            ACWAN_CARRIER_VERIZON_2 = 13,	//Active carrier ID for CDMA Verizon
            ACWAN_CARRIER_CHINAUNICOM = 126,    //China Unicom
            ACWAN_CARRIER_HUTCHISONTHAILAND = 15,           //Hutchison Telecommunications (Thailand)
            ACWAN_CARRIER_MOVILNET = 16,                    //Movilnet
            ACWAN_CARRIER_TARJETAS_IUSACELL_MEXICO = 17,    //Tarjetas Iusacell Mexico
            ACWAN_CARRIER_TELECOMNEWZEALAND = 18,           //Telecom New Zealand
            ACWAN_CARRIER_RELIANCE = 19,
            ACWAN_CARRIER_TELSTRA = 20,
            ACWAN_CARRIER_MOBILITYCANADA = 21,
            ACWAN_CARRIER_VZW_PUERTO_RICO = 22,
            ACWAN_CARRIER_PELEPHONE = 23,
            ACWAN_CARRIER_BELL_CANADA = 24,
            ACWAN_CARRIER_INDOSOL_INDONESIA = 25,
            ACWAN_CARRIER_MIDWEST_WIRELESS = 26,
            ACWAN_CARRIER_BELL_SOUTH_CHILE = 27,
            ACWAN_CARRIER_BELL_SOUTH_PANAMA = 28,
            ACWAN_CARRIER_TATA = 29,
            ACWAN_CARRIER_3G_CINGULAR = 101,
            ACWAN_CARRIER_3G_VODAFONE_AUS = 102,
            ACWAN_CARRIER_3G_VODACOM = 103,
            ACWAN_CARRIER_3G_VODAFONE_UK = 104,
            ACWAN_CARRIER_3G_SFRFRANCE = 105,
            ACWAN_CARRIER_3G_VODAFONE_GERMAN = 106,
            ACWAN_CARRIER_3G_VODAFONE_GREESE = 107,
            ACWAN_CARRIER_3G_VODAFONE_IER = 108,
            ACWAN_CARRIER_3G_VODAFONE_ITLY = 109,
            ACWAN_CARRIER_3G_VODAFONE_NETHER = 110,
            ACWAN_CARRIER_3G_VODAFONE_NEWZLAND = 111,
            ACWAN_CARRIER_3G_VODAFONE_PORTUGAL = 112,
            ACWAN_CARRIER_3G_VODAFONE_SPAIN = 113,
            ACWAN_CARRIER_3G_SMARTONE = 114,
            ACWAN_CARRIER_3G_TELENOR_SWEDEN = 115,
            ACWAN_CARRIER_3G_TELENOR_NORWAY = 116,
            ACWAN_CARRIER_3G_SONEFONE = 117,
            ACWAN_CARRIER_3G_SWISSCOM = 118,
            ACWAN_CARRIER_3G_KPN = 119,
            ACWAN_CARRIER_3G_VODAFONE_HYNGARY = 120,
            ACWAN_CARRIER_3G_VODAFONE_EGYPT = 121,
            ACWAN_CARRIER_3G_CHINA_TELECOM = 122,
            ACWAN_CARRIER_3G_CHINA_MOBILE = 123,
        }

        #region Constructor
        /// <summary>
        /// constructor for WANMenu class.
        /// This handles the management of the wireless wide area network card context menu.
        /// </summary>
        /// <param name="objMainWindow">reference to main window object; this is always necessary to access main window object.</param>
        public WANmenu(Window1 objMainWindow) {
            m_objMainWindow = objMainWindow;
        }
        #endregion Constructor

        /// <summary>
        /// Builds a fresh result on each call. Slots are filled only by supported cards whose
        /// dwStatus is 0. For example, IDs [unsupported, working PCMCIA, working non-PCMCIA] give
        /// slot 0 = false, slot 1 = true and a count of 2. The four-card limit is checked before
        /// each supported card is looked up, so the fifth supported card ends the loop. A null ID
        /// list leaves the count at 0, but the cache is still replaced.
        /// </summary>
        public AcAllWwanAdptsInfo GetAcAllWwanAdptsInfo() {
            AcAllWwanAdptsInfo acAllWwanAdptsInfo = new AcAllWwanAdptsInfo();
            Array arrayPnpID = null;
            int WANindex = 0;
            uint dwStatus;
            bool bFlag;

            arrayPnpID = m_objMainWindow.AcPrfMgr.GetAdptPnpIdList(ACM_ADPT_TYPE.ACM_ADPT_TYPE_WAN);

            if (arrayPnpID != null) {
                foreach (string strPnpID in arrayPnpID) {
                    // Select only Evritra WAN devices
                    if (IsEvritraWANcard(strPnpID)) {
                        if (WANindex >= ACGUI_MAX_WAN_CARD) {
                            break;
                        }
                        ACMADAPTERINFO Adpt = m_objMainWindow.AcPrfMgr.GetAdaptersInfoFromPnpID(strPnpID);
                        dwStatus = Adpt.dwStatus;
                        if (0 == dwStatus) {
                            acAllWwanAdptsInfo.arrayAllWANAdptInfo[WANindex] = Adpt;
                            // The mini-PCI flag is simply the negation of the PCMCIA test, so any
                            // adapter that isn't PCMCIA counts as mini-PCI.
                            bFlag = !m_objMainWindow.AcPrfMgr.IsAdptPCMCIA(strPnpID);
                            acAllWwanAdptsInfo.arrayIsMiniPCICard[WANindex] = bFlag;
                            WANindex++;
                        }
                    }
                } // foreach pnpID
                acAllWwanAdptsInfo.nNumOfWANAdapters = WANindex;
            }
            _allWWAnAdptsInfo = acAllWwanAdptsInfo;
            return _allWWAnAdptsInfo;
        }

        /// <summary>
        /// Only the two GSM and two CDMA support types pass. Every other value, including
        /// ACWAN_ADPT_INVALID, returns false.
        /// </summary>
        public bool IsEvritraWANcard(string strPnpID) {
            eMWANAdptSupportType nAdapterType = eMWANAdptSupportType.ACWAN_ADPT_INVALID;
            nAdapterType = m_objMainWindow.AcPrfMgr.GetWanAdapterSupportType(strPnpID);
            if ((nAdapterType == eMWANAdptSupportType.ACWAN_ADPT_GSM) ||
                (nAdapterType == eMWANAdptSupportType.ACWAN_ADPT_CDMA) ||
                (nAdapterType == eMWANAdptSupportType.ACWAN_ADPT_GSM_VENTANA) ||
                (nAdapterType == eMWANAdptSupportType.ACWAN_ADPT_CDMA_VENTANA))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Reads the cache without rescanning, so GetAcAllWwanAdptsInfo must have run first. It
        /// returns the first slot flagged mini-PCI, or -1 when none is flagged or the cache is
        /// empty.
        /// </summary>
        public int ChooseWANcard() {
            for (int nAdapter = 0; nAdapter < _allWWAnAdptsInfo.nNumOfWANAdapters; nAdapter++) {
                if (_allWWAnAdptsInfo.arrayIsMiniPCICard[nAdapter]) {
                    ACMADAPTERINFO adaptInfo = _allWWAnAdptsInfo.arrayAllWANAdptInfo[nAdapter];
                    return nAdapter;
                }
            }
            return -1;
        }

        public bool CheckWANfeatureIsEnabled() {
            int nWANadapters = _allWWAnAdptsInfo.nNumOfWANAdapters;
            return false;
        }

        /// <summary>
        /// Rescans adapters and returns false when none qualify. The loop leaves m_nAdptIndex at
        /// the first mini-PCI slot, or at the last slot when there is none: flags [false, true,
        /// false] give 1, and [false, false] give 1. That adapter's SIM lock status is then
        /// checked. Only code 303 makes the result false, so any other code, including 300
        /// (blocked), counts as enabled.
        /// </summary>
        public bool IsWANfeatureEnabled() {
            int nWANadapters = 0;
            GetAcAllWwanAdptsInfo();
            nWANadapters = _allWWAnAdptsInfo.nNumOfWANAdapters;
            if (nWANadapters == 0) {
                return false;
            }
            ACMADAPTERINFO adaptInfo = new ACMADAPTERINFO();
            for (int nAdapter = 0; nAdapter < nWANadapters; nAdapter++) {
                m_nAdptIndex = nAdapter;
                adaptInfo = _allWWAnAdptsInfo.arrayAllWANAdptInfo[nAdapter];
                if (_allWWAnAdptsInfo.arrayIsMiniPCICard[nAdapter]) {
                    break;
                }
            }
            UInt32 dwAttemptsLeft = 0;
            bool bPINisEnabled = false;
            ACM_WAN_SIM_REQ_OPERATION eLastSIMOperation = ACM_WAN_SIM_REQ_OPERATION.ACM_WAN_SIM_OP_UNKNOWN;
            int iErr = m_objMainWindow.AcPrfMgr.GetSIMLockStatus(adaptInfo.szPnpID, out bPINisEnabled, out eLastSIMOperation, out dwAttemptsLeft);
            if (iErr == AC_ERR_WAN_SIM_LOCKED) {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Calls IsWANfeatureEnabled, which rescans and moves m_nAdptIndex as a side effect. It
        /// returns -1 only when that check fails. Otherwise it returns the first slot that is both
        /// mini-PCI and of GSM support type, falling back to 0. This method does not write
        /// m_nAdptIndex itself.
        /// </summary>
        public int GetAdptIndex() {
            int adptIndex = -1;
            bool FoundMiniPCI = false;
            ACMADAPTERINFO adaptInfo = new ACMADAPTERINFO();
            if (IsWANfeatureEnabled() == false) {
                return adptIndex; 
            }

            // Find Mini PCI cards
            for (int nAdapter = 0; nAdapter < _allWWAnAdptsInfo.nNumOfWANAdapters; nAdapter++) {
                adptIndex = nAdapter;
                adaptInfo = (ACMADAPTERINFO)_allWWAnAdptsInfo.arrayAllWANAdptInfo[nAdapter];
                if (_allWWAnAdptsInfo.arrayIsMiniPCICard[nAdapter] && (m_objMainWindow.AcPrfMgr.GetWanAdapterSupportType(adaptInfo.szPnpID) == eMWANAdptSupportType.ACWAN_ADPT_GSM)) {
                    FoundMiniPCI = true;
                    break;
                }
            }
            if (FoundMiniPCI == false) {
                adptIndex = 0;
            }
            return adptIndex;
        }

        public void InitWANmenu() {
            // New menu built locally. It replaces m_WANmenu only at the end, so the early return
            // keeps the previous menu.
            ContextMenu m = new ContextMenu();

            if (IsWANfeatureEnabled() == false) {
                return;
            }

            ACMADAPTERINFO adaptInfo = new ACMADAPTERINFO();
            bool FoundMiniPCI = false;

            // Find Mini PCI cards
            for (int nAdapter = 0; nAdapter < _allWWAnAdptsInfo.nNumOfWANAdapters; nAdapter++) {
                m_nAdptIndex = nAdapter;
                adaptInfo = _allWWAnAdptsInfo.arrayAllWANAdptInfo[nAdapter];
                if (_allWWAnAdptsInfo.arrayIsMiniPCICard[nAdapter] && (m_objMainWindow.AcPrfMgr.GetWanAdapterSupportType(adaptInfo.szPnpID) == eMWANAdptSupportType.ACWAN_ADPT_GSM)) {
                    FoundMiniPCI = true;
                    break;
                }
            }

            // The feature check guarantees at least one adapter, so slot 0 is filled when the
            // fallback is used.
            if (FoundMiniPCI == false) {
                // No Mini PCI cards. Select first PC card.
                m_nAdptIndex = 0;
                adaptInfo = _allWWAnAdptsInfo.arrayAllWANAdptInfo[0];
            }
            
            // get info about the card state
            bool FoundWanConnection = false;
            // Activation state decides further down whether the SIM lock status is queried at all.
            FoundWanConnection = m_objMainWindow.AcPrfMgr.GetWanActivationState(adaptInfo.szPnpID);

            // get info about what the card supports
            eMWANAdptSupportType nAdapterType = eMWANAdptSupportType.ACWAN_ADPT_INVALID;
            nAdapterType = m_objMainWindow.AcPrfMgr.GetWanAdapterSupportType(adaptInfo.szPnpID);
            bool AdapterIsGsm = (nAdapterType == eMWANAdptSupportType.ACWAN_ADPT_GSM) ? true : false;
            // GSM_VENTANA support sets the unknown flag. The current connection mode can then add
            // to either flag: GSM active sets AdapterIsGsm, CDMA active sets AdapterIsUnknown.
            // Both flags can end up true, for instance with GSM support and CDMA active mode.
            // Either flag set by the mode changes the items added.
            bool AdapterIsUnknown = (nAdapterType == eMWANAdptSupportType.ACWAN_ADPT_GSM_VENTANA) ? true : false;

            ACM_WAN_CONNECTION_MODE eCurrentMode = ACM_WAN_CONNECTION_MODE.ACM_WAN_CONNECTION_MODE_NONE;
            m_objMainWindow.AcPrfMgr.GetWanAdapterCurrentConnectionMode(adaptInfo.szPnpID, out eCurrentMode);
            if (eCurrentMode == ACM_WAN_CONNECTION_MODE.ACM_WAN_CONNECTION_MODE_GSM_ACTIVE) {
                AdapterIsGsm = true;
            }
            else if (eCurrentMode == ACM_WAN_CONNECTION_MODE.ACM_WAN_CONNECTION_MODE_CDMA_ACTIVE) {
                AdapterIsUnknown = true;
            }
            bool bSMSwindowSupported = m_objMainWindow.AcPrfMgr.IsSMSWindowSupported(adaptInfo.szPnpID);
            // SMS is offered only when the adapter is not flagged unknown and AcPrfMgr reports the
            // SMS window as supported.
            if (AdapterIsUnknown == false) {
                if (bSMSwindowSupported) {
                    MenuItem mSMS = new MenuItem();
                    mSMS.Header = AccessConnectionsResource.SMS;
                    mSMS.Click += new System.Windows.RoutedEventHandler(mSMS_Click);
                    m.Items.Add(mSMS);
                }
            }

            eMWANAdptType nAdapterNetworkType = eMWANAdptType.ACWAN_ADPT_VALUE_UNKNOWN;
            nAdapterNetworkType = m_objMainWindow.AcPrfMgr.GetWanAdapterType(adaptInfo.szPnpID);

            bool isCDMA = false;
            // isCDMA depends only on the network type (the two EVDO bands), not on the support
            // type. It can open the main branch even for a non-GSM adapter.
            if (nAdapterNetworkType == eMWANAdptType.ACWAN_ADPT_CDMA_EVDO_BC0 || nAdapterNetworkType == eMWANAdptType.ACWAN_ADPT_CDMA_EVDO_BC1_2)
                isCDMA = true;
            // Main branch. For UMTS, HSDPA, HSDPA_HSUPA and EVDO network types it adds a SIM
            // submenu. In every case it adds account info and connection log. A GSM adapter with
            // another network type gets only those last two items.
            if (AdapterIsGsm || isCDMA)
            {
                switch (nAdapterNetworkType) {
                    case eMWANAdptType.ACWAN_ADPT_UMTS:
                    case eMWANAdptType.ACWAN_ADPT_HSDPA_HSUPA:
                    case eMWANAdptType.ACWAN_ADPT_HSDPA:
                    case eMWANAdptType.ACWAN_ADPT_CDMA_EVDO_BC0:
                    case eMWANAdptType.ACWAN_ADPT_CDMA_EVDO_BC1_2:
                        MenuItem mSIM = new MenuItem();
                        mSIM.Header = AccessConnectionsResource.SIM;
                        m.Items.Add(mSIM);

                        MenuItem mSIMsecurity = new MenuItem();
                        MenuItem mChangePIN = new MenuItem();
                        mChangePIN.Header = AccessConnectionsResource.WAN_CHANGE_PIN;
                        mSIMsecurity.Click += new System.Windows.RoutedEventHandler(mSIMsecurity_Click);
                        mChangePIN.Header = AccessConnectionsResource.WAN_CHANGE_PIN;
                        mChangePIN.Click  += new System.Windows.RoutedEventHandler(mChangePIN_Click);
                        // Change PIN starts disabled and is enabled only for an activated adapter
                        // whose SIM is not blocked and has its PIN enabled.
                        mChangePIN.IsEnabled = false;
                        mSIM.Items.Add(mSIMsecurity);
                        mSIM.Items.Add(mChangePIN);

                        // Header choice: not activated gives enable-security text and disables the
                        // item; code 300 gives unblock; PIN enabled gives disable-security and
                        // enables change PIN; any other result gives enable-security.
                        if (FoundWanConnection) {
                            uint dwAttemptsLeft = 0;
                            bool bPINisEnabled = false;
                            ACM_WAN_SIM_REQ_OPERATION eLastSIMOperation = ACM_WAN_SIM_REQ_OPERATION.ACM_WAN_SIM_OP_UNKNOWN;
                            int iErr = m_objMainWindow.AcPrfMgr.GetSIMLockStatus(adaptInfo.szPnpID, out bPINisEnabled, out eLastSIMOperation, out dwAttemptsLeft);
                            if (iErr == AC_ERR_WAN_SIM_BLOCKED) {
                                mSIMsecurity.Header = AccessConnectionsResource.WAN_UNBLOCK_SIM;
                            }
                            else {
                                if (bPINisEnabled) {
                                    mSIMsecurity.Header = AccessConnectionsResource.WAN_DISABLE_SIM_SECURITY;
                                    mChangePIN.IsEnabled = true;
                                }
                                else {
                                    mSIMsecurity.Header = AccessConnectionsResource.WAN_ENABLE_SIM_SECURITY;
                                }
                            }
                        }
                        else {
                            mSIMsecurity.Header = AccessConnectionsResource.WAN_ENABLE_SIM_SECURITY;
                            mSIMsecurity.IsEnabled = false;
                        }

                        break;
                    default:
                        break;
                }

                MenuItem mAcctInfo = new MenuItem();
                mAcctInfo.Header = AccessConnectionsResource.ACCOUNT_INFO;
                mAcctInfo.Click += new System.Windows.RoutedEventHandler(mAcctInfo_Click);
                m.Items.Add(mAcctInfo);

                MenuItem mConnLog = new MenuItem();
                mConnLog.Header = AccessConnectionsResource.CONNECTION_LOG;
                mConnLog.Click += new System.Windows.RoutedEventHandler(mConnLog_Click);
                m.Items.Add(mConnLog);
            }
            else {
                // Legacy branch. A CDMA adapter qualifies by its support type, or, for
                // CDMA_VENTANA, only when the connection mode read here is CDMA active.
                bool CdmaAdapter = false;
                if (nAdapterType == eMWANAdptSupportType.ACWAN_ADPT_CDMA) {
                    CdmaAdapter = true;
                }
                else if (nAdapterType == eMWANAdptSupportType.ACWAN_ADPT_CDMA_VENTANA) {
                    ACM_WAN_CONNECTION_MODE eCurrentModeNow = ACM_WAN_CONNECTION_MODE.ACM_WAN_CONNECTION_MODE_NONE;
                    eCurrentModeNow = ACM_WAN_CONNECTION_MODE.ACM_WAN_CONNECTION_MODE_NONE;
                    m_objMainWindow.AcPrfMgr.GetWanAdapterCurrentConnectionMode(adaptInfo.szPnpID, out eCurrentModeNow);
                    if (eCurrentModeNow == ACM_WAN_CONNECTION_MODE.ACM_WAN_CONNECTION_MODE_CDMA_ACTIVE) {
                        CdmaAdapter = true;
                    }
                }
                if (CdmaAdapter) {
                    MenuItem mAccInfoNactivate = new MenuItem();
                    mAccInfoNactivate.Header = AccessConnectionsResource.ACCCOUNT_INFO_AND_ACTIVATION;
                    mAccInfoNactivate.Click += new System.Windows.RoutedEventHandler(mAccInfoNactivate_Click);
                    m.Items.Add(mAccInfoNactivate);

                    ACM_WAN_ADAPTER_INFORMATION sWANadptInfo = new ACM_WAN_ADAPTER_INFORMATION();
                    sWANadptInfo = m_objMainWindow.AcPrfMgr.GetWanAdpterInformation(adaptInfo.szPnpID);

                    // The usage item is added only when the provider ID is none of 2, 10, 5 or 13.
                    // It is enabled only while the main window's WWAN view reports a connected
                    // profile.
                    if (sWANadptInfo.dwServiceProvider != (uint)eWANCarrierID.ACWAN_CARRIER_SPRINT &&
					    sWANadptInfo.dwServiceProvider != (uint)eWANCarrierID.ACWAN_CARRIER_SPRINT_2 &&
					    sWANadptInfo.dwServiceProvider != (uint)eWANCarrierID.ACWAN_CARRIER_VERIZON &&
					    sWANadptInfo.dwServiceProvider != (uint)eWANCarrierID.ACWAN_CARRIER_VERIZON_2)
                    {
                        MenuItem mShowVerizonUsage = new MenuItem();
                        mShowVerizonUsage.Header = AccessConnectionsResource.MENU_SHOW_VERIZONWL_USAGE;
                        mShowVerizonUsage.Click += new System.Windows.RoutedEventHandler(mShowVerizonUsage_Click);
                        mShowVerizonUsage.IsEnabled = m_objMainWindow.m_cViewWwan.m_bIsAnyProfileConnected;

                        m.Items.Add(mShowVerizonUsage);
                    }
                }
                else {
                    // Any other adapter gets no menu. The account info window is queued on the
                    // dispatcher at Normal priority, and m is set to null, so the link section is
                    // skipped and m_WANmenu becomes null.
                    MenuItem mAccInfo = new MenuItem();
                    mAccInfo.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new LaunchAccInfoDelegate(LaunchAccInfo));
                    m = null;
                }
            } // end legacy

            // The link item requires a menu and either a known adapter or a CDMA network type. A
            // legacy CDMA adapter keeps m, so it also reaches this check.
            if (m != null && (AdapterIsUnknown == false || isCDMA)) {
                MenuItem mLinkToServiceProvider = new MenuItem();
                uint dwCurMCC = 0;
                uint dwCurMNC = 0;

                // MCC and MNC read from the SIM select the carrier's URL. A non-empty URL enables
                // the generic link without consulting the carrier ID.
                m_objMainWindow.AcPrfMgr.GetMCCMNCValuesForSIM(adaptInfo.szPnpID, out dwCurMCC, out dwCurMNC);
                string strURL = m_objMainWindow.AcPrfMgr.WanGetDataForOp(adaptInfo.szPnpID, eOwnWanGetDataType.ACWAN_OPERATION_GET_CARRIER_INFO_SP_URL, (int)dwCurMCC, (int)dwCurMNC);
                if (strURL != "") {
                    mLinkToServiceProvider.Header = AccessConnectionsResource.LINK_TO_SERVICE_PROVIDER;
                    mLinkToServiceProvider.IsEnabled = true;
                }
                else {
                    // Without a URL, the carrier ID decides. ID 4 gets its own header, the listed
                    // IDs get the generic header enabled, and all others get the generic header
                    // disabled. In this branch the link item is added in every case.
                    ACM_WAN_ADAPTER_INFORMATION sWANadptInfo = new ACM_WAN_ADAPTER_INFORMATION();
                    sWANadptInfo = m_objMainWindow.AcPrfMgr.GetWanAdpterInformation(adaptInfo.szPnpID);
                    if (sWANadptInfo.dwServiceProvider == (uint)eWANCarrierID.ACWAN_CARRIER_TELUS /* Telus */) {
                        mLinkToServiceProvider.Header = AccessConnectionsResource.LINK_TO_TELUS_NETWORK;
                        mLinkToServiceProvider.IsEnabled = true;
                    }
                    else if (sWANadptInfo.dwServiceProvider == (uint)eWANCarrierID.ACWAN_CARRIER_VERIZON /* Verizon */
                        || sWANadptInfo.dwServiceProvider == (uint)eWANCarrierID.ACWAN_CARRIER_3G_SWISSCOM   //#123736
                        || sWANadptInfo.dwServiceProvider == (uint)eWANCarrierID.ACWAN_CARRIER_3G_SONEFONE      //#123737
                        || sWANadptInfo.dwServiceProvider == (uint)eWANCarrierID.ACWAN_CARRIER_3G_CINGULAR      //#123738
                        || sWANadptInfo.dwServiceProvider == (uint)eWANCarrierID.ACWAN_CARRIER_3G_VODAFONE_GERMAN //#123739
                        || sWANadptInfo.dwServiceProvider == (uint)eWANCarrierID.ACWAN_CARRIER_3G_VODAFONE_GREESE //#123751
                        || sWANadptInfo.dwServiceProvider == (uint)eWANCarrierID.ACWAN_CARRIER_3G_VODAFONE_AUS    //#123740
                        || sWANadptInfo.dwServiceProvider == (uint)eWANCarrierID.ACWAN_CARRIER_3G_VODAFONE_HYNGARY  //#123645
                        || sWANadptInfo.dwServiceProvider == (uint)eWANCarrierID.ACWAN_CARRIER_3G_VODAFONE_IER      //#123742
                        || sWANadptInfo.dwServiceProvider == (uint)eWANCarrierID.ACWAN_CARRIER_3G_VODAFONE_ITLY      //#123743
                        || sWANadptInfo.dwServiceProvider == (uint)eWANCarrierID.ACWAN_CARRIER_3G_VODAFONE_NETHER      //#123744
                        || sWANadptInfo.dwServiceProvider == (uint)eWANCarrierID.ACWAN_CARRIER_3G_VODAFONE_NEWZLAND  //#123745
                        || sWANadptInfo.dwServiceProvider == (uint)eWANCarrierID.ACWAN_CARRIER_3G_VODAFONE_PORTUGAL    //#123746
				        || sWANadptInfo.dwServiceProvider == (uint)eWANCarrierID.ACWAN_CARRIER_3G_VODAFONE_SPAIN    //#123747
				        || sWANadptInfo.dwServiceProvider == (uint)eWANCarrierID.ACWAN_CARRIER_3G_VODAFONE_UK        //#123748
                        || sWANadptInfo.dwServiceProvider == (uint)eWANCarrierID.ACWAN_CARRIER_3G_TELENOR_SWEDEN		//#123750
                        || sWANadptInfo.dwServiceProvider == (uint)eWANCarrierID.ACWAN_CARRIER_3G_VODAFONE_EGYPT    
                        || sWANadptInfo.dwServiceProvider == (uint)eWANCarrierID.ACWAN_CARRIER_3G_TELENOR_NORWAY
                        || sWANadptInfo.dwServiceProvider == (uint)eWANCarrierID.ACWAN_CARRIER_3G_KPN
                        || sWANadptInfo.dwServiceProvider == (uint)eWANCarrierID.ACWAN_CARRIER_3G_CHINA_TELECOM
                        || sWANadptInfo.dwServiceProvider == (uint)eWANCarrierID.ACWAN_CARRIER_3G_CHINA_MOBILE
                        || sWANadptInfo.dwServiceProvider == (uint)eWANCarrierID.ACWAN_CARRIER_CHINAUNICOM)
                    {
                        mLinkToServiceProvider.Header = AccessConnectionsResource.LINK_TO_SERVICE_PROVIDER;
                        mLinkToServiceProvider.IsEnabled = true;
                    }
                    else {
                        mLinkToServiceProvider.Header = AccessConnectionsResource.LINK_TO_SERVICE_PROVIDER;
                        mLinkToServiceProvider.IsEnabled = false;
                    }

                    // Traces the provider ID with its enum name. An ID not declared in
                    // eWANCarrierID formats as its number.
                    var st = new StackTrace(true);
                    st.GetFrame(0);
                    string asd = String.Format("{0}", (eWANCarrierID)sWANadptInfo.dwServiceProvider);
                    string sss = String.Format("sWANadptInfo.dwServiceProvider={0} {1}", sWANadptInfo.dwServiceProvider, asd);
                    Trace.WriteLine(sss);
                }
                mLinkToServiceProvider.Click += new System.Windows.RoutedEventHandler(mLinkToServiceProvider_Click);
                m.Items.Add(mLinkToServiceProvider);
            } // end adapterNotUnknown
            // m can be null here after the legacy non-CDMA path.
            m_WANmenu = m;
        }

        /// <summary>
        /// Existence is checked in the application's startup folder. The process is then started by
        /// file name with the -u argument. When the file is missing, the APP_MISSING message is
        /// shown with the file name inserted.
        /// </summary>
        private void mShowVerizonUsage_Click(object sender, RoutedEventArgs e) {
            string usgPath = System.Windows.Forms.Application.StartupPath.ToString();
            usgPath += @"\VZUsage.exe";
            if (File.Exists(usgPath)) {
                System.Diagnostics.Process.Start("VZUsage.exe", "-u");  // show User mode
            }
            else {
                string msg = String.Format(AccessConnectionsResource.APP_MISSING, "VZUsage.exe");
                MessageBox.Show(msg);
            }
        }

        /// <summary>
        /// This handler and the similar ones below read m_nAdptIndex when clicked, not when the
        /// menu was built, so a later scan changes the adapter they target.
        /// </summary>
        private void mSMS_Click(object sender, RoutedEventArgs e) {
            AcPInvoke.LaunchWANWindowForWpf((int)EACGUI_WAN_OP.ACGUI_WAN_OP_SMS, m_nAdptIndex);
        }

        private void mSIMsecurity_Click(object sender, RoutedEventArgs e) {
            AcPInvoke.LaunchWANWindowForWpf((int)EACGUI_WAN_OP.ACGUI_WAN_OP_SIM_SECURITY, m_nAdptIndex);
        }

        private void mChangePIN_Click(object sender, RoutedEventArgs e) {
            AcPInvoke.LaunchWANWindowForWpf((int)EACGUI_WAN_OP.ACGUI_WAN_OP_CHANGE_PIN, m_nAdptIndex);
        }

        /// <summary>
        /// Only acts when the routed source is a MenuItem. LaunchAccInfo is queued rather than
        /// called, so the click handler returns before the window is launched.
        /// </summary>
        private void mAccInfoNactivate_Click(object sender, RoutedEventArgs e)
        {
            MenuItem mAccInfo = e.Source as MenuItem;
            if (mAccInfo == null) {
                return;
            }
            mAccInfo.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new LaunchAccInfoDelegate(LaunchAccInfo));
        }
		
        private void mLinkToServiceProvider_Click(object sender, RoutedEventArgs e) {
            AcPInvoke.LaunchWANWindowForWpf((int)EACGUI_WAN_OP.ACGUI_WAN_OP_LAUNCH_WEBSITE, m_nAdptIndex);
        }

        private void mConnLog_Click(object sender, RoutedEventArgs e)
        {
            AcPInvoke.LaunchWANWindowForWpf((int)EACGUI_WAN_OP.ACGUI_WAN_OP_LAUNCH_CONNECTIONLOG, m_nAdptIndex);
        }

        private void mAcctInfo_Click(object sender, RoutedEventArgs e)
        {
            MenuItem mAccInfo = e.Source as MenuItem;
            if (mAccInfo == null) {
                return;
            }
            mAccInfo.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new LaunchAccInfoDelegate(LaunchAccInfo));
        }

        /// <summary>
        /// Launches the account info window, then blocks the calling thread for 200 ms before
        /// asking the native side to repaint. When queued by the handlers above, that thread is the
        /// dispatcher's thread.
        /// </summary>
        public void LaunchAccInfo()
        {
            AcPInvoke.LaunchWANWindowForWpf((int)EACGUI_WAN_OP.ACGUI_WAN_OP_AC_INFO, m_nAdptIndex);
            Thread.Sleep(200);
            AcPInvoke.PaintWindowForWpf();
        }
    }

    /// <summary>
    /// Fixed four-slot holder filled by GetAcAllWwanAdptsInfo. Only slots below nNumOfWANAdapters
    /// are written. Later slots keep their default values, so readers must bound loops by that
    /// count.
    /// </summary>
    public class AcAllWwanAdptsInfo
    {
        public const int ACGUI_MAX_WAN_CARD = 4;
        public int nNumOfWANAdapters;
        public int nCurWANAdptNdx;
        public ACMADAPTERINFO[] arrayAllWANAdptInfo = new ACMADAPTERINFO[ACGUI_MAX_WAN_CARD];
        public bool[] arrayIsMiniPCICard = new bool[ACGUI_MAX_WAN_CARD];
    }
    #endregion WANmenu Control
}
