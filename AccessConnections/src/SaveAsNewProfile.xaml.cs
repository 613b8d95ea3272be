/*
 * A modal name prompt: OK copies the text box into _strNewProfileName and sets DialogResult to
 * true, which closes the window; Cancel just closes it, so ShowDialog returns false and the name
 * field stays null.
 */
using System.Windows;
using System.Windows.Controls;

namespace Access_Connections
{
    /// <summary>
    /// Interaction logic for SaveAsNewProfile.xaml
    /// </summary>
    public partial class SaveAsNewProfile : Window
    {
        Window1 m_objMainWindow;
        public string _strNewProfileName;

        public SaveAsNewProfile(Window1 objMainWindow)
        {
            InitializeComponent();
            m_objMainWindow = objMainWindow;
        }

        private void BtnOK_Click(object sender, RoutedEventArgs e)
        {
            _strNewProfileName = tbProfileName.Text;
            DialogResult = true;
        }

        private void BtnCancel_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }


    }
}
