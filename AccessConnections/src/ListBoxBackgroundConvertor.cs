/*
 * A value converter that picks a row background by position. Given a ListBoxItem container, it
 * finds the owning ListBox and the item's index, then returns a new SolidColorBrush with one
 * colour for even indexes and another for odd ones. Converting back is not supported.
 */
using System;

namespace Access_Connections
{
    public sealed class ListBoxBackgroundConvertor : System.Windows.Data.IValueConverter
    {
        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter,
            System.Globalization.CultureInfo culture)
        {
            // The bound value must be the ListBoxItem container itself; any other type throws on
            // this cast.
            System.Windows.Controls.ListBoxItem item =
                (System.Windows.Controls.ListBoxItem)value;

            System.Windows.Controls.ListBox listView =
                System.Windows.Controls.ItemsControl.ItemsControlFromItemContainer(item) as
                System.Windows.Controls.ListBox;

            // A container with no owning ListBox gets null, so no brush is produced.
            if (listView == null)
                return null;

            int index = listView.ItemContainerGenerator.IndexFromContainer(item);

            // Index 0 or 2 gets the first brush and 1 or 3 the second. IndexFromContainer gives -1
            // for an unknown container, and -1 % 2 is -1 in C#, so such a container takes the odd
            // branch.
            if (index % 2 == 0)
            {
                System.Windows.Media.SolidColorBrush SolidColorBrush0 = new System.Windows.Media.SolidColorBrush();
                SolidColorBrush0.Color = System.Windows.Media.Color.FromRgb(0xB1, 0xB1, 0xB1);
                return SolidColorBrush0;
            }
            else
            {
                System.Windows.Media.SolidColorBrush SolidColorBrush1 = new System.Windows.Media.SolidColorBrush();
                SolidColorBrush1.Color = System.Windows.Media.Color.FromRgb(0xF9, 0xF9, 0xF9);
                return SolidColorBrush1;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        #endregion
    }
}
