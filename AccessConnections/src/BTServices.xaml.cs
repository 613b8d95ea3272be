/*
 * Shows the services a Bluetooth device offers as a list box page. The constructor makes the main
 * window frame's navigation bar visible, loading fetches the service names on a worker thread and
 * fills the list, and unloading hides the navigation bar again.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Threading;
using ACBluetoothManaged;

namespace Access_Connections
{
    /// <summary>
    /// Read-only pair of an image path and a service name, one per list box row.
    /// </summary>
    public class ListBoxBindingData
    {
        private string m_ImagePath;
        private string m_ServiceName;
        public ListBoxBindingData(string ImagePath, string ServiceName)
        {
            m_ImagePath = ImagePath;
            m_ServiceName = ServiceName;
        }

        public string ImagePath
        {
            get{ return m_ImagePath; }
        }

        public string ServiceName
        {
            get { return m_ServiceName; }
        }
    }
    
    public partial class BTServices : Page
    {
        private String m_sDevAddress;
        public ACBluetoothManaged.structDeviceServiceNames[] m_arrServiceList = new ACBluetoothManaged.structDeviceServiceNames[40];
        public BlueToothConnections m_objBTconnections;
        public BTServices(BlueToothConnections objBTconnections, String sDevAddress)
        {
            InitializeComponent();
            m_sDevAddress = sDevAddress;
            m_objBTconnections = objBTconnections;
            m_objBTconnections.m_objMainWindow.FrameConnToPerDev.NavigationUIVisibility = System.Windows.Navigation.NavigationUIVisibility.Visible;
        }

        private void Page_Loaded(object sender, RoutedEventArgs e)
        {
            Thread thrdDeviceServices = new Thread(new ParameterizedThreadStart(BTDeviceServices));
            thrdDeviceServices.Start(m_sDevAddress);
            Thread.Sleep(0);
            // Join blocks the UI thread until the service query finishes, so the list is filled
            // only after m_arrServiceList has been replaced.
            thrdDeviceServices.Join();

            this.ListBoxBTServices.Items.Clear();
            // Rows are added up to the first null entry of the returned array.
            for (int iCount = 0; m_arrServiceList[iCount] != null; iCount++)
            {
                // Every row uses the same image; only the service name varies.
                ListBoxBindingData TempDevListData = new ListBoxBindingData("Images/ThinkPad.png", m_arrServiceList[iCount].strDeviceServiceName);
                this.ListBoxBTServices.Items.Add(TempDevListData);
            }
        }

        void BTDeviceServices(object Address)
        {
            String sAddress = Address.ToString();
            m_arrServiceList.Initialize();
            // Replaces the 40-slot array with whatever the Bluetooth manager returns for this
            // address, so the loop in Page_Loaded reads the new array.
            m_arrServiceList = m_objBTconnections.m_ObjBluetoothMnClass.GetBTDeviceAvailableServices(sAddress);
        }

        private void Page_Unloaded(object sender, RoutedEventArgs e)
        {
            m_objBTconnections.m_objMainWindow.FrameConnToPerDev.NavigationUIVisibility = System.Windows.Navigation.NavigationUIVisibility.Hidden;
        }
    }

}
