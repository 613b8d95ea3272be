/*
 * Paints alternating ListView rows. Given a row's ListViewItem, it finds the owning ListView, asks
 * it for the row's index, and returns a shared gray brush for even indices and white for odd ones.
 * Any failure along the way gives white. The gray brush is built on first use and then reused for
 * every row.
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
    public sealed class BackgroundConverter : IValueConverter {
        /// <summary>
        /// Stays null until GrayStyleBrush first builds the brush; after that every even row shares
        /// this one instance.
        /// </summary>
        private System.Windows.Media.Brush m_brushGrayStyle = null;
        /// <summary>
        /// The conversion is one-way. Nothing is ever converted back, so null is returned.
        /// </summary>
        public object ConvertBack(object value, System.Type targetType, object parameter,
         System.Globalization.CultureInfo culture){return null;}

        public object Convert(object value, System.Type targetType, object parameter,
        System.Globalization.CultureInfo culture){
            System.Windows.Media.Brush brushBack = System.Windows.Media.Brushes.White;
            try{
            // The cast throws when the bound value is not a ListViewItem. The catch below turns
            // that into a white background.
            System.Windows.Controls.ListViewItem listViewItem
                = (System.Windows.Controls.ListViewItem) value;

            System.Windows.Controls.ListView myListView
                = ItemsControl.ItemsControlFromItemContainer(listViewItem)
                    as System.Windows.Controls.ListView;
                if (null != myListView){
                    // IndexFromContainer gives -1 for a container this list did not generate. In
                    // C# -1 % 2 is -1, not 0, so such a row gets white.
                    int index = myListView.ItemContainerGenerator.IndexFromContainer(listViewItem);
                    // Worked example: index 0 gives gray, 1 gives white, 2 gives gray, so the
                    // first row is always shaded.
                    if (0 == (index % 2)){
                        brushBack = GrayStyleBrush;   
                    }
                    else{
                        brushBack = System.Windows.Media.Brushes.White;   
                    }
                }
            }
                        catch (System.Exception){
                brushBack = System.Windows.Media.Brushes.White;   
              }

            return brushBack;
        }
    private System.Windows.Media.Brush GrayStyleBrush{
        get{
            try{
            // Lazy creation: only the first call builds the color. Later calls return the stored
            // brush.
            if (null == m_brushGrayStyle)
            {
                System.Windows.Media.Color color = new System.Windows.Media.Color();
                color.R = 234;
                color.G = 232;
                color.B = 223;
                color.A = 222;
            
                m_brushGrayStyle = new SolidColorBrush(color);
            }
          }
                catch (System.Exception){
                // If building the color fails, LightGray is stored instead. The field is then no
                // longer null, so later calls reuse it without trying again.
                m_brushGrayStyle = System.Windows.Media.Brushes.LightGray;   
              }
            return m_brushGrayStyle;
        }
            }
    }
}
