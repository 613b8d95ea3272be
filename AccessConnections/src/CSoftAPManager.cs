/*
 * Drives the soft AP feature through a shared COM profile-manager object: it loads and saves
 * settings, starts and stops the access point on the active wireless adapter, lists and
 * disconnects peers, and judges whether starting is allowed. The static COMWrapper must be
 * assigned before a manager is constructed, because the constructor queries it, partly outside any
 * try block. Until RegisterNotifyMessages runs, the message IDs stay 0. The UI sets MessageID to a
 * received window message and calls UpdateSoftAPStatus, which refreshes the status flags and
 * rebuilds the MAC-keyed client dictionary. Most COM failures are swallowed and turned into false,
 * empty or default results.
 */
using System;
using System.Windows;
using System.Collections;
using System.Collections.Generic;



namespace Access_Connections
{
    public class CSoftAPManager
    {
        /// <summary>
        /// This object is shared by every manager instance and is read and written through
        /// COMWrapper.
        /// </summary>
        static ACCOMWrapperLib.ProfileManagerClass g_oAcPrfMgr = null;
        /// <summary>
        /// Stays 0 until RegisterNotifyMessages assigns a registered ID, as do the next two fields.
        /// While all three are 0, a MessageID of 0 takes the first branch of UpdateSoftAPStatus.
        /// </summary>
        static int g_nAcSvcNotifyMsgForSoftAPConnectionStatus = 0;
        static int g_nAcSvcNotifyMsgForSoftAPPeerStateChange = 0;
        static int g_nAcSvcNotifyMsgForWlanRadioStateChanged = 0;
        /// <summary>
        /// Fixed rather than registered with Windows. UpdateSoftAPStatus treats a MessageID with
        /// this value as an Internet status change.
        /// </summary>
        static int g_nInternalNotifyMsgForInternetConnectionStatus = 999;
        /// <summary>
        /// Query code passed to GetWlChar for the active WLAN adapter. __IsIntelMyWifiRunning
        /// treats any nonzero answer as running.
        /// </summary>
        static Int64 g_nAcSvcIntelMyWifiRunningFlag = 0xFF004000;
        /// <summary>
        /// Query code passed to GetWlChar for the connected WWAN adapter. __IsWWANSupportSoftAP
        /// accepts only an answer of 1.
        /// </summary>
        static Int64 g_nAcSvcWWANSupportSotAPFlag = 0xFE000010;
        /// <summary>
        /// Caps how many WLAN adapters __GetActiveWlanAdptPnpId examines.
        /// </summary>
        private const int ACGUI_MAX_WL_CARD = 4;
        /// <summary>
        /// Adapter status value that __GetActiveWlanAdptPnpId accepts as enabled.
        /// </summary>
        private const int AC_ADPT_ENABLED = 0;

        private string m_sTargetClientMACAddress = "";
        /// <summary>
        /// Peers keyed by MAC address. ClientDictionary creates this lazily, and each peer refresh
        /// clears and refills it.
        /// </summary>
        private IDictionary<string, CSoftAPClient> m_dicSoftAPClient;
        private CSoftAPConfig m_oSoftAPConfig;
        private bool m_bIsSoftAPStarted;
        private bool m_bIsInternetConnected;
        private int m_iLatestMessageID;
        private bool m_bIsWlanRadioOn;
        /// <summary>
        /// Set only in the constructor, and empty when no enabled WLAN adapter was found. Start,
        /// stop, status, radio and peer calls all target this adapter ID.
        /// </summary>
        public string m_sActiveWlanAdptPnpId;

        public CSoftAPManager()
        {
            this.IsInternetConnected = __CheckIfInternetConnected();

            this.ActiveWlanAdptPnpId = __GetActiveWlanAdptPnpId();
            // Reads the radio state of the adapter found on the previous line, passing an empty ID
            // if none was found. This call is not guarded, so a COM failure here propagates out of
            // the constructor.
            this.IsWlanRadioOn =  ( COMWrapper.GetRadioStatus(this.ActiveWlanAdptPnpId) == ACCOMWrapperLib.ACM_WL_RADIO_STATE.eACM_WL_RADIO_ON );

            // Stays false until the first status refresh asks the wrapper.
            this.IsSoftAPStarted = false;
        }
       
    #region static properties
        public static int SoftAPConnectStatusChangeMessage
        {
            get { return CSoftAPManager.g_nAcSvcNotifyMsgForSoftAPConnectionStatus; }
        }

