// Stand-in for ProfileManagerClass of ACCOMWrapperLib, the COM interop of the connection-manager
// service that 012_AccessConnections talks to.
using System;

namespace ACCOMWrapperLib
{
    public class ProfileManagerClass
    {
        public void AddLocation(ref ACMLOCATION pLocation, bool bOverwrite)
        {
            throw new NotImplementedException();
        }

        public void AddModifyPPPOEEntry(string szOldEntryName, string szEntryName, string szISPName, bool bSaveCredentials, string szUserName, string szPassword, bool bSavePassword)
        {
            throw new NotImplementedException();
        }

        public void ConnectProfile(string szLocationName)
        {
            throw new NotImplementedException();
        }

        public void CreateEthernetProfile(string szLocationName, string szPnpId, bool bConnect)
        {
            throw new NotImplementedException();
        }

        public void CreatePPPOEProfile(string szLocationName, string szPnpId, string szPhoneBookName, string szISPName)
        {
            throw new NotImplementedException();
        }

        public void DeleteLocation(string szLocationName)
        {
            throw new NotImplementedException();
        }

        public bool DisableSoftAP(string szPnpId)
        {
            throw new NotImplementedException();
        }

        public bool DisconnectPeerSystem(string szPnpId, string szIPAddress)
        {
            throw new NotImplementedException();
        }

        public void DisconnectProfile(string szLocationName)
        {
            throw new NotImplementedException();
        }

        public void DoRegOperation(ref ACM_REG_OP_DATA pRegData)
        {
            throw new NotImplementedException();
        }

        public void DoRegOperation64(ref ACM_REG_OP_DATA pRegData)
        {
            throw new NotImplementedException();
        }

        public void EnableDevice(string szPnpId, bool bEnable)
        {
            throw new NotImplementedException();
        }

        public bool EnableSoftAP(string szPnpId, ACMSOFTAPSETTINGS sSettings)
        {
            throw new NotImplementedException();
        }

        public bool GetAdapterMediaConnectionStatus(string szPnpId)
        {
            throw new NotImplementedException();
        }

        public ACMADAPTERINFO GetAdaptersInfoFromPnpID(string szPnpId)
        {
            throw new NotImplementedException();
        }

        public ACMCLANSETTINGS GetAdaptersIpAddress(string szPnpIdOrPhBkEntry, bool bIsDialUp)
        {
            throw new NotImplementedException();
        }

        public Array GetAdptPnpIdList(ACM_ADPT_TYPE eAdptType)
        {
            throw new NotImplementedException();
        }

        public string GetLastActiveLocation()
        {
            throw new NotImplementedException();
        }

        public ACMLOCATION GetLocation(string szLocationName)
        {
            throw new NotImplementedException();
        }

        public void GetMCCMNCValuesForSIM(string szPnpId, out uint dwMCC, out uint dwMNC)
        {
            throw new NotImplementedException();
        }

        public string GetNativeProfileContent(string szPnpId, string szProfileName)
        {
            throw new NotImplementedException();
        }

        public Array GetNonHiddenLocationList()
        {
            throw new NotImplementedException();
        }

        public Array GetPPPOEPhoneBookEntries(string szPnpId)
        {
            throw new NotImplementedException();
        }

        public void GetPeerInfomation(string szPnpId, out Array vPeers)
        {
            throw new NotImplementedException();
        }

        public bool GetProfileStatus(string szLocationName, bool bEndUserRequired)
        {
            throw new NotImplementedException();
        }

        public ACM_WL_RADIO_STATE GetRadioStatus(string szPnpId)
        {
            throw new NotImplementedException();
        }

        public int GetSIMLockStatus(string szPnpId, out bool bPINEnabled, out ACM_WAN_SIM_REQ_OPERATION eLastOperation, out uint dwAttemptsLeft)
        {
            throw new NotImplementedException();
        }

        public Array GetScannedApList(string szPnpId)
        {
            throw new NotImplementedException();
        }

        public bool GetSoftAPConfigData(out ACMSOFTAPSETTINGS sSettings)
        {
            throw new NotImplementedException();
        }

        public void GetSoftAPconnectionStatus(string szPnpId, out ACMSOFTAPCONNSTATUS eStatus)
        {
            throw new NotImplementedException();
        }

        public int GetSoftwareControlledMasterRadioStateFromBIOS(out bool bMasterOn)
        {
            throw new NotImplementedException();
        }

        public bool GetWanActivationState(string szPnpId)
        {
            throw new NotImplementedException();
        }

        public void GetWanAdapterCurrentConnectionMode(string szPnpId, out ACM_WAN_CONNECTION_MODE eMode)
        {
            throw new NotImplementedException();
        }

        public eMWANAdptSupportType GetWanAdapterSupportType(string szPnpId)
        {
            throw new NotImplementedException();
        }

        public eMWANAdptType GetWanAdapterType(string szPnpId)
        {
            throw new NotImplementedException();
        }

        public ACM_WAN_ADAPTER_INFORMATION GetWanAdpterInformation(string szPnpId)
        {
            throw new NotImplementedException();
        }

        public Array GetWirelesslanProfileList(string szPnpId)
        {
            throw new NotImplementedException();
        }

        public uint GetWlChar(string szPnpId, int nCharId)
        {
            throw new NotImplementedException();
        }

        public ACM_WL_CONNECTION_STATUS GetWlConnectionStatus(string szPnpId, bool bRefresh)
        {
            throw new NotImplementedException();
        }

        public bool Getx64IntelWiFiPanInstallPath(out string szInstallPath)
        {
            throw new NotImplementedException();
        }

        public bool Getx64IntelWiMAXDemoInstallPath(out string szInstallPath)
        {
            throw new NotImplementedException();
        }

        public bool Is64BitWindows()
        {
            throw new NotImplementedException();
        }

        public bool IsAdptPCMCIA(string szPnpId)
        {
            throw new NotImplementedException();
        }

        public int IsRadioDisabledByBIOSOrHWSwitch(string szPnpId)
        {
            throw new NotImplementedException();
        }

        public bool IsSMSWindowSupported(string szPnpId)
        {
            throw new NotImplementedException();
        }

        public void NotifyOptionChanged(eMOptionFlag eFlag, uint dwOldValue, uint dwNewValue)
        {
            throw new NotImplementedException();
        }

        public void ReadCCPSettings(out uint dwPolicy, out uint dwProfilePolicy, out uint dwUserType)
        {
            throw new NotImplementedException();
        }

        public void SetRadioStatus(string szPnpId, ACM_WL_RADIO_STATE eState, bool bNotify, bool bPersist)
        {
            throw new NotImplementedException();
        }

        public bool SetSoftAPConfigData(ACMSOFTAPSETTINGS sSettings)
        {
            throw new NotImplementedException();
        }

        public void SetSoftwareControlledMasterRadioStateInBIOS(bool bMasterOn)
        {
            throw new NotImplementedException();
        }

        public string WanGetDataForOp(string szPnpId, eOwnWanGetDataType eOperation, int nMCC, int nMNC)
        {
            throw new NotImplementedException();
        }
    }
}
