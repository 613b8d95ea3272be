/*
 * Holds one device entry for binding to a WPF list view: the constructor copies every argument
 * into fields, and read-only properties expose the image, image path, device address and a display
 * name, while the connection flag and class numbers stay reachable only through public fields.
 */
using System;
using System.Windows;
using System.Resources;
using System.Windows.Media;




namespace Access_Connections
{
    public class ListViewBindingData
    {
        private string m_ImagePath;
        private string m_ImageName;
        private ImageSource m_ImgSource;
        public string m_sDeviceAddress;
        public bool m_bConnected;
        public UInt32 m_uiMajorClass;
        public UInt32 m_uiMinorClass;
        /// <summary>
        /// Starts false and is not set by the constructor.
        /// </summary>
        public bool m_ListViewItem = false;
        public ListViewBindingData(string ImagePath, string ImageName, string sDeviceAddress, bool bConnected, UInt32 uiMajorClass, UInt32 uiMinorClass,  ImageSource imgSource)
        {
            m_ImagePath = ImagePath;
            m_sDeviceAddress = sDeviceAddress;
            m_bConnected = bConnected;
            m_uiMajorClass = uiMajorClass;
            m_uiMinorClass = uiMinorClass;
            m_ImageName = ImageName;
            m_ImgSource = imgSource;
        }
        public ImageSource DeviceImage
        {
            get{ return m_ImgSource;} 
        }
        /// <summary>
        /// Returns the image path given to the constructor, not a device name.
        /// </summary>
        public string FullName
        {
            get { return m_ImagePath; }
        }
        public string DeviceAddress
        {
            get { return m_sDeviceAddress; }
        }
        public string Name
        {
            get
            {
                string sName = m_ImageName;
                // Only an exact empty string falls back, so ImageName "" with address "A1" yields
                // "A1", while a null name is returned as null.
                if (sName == "")
                {
                    sName = m_sDeviceAddress;
                }
                return sName;
            }
        }

    }
}