        public static int SoftAPClientConnectStatusChangeMessage
        {
            get { return CSoftAPManager.g_nAcSvcNotifyMsgForSoftAPPeerStateChange; }
        }

        public static int InternetConnectionStatusChangeMessage
        {
            get { return CSoftAPManager.g_nInternalNotifyMsgForInternetConnectionStatus; }
        }
        public static int WlanRadioStateChangedMessage
        {
            get { return CSoftAPManager.g_nAcSvcNotifyMsgForWlanRadioStateChanged; }
        }


        public static ACCOMWrapperLib.ProfileManagerClass COMWrapper
        {
            get { return CSoftAPManager.g_oAcPrfMgr; }
            set { CSoftAPManager.g_oAcPrfMgr = value; }
        }

    #endregion

    #region register AC notify messages
        /// <summary>
        /// RegisterWindowMessage returns the same ID for the same string in every process that
        /// registers it, so these IDs can be compared with incoming window messages. Call this once
        /// before UpdateSoftAPStatus compares against them.
        /// </summary>
        public static void RegisterNotifyMessages()
        {
            CSoftAPManager.g_nAcSvcNotifyMsgForSoftAPConnectionStatus = (int)AcPInvoke.RegisterWindowMessage("_AcSvcNotifyMsgForSoftAPConnectionStatus_");
            CSoftAPManager.g_nAcSvcNotifyMsgForSoftAPPeerStateChange = (int)AcPInvoke.RegisterWindowMessage("_AcSvcNotifyMsgForSoftAPPeerStateChange_");
            CSoftAPManager.g_nAcSvcNotifyMsgForWlanRadioStateChanged = (int)AcPInvoke.RegisterWindowMessage("_AcSvcNotifyMsgForWlanRadioStateChanged_");
        }
    #endregion

    #region operations for configuration
        /// <summary>
        /// Copies the wrapper's stored settings into Configuration and returns the wrapper's
        /// result. The fields are copied even when GetSoftAPConfigData returns false, and any
        /// exception yields false.
        /// </summary>
        public bool LoadSoftAPConfig()
        {
            bool bResult = false;
            try
            {
                ACCOMWrapperLib.ACMSOFTAPSETTINGS oSoftAPCfgTemp;
                bResult = CSoftAPManager.COMWrapper.GetSoftAPConfigData(out oSoftAPCfgTemp);

                this.Configuration.SSID = oSoftAPCfgTemp.m_szSsid;
                this.Configuration.Password = oSoftAPCfgTemp.m_szWpaPskKey;
                this.Configuration.IsAutoRestartEnabled = ( 0 != oSoftAPCfgTemp.m_dwAutoConnect ) ? true : false;
                this.Configuration.LeasePeriodDays = (int)oSoftAPCfgTemp.m_dwValidity;
                // A show-text mode of 1 means the password is shown. SaveSoftAPConfig writes 2 for
                // hidden, and any value other than 1 also reads as hidden.
                this.Configuration.IsPasswordShown = ( 1 == oSoftAPCfgTemp.m_dwShowTextMode ) ? true : false;
                // A stored lease of 0 days becomes 1, matching the CSoftAPConfig default.
                if( 0 == this.Configuration.LeasePeriodDays ) 
                {
                    this.Configuration.LeasePeriodDays = 1;
                }

                // Security is not read from the stored settings; it is always reset to this label.
                this.Configuration.Security = "WPA2-PSK/AES";
            }
            catch ( Exception )   
            {
                bResult = false;
            }
            return bResult;
        }


