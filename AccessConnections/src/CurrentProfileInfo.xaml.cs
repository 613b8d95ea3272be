/*
 * Builds the page's XAML content and keeps the main window it is given, for use by code that works
 * with the main window.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace Access_Connections
{
    public partial class CurrentProfileInfo : Page
    {
        private Window1 m_objMainWindow;

        public CurrentProfileInfo(Window1 objMainWindow)
        {
            InitializeComponent();


            m_objMainWindow = objMainWindow;
        }
    }
}
