/*
 * Holds six fixed lookup tables, one for each kind of connection, that map a connection stage to
 * an integer progress value. The constructor builds each table in a local variable and then
 * assigns it to its public field, replacing the empty table created by the field initializer. The
 * fields are therefore filled as soon as construction ends. Callers look up a stage in the table
 * for the connection in progress, since the class has no lookup method of its own.
 */
using System.Collections;


namespace Access_Connections
{
    public class AcProgressHashTable
    {
        /// <summary>
        /// Members are numbered from 0 in declaration order, so inserting one in the middle changes
        /// the number of every later member. UNKNOWN and several other stages appear in none of the
        /// tables.
        /// </summary>
        public enum ACEVENT_STAGE_ENUM
        {
            ACEVENT_STAGE_UNKNOWN=0,
            ACEVENT_STAGE_ADAPTER_ENABLE,
            ACEVENT_STAGE_ADAPTER_DISABLE,
            ACEVENT_STAGE_TCPIP_APPLY,
            ACEVENT_STAGE_TCPIP_RENEW,
            ACEVENT_STAGE_TCPIP_RELEASE,
            ACEVENT_STAGE_PRE_APPLYWLSETTINGS_OP,
            ACEVENT_STAGE_WLRADIOTURNON,
            ACEVENT_STAGE_WLRADIOTURNOFF,
            ACEVENT_STAGE_APPLYWLSETTINGS,
            ACEVENT_STAGE_POST_APPLYWLSETTINGS_OP,
            ACEVENT_STAGE_WAITFORASSOCIATION_STAGE,
            ACEVENT_STAGE_WAITFORAUTHENTICATION_STAGE,
            ACEVENT_STAGE_APPLYTCPIPSETTINGS,
            ACEVENT_STAGE_WAITFORTCPIP,
            ACEVENT_STAGE_APPLYSECURITYSETTINGS,
            ACEVENT_STAGE_APPLYPRINTERSETTINGS,
            ACEVENT_STAGE_APPLYBROWSERSETTINGS,
            ACEVENT_STAGE_LAUNCHSTARTUPAPPS,
            ACEVENT_STAGE_WANCONNECTION,
            ACEVENT_STAGE_RAS_OPENINGPORT,
            ACEVENT_STAGE_RAS_AUTHENTICATING,
            ACEVENT_STAGE_RAS_REGESTERINGONNET,
            ACEVENT_STAGE_RAS_LOGGINGTONETWORK,
            ACEVENT_STAGE_WAN_ASSOCIATING,
            ACEVENT_STAGE_LINKSPEED,
            ACEVENT_STAGE_WMAXCONNECTION,
            ACEVENT_STAGE_WANRADIOTURNON,
            ACEVENT_STAGE_WMAXRADIOTURNON,
            ACEVENT_STAGE_FWUPGRADE_CDMA,
            ACEVENT_STAGE_FWUPGRADE_UMTS,
            ACEVENT_STAGE_WAN_WAIT_FOR_SERVICE_AVIL,
        }
        /// <summary>
        /// Hashtable.Add throws ArgumentException on a duplicate key, so listing a stage twice
        /// within one region would make construction fail. Values are stored as boxed ints and must
        /// be cast back when read.
        /// </summary>
        public AcProgressHashTable()
        {
            #region WAN_DIALUP_EVENTS
            Hashtable htTempWANEVENTS = new Hashtable();
            // Keys are boxed ACEVENT_STAGE_ENUM values, and a boxed int never equals a boxed enum.
            // A lookup with a plain int such as 29, the number of FWUPGRADE_CDMA, therefore finds
            // nothing, so callers must pass the enum type.
            htTempWANEVENTS.Add(ACEVENT_STAGE_ENUM.ACEVENT_STAGE_FWUPGRADE_CDMA, 20);
            htTempWANEVENTS.Add(ACEVENT_STAGE_ENUM.ACEVENT_STAGE_FWUPGRADE_UMTS, 20);
            htTempWANEVENTS.Add(ACEVENT_STAGE_ENUM.ACEVENT_STAGE_WAN_WAIT_FOR_SERVICE_AVIL, 50);
            htTempWANEVENTS.Add(ACEVENT_STAGE_ENUM.ACEVENT_STAGE_WANRADIOTURNON, 35);
            htTempWANEVENTS.Add(ACEVENT_STAGE_ENUM.ACEVENT_STAGE_WANCONNECTION, 70);
            htTempWANEVENTS.Add(ACEVENT_STAGE_ENUM.ACEVENT_STAGE_WAITFORTCPIP, 90);
            // Both firmware-upgrade stages share 20, and a stage missing from a table reads back
            // as null through the indexer.
            m_HashTableWANEVENTS = htTempWANEVENTS;
            #endregion
            #region LAN_EVENTS
            Hashtable htTempLANEVENTS = new Hashtable();
            htTempLANEVENTS.Add(ACEVENT_STAGE_ENUM.ACEVENT_STAGE_LINKSPEED, 25);
            htTempLANEVENTS.Add(ACEVENT_STAGE_ENUM.ACEVENT_STAGE_ADAPTER_ENABLE, 50);
            htTempLANEVENTS.Add(ACEVENT_STAGE_ENUM.ACEVENT_STAGE_TCPIP_APPLY, 75);
            // WAITFORTCPIP maps to 90 here and in four other tables, and no value in any table
            // reaches 100.
            htTempLANEVENTS.Add(ACEVENT_STAGE_ENUM.ACEVENT_STAGE_WAITFORTCPIP, 90);
            m_HashTableLANEVENTS = htTempLANEVENTS;
            #endregion
            #region WLAN_NON_ADHOC_EVENTS
            Hashtable htTempWLANEVENTS = new Hashtable();
            htTempWLANEVENTS.Add(ACEVENT_STAGE_ENUM.ACEVENT_STAGE_WLRADIOTURNON, 20);
            htTempWLANEVENTS.Add(ACEVENT_STAGE_ENUM.ACEVENT_STAGE_APPLYWLSETTINGS, 40);
            // Applying wireless settings and the step after it share 40, so progress holds steady
            // across that pair.
            htTempWLANEVENTS.Add(ACEVENT_STAGE_ENUM.ACEVENT_STAGE_POST_APPLYWLSETTINGS_OP, 40);
            htTempWLANEVENTS.Add(ACEVENT_STAGE_ENUM.ACEVENT_STAGE_WAITFORASSOCIATION_STAGE, 60);
            htTempWLANEVENTS.Add(ACEVENT_STAGE_ENUM.ACEVENT_STAGE_WAITFORAUTHENTICATION_STAGE, 80);
            htTempWLANEVENTS.Add(ACEVENT_STAGE_ENUM.ACEVENT_STAGE_WAITFORTCPIP, 90);
            m_HashTableWLANEVENTS = htTempWLANEVENTS;
            #endregion
            #region WLAN_ADHOC_MULTIPROFILE_EVENTS
            Hashtable htTempMPRFEVENTS = new Hashtable();
            htTempMPRFEVENTS.Add(ACEVENT_STAGE_ENUM.ACEVENT_STAGE_WLRADIOTURNON, 20);
            htTempMPRFEVENTS.Add(ACEVENT_STAGE_ENUM.ACEVENT_STAGE_APPLYWLSETTINGS, 40);
            htTempMPRFEVENTS.Add(ACEVENT_STAGE_ENUM.ACEVENT_STAGE_POST_APPLYWLSETTINGS_OP, 40);
            htTempMPRFEVENTS.Add(ACEVENT_STAGE_ENUM.ACEVENT_STAGE_WAITFORASSOCIATION_STAGE, 60);
            htTempMPRFEVENTS.Add(ACEVENT_STAGE_ENUM.ACEVENT_STAGE_WAITFORAUTHENTICATION_STAGE, 80);
            // Here WAITFORTCPIP is 80, the same as authentication, and the two stages added after
            // it carry lower values. A Hashtable keeps no insertion order, so the order of these
            // Add calls has no effect.
            htTempMPRFEVENTS.Add(ACEVENT_STAGE_ENUM.ACEVENT_STAGE_WAITFORTCPIP, 80);
            htTempMPRFEVENTS.Add(ACEVENT_STAGE_ENUM.ACEVENT_STAGE_TCPIP_APPLY, 75);
            htTempMPRFEVENTS.Add(ACEVENT_STAGE_ENUM.ACEVENT_STAGE_ADAPTER_ENABLE, 50);
            m_HashTableMULTIPRFEVENTS = htTempMPRFEVENTS;
            #endregion
            #region WAN_MODEM_MOBILE_BROADBAND_EVENTS
            Hashtable htTempWANMODEMEVENTS = new Hashtable();
            // Ten stages that rise by 9 at each step, from 9 up to 90.
            htTempWANMODEMEVENTS.Add(ACEVENT_STAGE_ENUM.ACEVENT_STAGE_ADAPTER_ENABLE, 9);
            htTempWANMODEMEVENTS.Add(ACEVENT_STAGE_ENUM.ACEVENT_STAGE_WANRADIOTURNON, 18);
            htTempWANMODEMEVENTS.Add(ACEVENT_STAGE_ENUM.ACEVENT_STAGE_WAN_WAIT_FOR_SERVICE_AVIL, 27);
            htTempWANMODEMEVENTS.Add(ACEVENT_STAGE_ENUM.ACEVENT_STAGE_WANCONNECTION, 36);
            htTempWANMODEMEVENTS.Add(ACEVENT_STAGE_ENUM.ACEVENT_STAGE_WAN_ASSOCIATING, 45);
            htTempWANMODEMEVENTS.Add(ACEVENT_STAGE_ENUM.ACEVENT_STAGE_RAS_OPENINGPORT, 54);
            htTempWANMODEMEVENTS.Add(ACEVENT_STAGE_ENUM.ACEVENT_STAGE_RAS_AUTHENTICATING, 63);
            htTempWANMODEMEVENTS.Add(ACEVENT_STAGE_ENUM.ACEVENT_STAGE_RAS_REGESTERINGONNET, 72);
            htTempWANMODEMEVENTS.Add(ACEVENT_STAGE_ENUM.ACEVENT_STAGE_RAS_LOGGINGTONETWORK, 81);
            htTempWANMODEMEVENTS.Add(ACEVENT_STAGE_ENUM.ACEVENT_STAGE_WAITFORTCPIP, 90);
            m_HashTableWANMODEMEVENTS = htTempWANMODEMEVENTS;
            #endregion
            #region WIMAX_EVENTS
            Hashtable htTempWIMAXEVENTS = new Hashtable();
            htTempWIMAXEVENTS.Add(ACEVENT_STAGE_ENUM.ACEVENT_STAGE_ADAPTER_ENABLE, 11);
            htTempWIMAXEVENTS.Add(ACEVENT_STAGE_ENUM.ACEVENT_STAGE_WMAXRADIOTURNON, 23);
            htTempWIMAXEVENTS.Add(ACEVENT_STAGE_ENUM.ACEVENT_STAGE_WMAXCONNECTION, 34);
            // The jump from 34 to 75 has no stage in between for this kind of connection.
            htTempWIMAXEVENTS.Add(ACEVENT_STAGE_ENUM.ACEVENT_STAGE_TCPIP_APPLY, 75);
            htTempWIMAXEVENTS.Add(ACEVENT_STAGE_ENUM.ACEVENT_STAGE_WAITFORTCPIP, 90);
            
            m_HashTableWIMAXEVENTS = htTempWIMAXEVENTS;
            #endregion
        }

        /// <summary>
        /// Field initializers run before the constructor body, so these empty tables are always
        /// replaced. The fields stay public and writable, so any caller can change or swap a table.
        /// </summary>
        public Hashtable m_HashTableWANEVENTS = new Hashtable();
        public Hashtable m_HashTableLANEVENTS = new Hashtable();
        public Hashtable m_HashTableWLANEVENTS = new Hashtable();
        public Hashtable m_HashTableMULTIPRFEVENTS = new Hashtable();
        public Hashtable m_HashTableWANMODEMEVENTS = new Hashtable();
        public Hashtable m_HashTableWIMAXEVENTS = new Hashtable();
    }
}