        /// <summary>
        /// Builds a fresh settings struct from Configuration. Only the SSID, key, lease,
        /// auto-connect and show-text mode are written, so the hex flags, DHCP range and
        /// auto-refuse switch are not sent by this method.
        /// </summary>
        public bool SaveSoftAPConfig()
        {
            bool bResult = false;
            try
            {
            	ACCOMWrapperLib.ACMSOFTAPSETTINGS oSoftAPCfgTemp = new ACCOMWrapperLib.ACMSOFTAPSETTINGS();
                oSoftAPCfgTemp.m_szSsid = this.Configuration.SSID;
                oSoftAPCfgTemp.m_szWpaPskKey = this.Configuration.Password;
                oSoftAPCfgTemp.m_dwValidity = (uint)this.Configuration.LeasePeriodDays;
                oSoftAPCfgTemp.m_dwAutoConnect = ( this.Configuration.IsAutoRestartEnabled ) ? (uint)1 : (uint)0;
                oSoftAPCfgTemp.m_dwShowTextMode = this.Configuration.IsPasswordShown ? (uint)1 : (uint)2;

            	bResult = CSoftAPManager.COMWrapper.SetSoftAPConfigData( oSoftAPCfgTemp );
            }
            catch ( Exception )
            {
                bResult = false;
            }
        	return bResult;
        }
    #endregion
    #region operations for starting up and staying running
        /// <summary>
        /// Dispatches on MessageID, which the caller sets first. A soft AP status change refreshes
        /// the AP flags and peers, and a peer change refreshes only the peers. An Internet change
        /// refreshes the Internet flag, AP flags and peers, and a radio change refreshes only the
        /// AP flags. Unknown IDs do nothing. Errors are swallowed, and the method returns false in
        /// every case.
        /// </summary>
        public bool UpdateSoftAPStatus()
        {
            try
            {
        		// The IDs are checked in this order, so if several are still 0, a MessageID of 0
        		// takes only this branch.
        		if( CSoftAPManager.SoftAPConnectStatusChangeMessage == this.MessageID )
        		{
                    __UpdateSoftAPConnectStatus();
                    __UpdateSoftAPClientConnectStatus();
                }
        		else if( CSoftAPManager.SoftAPClientConnectStatusChangeMessage == this.MessageID )
        		{
        			__UpdateSoftAPClientConnectStatus();
        		}
                else if (CSoftAPManager.InternetConnectionStatusChangeMessage == this.MessageID)
                {
                    this.IsInternetConnected = __CheckIfInternetConnected();
                    __UpdateSoftAPConnectStatus();
                    __UpdateSoftAPClientConnectStatus();
                }
                else if (CSoftAPManager.WlanRadioStateChangedMessage == this.MessageID)
                {
                    __UpdateSoftAPConnectStatus();
                }
            }
            catch( Exception )
        	{
        		
        	}
            return false;
        }

        /// <summary>
        /// Runs every check instead of stopping at the first failure, so when several limits apply,
        /// eSoftAPLimitType reports the last one found. The checks run in the order IntelMyWifi,
        /// WWANCarrier, ITPolicy, ACProfile. For example, another soft AP running plus a profile
        /// that disables sharing returns false with ACProfile.
        /// </summary>
        public bool IsSoftAPStartable( out ESoftAPLimitType eSoftAPLimitType, out bool bIsWanConnected)
        {
            bool bIsSoftAPStartable = true;
            eSoftAPLimitType = ESoftAPLimitType.None;
            bIsWanConnected = false;

            try
            {
                if (__IsIntelMyWifiRunning())
                {
                    eSoftAPLimitType = ESoftAPLimitType.IntelMyWifi;
                    bIsSoftAPStartable = false;
                }

                string strConnectedWwanPnpId = __GetConnectedWWANAdpaterPNPID();
                if (null != strConnectedWwanPnpId && 0 < strConnectedWwanPnpId.Length)
                {
                    // Set whenever the last active location's first adapter is WWAN, whether or
                    // not that adapter blocks sharing.
                    bIsWanConnected = true;
                    if ( !__IsWWANSupportSoftAP(strConnectedWwanPnpId) )
                    {
                        eSoftAPLimitType = ESoftAPLimitType.WWANCarrier;
                        bIsSoftAPStartable = false;
                    }
                }


                if ( !__IsITPolicyAllowSoftAP() )
                {
                    eSoftAPLimitType = ESoftAPLimitType.ITPolicy;
                    bIsSoftAPStartable = false;
                }

                if ( !__IsACProfileAllowSoftAP() )
                {
                    eSoftAPLimitType = ESoftAPLimitType.ACProfile;
                    bIsSoftAPStartable = false;
                }
            }
            catch (Exception)
            {
                // Any exception resets the result to startable with no limit, discarding limits
                // already found. A bIsWanConnected value of true that was already set is kept.
                bIsSoftAPStartable = true;
                eSoftAPLimitType = ESoftAPLimitType.None;
            }

            return bIsSoftAPStartable;
        }

