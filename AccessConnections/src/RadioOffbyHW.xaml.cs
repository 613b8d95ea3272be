/*
 * Shows a modal notice that the user drags by its frame and dismisses either with OK, which sets
 * DialogResult to true and so ends ShowDialog with true, or with the close button, which closes it
 * with no result.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using System.Runtime.InteropServices;
using ACCOMWrapperLib;
using System.Globalization;
using Access_Connections.Resource;
using System.Windows.Media.Animation;
using System.Windows.Interop;
using System.Xml.Schema;
using System.Collections;

namespace Access_Connections
{
    public partial class RadioOffbyHW : Window
    {
        Window1 m_objMainWindow = null;

    public RadioOffbyHW(Window1 objMainWindow){
          this.InitializeComponent();
          this.m_objMainWindow = objMainWindow;
    }

     private void Frame_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
    {
        // DragMove needs the left mouse button held down, which this MouseLeftButtonDown handler
        // guarantees.
        DragMove();
    }
                        
    private void WindowClose_Click(object sender, RoutedEventArgs e)
    {
        this.Close();
    }

    private void BtnOK_Click(object sender, RoutedEventArgs e)
    {            
            DialogResult = true;
    }	
    }
}