        /// <summary>
        /// Sends the SSID, key, lease and auto-connect flag from Configuration to the adapter
        /// chosen at construction. IsSoftAPStarted is not changed here; the next status refresh
        /// updates it.
        /// </summary>
        public bool StartSoftAP()
        {
            bool bResult = false;
            try
            {
                ACCOMWrapperLib.ACMSOFTAPSETTINGS oSoftap = new ACCOMWrapperLib.ACMSOFTAPSETTINGS();
                oSoftap.m_szSsid = this.Configuration.SSID;
                oSoftap.m_szWpaPskKey = this.Configuration.Password;
                oSoftap.m_dwValidity = (uint)this.Configuration.LeasePeriodDays;
                oSoftap.m_dwAutoConnect = (uint)( this.Configuration.IsAutoRestartEnabled ? 1 : 0);

                bResult = CSoftAPManager.COMWrapper.EnableSoftAP(this.m_sActiveWlanAdptPnpId, oSoftap);
            }
            catch (Exception)
            {
                bResult = false;
            }
            
            return bResult;
        }

        public bool StopSoftAP()
        {
            bool bResult = false;
            try
            {
                // Returns the wrapper's result, and IsSoftAPStarted is left for the status refresh
                // to update.
                bResult = CSoftAPManager.COMWrapper.DisableSoftAP(this.m_sActiveWlanAdptPnpId);
            }
            catch ( Exception )
            {
                bResult = false;
            }
            return bResult;
        }
    #endregion

    #region operatons for client
        /// <summary>
        /// Looks the peer up by MAC address in the last refreshed ClientDictionary and asks the
        /// wrapper to drop it by its IP address. An unknown MAC throws into the local catch, so the
        /// method returns false.
        /// </summary>
        public bool DisconnectSoftAPClient(string sMACAddress)
        {
            bool bResult = false;
            try
            {
                if (!this.ClientDictionary.Keys.Contains(sMACAddress))
                {
                    throw new Exception("no this client now");
                }

                CSoftAPClient oSoftAPClient = this.ClientDictionary[sMACAddress];
                bResult = CSoftAPManager.COMWrapper.DisconnectPeerSystem(this.m_sActiveWlanAdptPnpId, oSoftAPClient.IPAddress);
            }
            catch (Exception)
            {
                bResult = false;
            }

            return bResult;
        }
    #endregion;

    #region wrapper get/set methods for all fields
        /// <summary>
        /// Created on first access, so callers never receive null. Each peer refresh clears and
        /// refills this same instance, so a held reference sees the new contents.
        /// </summary>
        public IDictionary<string, CSoftAPClient> ClientDictionary
        {
            get
            {
                if (null == m_dicSoftAPClient)
                {
                    m_dicSoftAPClient = new Dictionary<string, CSoftAPClient>();
                }
                return m_dicSoftAPClient;
            }
        }

        /// <summary>
        /// Created with defaults on first access. This single instance is edited by the settings
        /// window and read by load, save and start.
        /// </summary>
        public CSoftAPConfig Configuration
        {
            get
            {
                if (null == m_oSoftAPConfig)
                {
                    m_oSoftAPConfig = new CSoftAPConfig();
                }

                return m_oSoftAPConfig;
            }
        }
        public bool IsSoftAPStarted
        {
            get { return m_bIsSoftAPStarted; }

            set { m_bIsSoftAPStarted = value; }
        }

        public bool IsInternetConnected
        {
            get { return m_bIsInternetConnected; }

            set { m_bIsInternetConnected = value; }
        }

        public string TargetClientMACAddress
        {
            get { return m_sTargetClientMACAddress; }
            set { m_sTargetClientMACAddress = value; }
        }


        /// <summary>
        /// UpdateSoftAPStatus reads this value to decide which states to refresh.
        /// </summary>
        public int MessageID
        {
            get { return m_iLatestMessageID;}

            set { m_iLatestMessageID = value; }
        }

        public string ActiveWlanAdptPnpId
        {
            get { return m_sActiveWlanAdptPnpId; }
            private set { m_sActiveWlanAdptPnpId = value; }
        }

        public bool IsWlanRadioOn
        {
            get { return m_bIsWlanRadioOn; }
            set { m_bIsWlanRadioOn = value; }
        }
    #endregion


    #region private methods
        /// <summary>
        /// Refreshes three flags in order: started (when the status is connected), Internet (from
        /// the location profiles) and radio on (for the active adapter). An exception at any step
        /// leaves the later flags at their old values.
        /// </summary>
        private void __UpdateSoftAPConnectStatus()
        {
            try
            {
                ACCOMWrapperLib.ACMSOFTAPCONNSTATUS eSoftAPConnState;
                CSoftAPManager.COMWrapper.GetSoftAPconnectionStatus(this.m_sActiveWlanAdptPnpId, out eSoftAPConnState);
                this.IsSoftAPStarted = ( ACCOMWrapperLib.ACMSOFTAPCONNSTATUS.eACM_SOFTAPCONN_CONNECTED == eSoftAPConnState );
        		this.IsInternetConnected = __CheckIfInternetConnected();
                this.IsWlanRadioOn = (COMWrapper.GetRadioStatus(this.m_sActiveWlanAdptPnpId) == ACCOMWrapperLib.ACM_WL_RADIO_STATE.eACM_WL_RADIO_ON);

            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Clears the dictionary first, so a wrapper failure or a null peer array leaves it empty.
        /// Each new client keeps IsConnected true from the parameterless constructor. Two peers
        /// with the same MAC make Add throw, which ends the loop and keeps the peers already added.
        /// </summary>
        private void __UpdateSoftAPClientConnectStatus()
        {
            try
            {
                this.ClientDictionary.Clear();
                Array vAdptPeers;
                CSoftAPManager.COMWrapper.GetPeerInfomation(this.m_sActiveWlanAdptPnpId, out vAdptPeers);
                if (null != vAdptPeers)
                {
                    foreach (ACCOMWrapperLib.ACMSOFTAPPEERINFO oPeerInfo in vAdptPeers)
                    {
                        CSoftAPClient oSoftAPClient = new CSoftAPClient();
                        oSoftAPClient.ComputerName = oPeerInfo.m_szComputerName;
                        oSoftAPClient.MACAddress = oPeerInfo.m_szMACAddress;
                        oSoftAPClient.IPAddress = oPeerInfo.m_szIPAddress;
                        this.ClientDictionary.Add(oSoftAPClient.MACAddress, oSoftAPClient);
                    }
                }
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Walks the non-hidden locations and stops at the first whose profile status is true. For
        /// example, locations A false and B true give true without checking C. No locations, a null
        /// list or any error gives false.
        /// </summary>
        private bool __CheckIfInternetConnected()
        {
            bool bIsInternetConnected = false;
            try
            {
                Array vLocations;
                vLocations = CSoftAPManager.COMWrapper.GetNonHiddenLocationList();
                if (null != vLocations)
                {
                    foreach (string strLocTemp in vLocations)
                    {
                        bool bValue = false;
                        bIsInternetConnected = CSoftAPManager.COMWrapper.GetProfileStatus(strLocTemp, bValue);
                        if (bIsInternetConnected)
                        {
                            break;
                        }
                    }
                }
            }
            catch (Exception)
            {
                bIsInternetConnected = false;
            }

            return bIsInternetConnected;
        }

        /// <summary>
        /// Any nonzero answer counts as running. An exception counts as not running, so an error
        /// never adds the IntelMyWifi limit.
        /// </summary>
        private bool __IsIntelMyWifiRunning()
        {
            bool bResult = false;
            try
            {
                int nIntelMyWifiRunningFlag = (int)CSoftAPManager.COMWrapper.GetWlChar(this.ActiveWlanAdptPnpId, (int)CSoftAPManager.g_nAcSvcIntelMyWifiRunningFlag);
                bResult = (0 == nIntelMyWifiRunningFlag) ? false : true;
            }
            catch (Exception)
            {
                bResult = false;
            }

            return bResult;
        }

        /// <summary>
        /// Only an answer of exactly 1 means supported. Zero, any other value or an exception means
        /// not supported, which sets the WWANCarrier limit.
        /// </summary>
        private bool __IsWWANSupportSoftAP(string strWanAdptPnpId)
        {
            bool bResult = true;

            try
            {
                int nWWANSupportSotAPFlag = (int)CSoftAPManager.COMWrapper.GetWlChar(strWanAdptPnpId, (int)CSoftAPManager.g_nAcSvcWWANSupportSotAPFlag);
                bResult = (1 == nWWANSupportSotAPFlag) ? true : false;
            }
            catch (Exception)
            {
                bResult = false;
            }

            return bResult;
        }

        private bool __IsITPolicyAllowSoftAP()
        {
            return true;
        }

        /// <summary>
        /// bResult means sharing is disabled by the profile and is inverted on return. Monitor mode
        /// profiles, an empty adapter list or an inactive location leave it false, so the method
        /// returns true in those cases; any error sets it true, so the method returns false.
        /// </summary>
        private bool __IsACProfileAllowSoftAP()
        {
            bool bResult = false;

            try
            {
                string strLastActiveLocation = "";
                strLastActiveLocation = CSoftAPManager.COMWrapper.GetLastActiveLocation();

                bool bStatus = false;
                // The location name must be non-empty and its profile status true. A null name
                // throws on Length and reaches the catch, which reports that sharing is not
                // allowed.
                if (strLastActiveLocation.Length > 0 &&
                   CSoftAPManager.COMWrapper.GetProfileStatus(strLastActiveLocation, bStatus))
                {
                    ACCOMWrapperLib.ACMLOCATION oLastLocation = CSoftAPManager.COMWrapper.GetLocation(strLastActiveLocation);

                    if (1 != oLastLocation.m_bIsMonitorModeProfile)
                    {
                        ACCOMWrapperLib.ACMADPTSETTINGS[] vAdptSettings = (ACCOMWrapperLib.ACMADPTSETTINGS[])oLastLocation.m_vAdptSettings;
                        if (0 < vAdptSettings.Length)
                        {
                            // Only the first adapter setting is examined, and both its
                            // security-settings flag and its sharing-disable flag must be positive
                            // to block sharing.
                            if ((vAdptSettings[0].m_bSetSecuritySettings > 0) && (vAdptSettings[0].m_bDisableInetCxnSharing > 0))
                            {
                                bResult = true;
                            }
                            else
                            {
                                bResult = false;
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                bResult = true;
            }

            return (!bResult);	// reversed logic 
        }

        /// <summary>
        /// Scans at most ACGUI_MAX_WL_CARD WLAN adapters in the wrapper's order and returns the PnP
        /// ID of the first one whose status is enabled. For example, with six adapters, none
        /// enabled, only the first four are checked. No match, a null list or an error returns an
        /// empty string.
        /// </summary>
        private string __GetActiveWlanAdptPnpId()
        {
            string strResult = "";

            try
            {
                Array vAdptPnpIdOfWLAN8 = CSoftAPManager.COMWrapper.GetAdptPnpIdList(ACCOMWrapperLib.ACM_ADPT_TYPE.eACM_ADPT_WLAN);

                if (null != vAdptPnpIdOfWLAN8)
                {
                    int nIndex = 0;
                    foreach (string strTemp in vAdptPnpIdOfWLAN8)
                    {
                        if (nIndex >= ACGUI_MAX_WL_CARD)  // limit to max wl card number
                        {
                            break;
                        }

                        ACCOMWrapperLib.ACMADAPTERINFO oAcmAdptInfo = CSoftAPManager.COMWrapper.GetAdaptersInfoFromPnpID(strTemp);
                        if (AC_ADPT_ENABLED == oAcmAdptInfo.dwStatus)
                        {
                            strResult = oAcmAdptInfo.szPnpID;
                            break;
                        }
                        nIndex++;
                    }
                }
            }
            catch (Exception)
            {
                strResult = "";
            }
            return strResult;
        }

       

        /// <summary>
        /// Applies the same location and monitor-mode checks as __IsACProfileAllowSoftAP. It
        /// returns the first adapter setting's PnP ID only when that adapter is WWAN. Otherwise, or
        /// on error, it returns an empty string, which IsSoftAPStartable reads as no WAN
        /// connection.
        /// </summary>
        private string __GetConnectedWWANAdpaterPNPID()
        {
            string strResult = "";
            try
            {
                string strLastActiveLocation = "";
                strLastActiveLocation = CSoftAPManager.COMWrapper.GetLastActiveLocation();

                bool bStatus = false;
                if (strLastActiveLocation.Length > 0 &&
                   CSoftAPManager.COMWrapper.GetProfileStatus(strLastActiveLocation, bStatus))
                {
                    ACCOMWrapperLib.ACMLOCATION oLastLocation = CSoftAPManager.COMWrapper.GetLocation(strLastActiveLocation);

                    if (1 != oLastLocation.m_bIsMonitorModeProfile)
                    {
                        ACCOMWrapperLib.ACMADPTSETTINGS[] vAdptSettings = (ACCOMWrapperLib.ACMADPTSETTINGS[])oLastLocation.m_vAdptSettings;
                        if ((0 < vAdptSettings.Length) && (ACCOMWrapperLib.ACM_ADPT_TYPE.eACM_ADPT_WWAN == vAdptSettings[0].m_eAdptType))
                        {
                            strResult = vAdptSettings[0].m_szPnpId;
                        }

                    }
                }
            }
            catch (Exception)
            {
                strResult = "";
            }

            return strResult;
        }
    #endregion


    }
}
