/*
 * A templated control that shows text and, while IsEditing is true, overlays a TextBox through an
 * adorner so a profile in a list view row can be renamed in place. OnApplyTemplate creates the
 * TextBox and adorner, hooks the events and finds the enclosing ListViewItem, whose
 * LVProfilesListBindingData supplies the old name and adapter type. Return, F2 or Tab ends editing
 * and validates the name, and Escape ends it without saving. Resizing, mouse wheel or scrolling
 * with the left button down also end editing. An accepted name goes to a native rename call, after
 * which the page and window given to SetParentUIObjects refresh.
 */
using System;
using System.Linq;
using System.Windows.Controls;
using System.Windows;
using System.Windows.Input;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Automation;
using System.Windows.Media.Animation;
using Access_Connections.Resource;

namespace Access_Connections
{
    public class EditableLabel : System.Windows.Controls.Control
    {
        #region Members

        /// <summary>
        /// Draws m_textBox over the template's text block, and its visibility follows IsEditing; it
        /// is created in OnApplyTemplate, so it is null until the template has been applied.
        /// </summary>
        private EditableLabelAdorner m_adorner;
        private System.Windows.FrameworkElement m_textBox;
        private bool m_canBeEdit;
        private bool m_isMouseWithinScope;
        /// <summary>
        /// The nearest ItemsControl ancestor, found when the template is applied; its size, scroll
        /// and wheel events take the control out of edit mode.
        /// </summary>
        private System.Windows.Controls.ItemsControl m_itemsControl;
        /// <summary>
        /// The enclosing row, whose Content is cast to LVProfilesListBindingData for the old name
        /// and the adapter type; it is null when there is no ListViewItem ancestor, and then
        /// SaveUpdatedText returns at once and IsParentSelected is false.
        /// </summary>
        private System.Windows.Controls.ListViewItem m_parentListViewItem;
        /// <summary>
        /// The page whose profile list is used for the duplicate-name check and is refilled after a
        /// rename.
        /// </summary>
        private AdvLocSettings m_pageAdvLocSetting;
        private Window1 m_winMain;

        #endregion // Members

        #region Dependency Properties

        /// <summary>
        /// Registers Text as an untyped object with no default and IsEditing with a default of
        /// false, and sets the default style key to this type so the style keyed by the type
        /// supplies the template containing "buildinTextBlock".
        /// </summary>
        static EditableLabel()
        {
            TextProperty = System.Windows.DependencyProperty.Register(
                "Text",
                typeof(object),
                typeof(EditableLabel),
                new System.Windows.FrameworkPropertyMetadata());
            IsEditingProperty = System.Windows.DependencyProperty.Register(
                "IsEditing",
                typeof(bool),
                typeof(EditableLabel),
                new System.Windows.FrameworkPropertyMetadata((object)false));

            System.Windows.FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(EditableLabel), new System.Windows.FrameworkPropertyMetadata(typeof(EditableLabel)));
        }
        public static readonly System.Windows.DependencyProperty TextProperty;
        public static System.Windows.DependencyProperty IsEditingProperty;

        #endregion // Dependency Properties

        /// <summary>
        /// Supplies the page used for the duplicate check and list refresh, and the main window
        /// whose profile combo is refreshed after a rename.
        /// </summary>
        public void SetParentUIObjects(AdvLocSettings pageAdvLocSetting, Window1 winMain)
        {
            m_pageAdvLocSetting = pageAdvLocSetting;
            m_winMain = winMain;
        }

            /// <summary>
            /// Make sure every part of this control that you need is ready before you continue.
            /// Break down the template into pieces and hook up any events you need.
            /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

                // Try to find the part you want to change
            var textBlock = this.GetTemplateChild("buildinTextBlock") as System.Windows.Controls.TextBlock;
            // Without the named text block the control stays display-only: no TextBox or adorner
            // is created and no events are hooked.
            if (textBlock == null)
                return;

            m_textBox = new System.Windows.Controls.TextBox();
            m_adorner = new EditableLabelAdorner(textBlock, m_textBox);
            // The adorner goes into the nearest adorner layer above the text block, so the TextBox
            // is drawn on top of the label without changing the label's layout.
            System.Windows.Documents.AdornerLayer layer = System.Windows.Documents.AdornerLayer.GetAdornerLayer(textBlock);
            layer.Add(m_adorner);

                // Now hook it up to any events
            m_textBox.KeyDown += OnTextBoxKeyDown;
            HookTemplateParentResizeEvent();
            HookItemsControlEvents();
            // Walks up the visual tree from this control and yields null when no ListViewItem is
            // found.
            m_parentListViewItem = GetDependencyObjectFromVisualTree(this, typeof(System.Windows.Controls.ListViewItem)) as System.Windows.Controls.ListViewItem;
        }

        #region Properties
            /// <summary>
            /// Facade on top of TextProperty
            /// </summary>
        public object Text
        {
            get { return GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }

            /// <summary>
            /// Boolean property used to put the control into edit mode (true) or normal mode (false)
            /// </summary>
        public bool IsEditing
        {
            get { return (bool)GetValue(IsEditingProperty); }
            // Only this wrapper also shows or hides the TextBox; a SetValue on IsEditingProperty
            // that bypasses it, for example from a binding, changes the property alone.
            set
            {
                SetValue(IsEditingProperty, value);
                m_adorner.UpdateVisibilty(value);
            }
        }

        bool IsParentSelected
        {
            get
            {
                if (null == m_parentListViewItem)
                    return false;
                return m_parentListViewItem.IsSelected;
            }
        }
        #endregion // Properties

        #region Methods
        /// <summary>
        /// Picks the rename call by the row's Type string: exactly "WLAN" uses the wireless rename,
        /// and any other value uses the general one. The jump-list helper process is started only
        /// when a main window was supplied.
        /// </summary>
        void SaveUpdatedText(string sUpdatedText)
        {
            if(null == m_parentListViewItem)
                return;
            // The old name is read from the row before the rename, because the native calls
            // identify the profile by its current name.
            string sOldProfileName = ((LVProfilesListBindingData)m_parentListViewItem.Content).ProfileName;

            string sAdptTypeString = ((LVProfilesListBindingData)m_parentListViewItem.Content).Type;

            if (sAdptTypeString.Equals("WLAN"))
                AcPInvoke.ACRenameWlanLocationForWpf(sOldProfileName, sUpdatedText, 1);
            else
                //else rename it right away (through the location manager)
                AcPInvoke.ACRenameLocationForWpf(sOldProfileName, sUpdatedText);

            if (null != m_pageAdvLocSetting)
                m_pageAdvLocSetting.FillProfilesList();
            if (null != m_winMain)
            {
                m_winMain.RefreshComboProfileList();
                // Update jumplist
                System.Diagnostics.Process.Start("AcWin7Hlpr.exe", "createjumplist");
            }
        }
        #endregion // Methods

        #region Event Handlers
        /// <summary>
        /// Keys are ignored unless the control is editing. Return, F2 and Tab commit through
        /// OnTextBoxLostKeyboardFocus, while Escape only leaves edit mode, so the typed text is
        /// neither validated nor saved.
        /// </summary>
        private void OnTextBoxKeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (IsEditing)
            {
                if (e.Key == System.Windows.Input.Key.Return || e.Key == System.Windows.Input.Key.F2 || e.Key == System.Windows.Input.Key.Tab)
                {
                    IsEditing = false;
                    m_canBeEdit = false;
                    // Runs after IsEditing is already false; the method clears it again, then
                    // validates and saves the TextBox text.
                    OnTextBoxLostKeyboardFocus();
                    return;
                }
            }
            if (IsEditing && e.Key == System.Windows.Input.Key.Escape)
            {
                this.IsEditing = false;
                m_canBeEdit = false;
                return;
            }
            
        }

            /// <summary>
            /// Called when editing in the TextBox ends.
            /// Revert to Normal mode for this control and save the new name.
            /// </summary>
        private void OnTextBoxLostKeyboardFocus()
        {
            IsEditing = false;
            if (null != m_textBox)
            {
                string sUpdatedText = ((System.Windows.Controls.TextBox)m_textBox).Text;
                // Rejects empty names and names containing '*' or '\'. For "Home*", the warning is
                // shown and the TextBox is reset to the row's current name, so the next edit
                // starts from the saved name.
                if (sUpdatedText.Equals("") || sUpdatedText.Contains("*") || sUpdatedText.Contains("\\"))
                {
                    System.Windows.MessageBoxButton button = System.Windows.MessageBoxButton.OK;
                    MessageBox.Show(AccessConnectionsResource.PROFILENAME_INVALID, AccessConnectionsResource.AccessConnections, button, System.Windows.MessageBoxImage.Warning);
                    if (null != m_parentListViewItem)
                        ((System.Windows.Controls.TextBox)m_textBox).Text = ((LVProfilesListBindingData)m_parentListViewItem.Content).ProfileName;
                    return;
                }
                string sOldProfileName = ((LVProfilesListBindingData)m_parentListViewItem.Content).ProfileName;
                // The comparison ignores case in the current culture, so renaming "Office" to
                // "office" counts as unchanged: nothing is saved and the TextBox goes back to
                // "Office".
                if (sOldProfileName.Equals(sUpdatedText, StringComparison.CurrentCultureIgnoreCase))
                {
                    ((System.Windows.Controls.TextBox)m_textBox).Text = sOldProfileName;
                    return;
                }

                // Each existing profile whose name matches case-insensitively raises a warning.
                // Cancel restores the old name and stops, OK goes on scanning, and the save
                // happens only if no warning was cancelled.
                foreach (LVProfilesListBindingData lvData in m_pageAdvLocSetting.m_dictProfileListBindingData)
                {
                    if (lvData.ProfileName.Equals(sUpdatedText, StringComparison.CurrentCultureIgnoreCase))
                    {
                        System.Windows.MessageBoxButton okCancelbutton = System.Windows.MessageBoxButton.OKCancel;
                        System.Windows.MessageBoxResult retStatus = MessageBox.Show(AccessConnectionsResource.IDS_STRING_NOTUNIQUE, AccessConnectionsResource.AccessConnections, okCancelbutton, System.Windows.MessageBoxImage.Warning);
                        if (retStatus == System.Windows.MessageBoxResult.Cancel)
                        {
                            if (null != m_parentListViewItem)
                                ((System.Windows.Controls.TextBox)m_textBox).Text = ((LVProfilesListBindingData)m_parentListViewItem.Content).ProfileName;
                            return;
                        }
                    }
                }
                #region Invoke AC API to update
                // Passes the TextBox text, which has passed the emptiness, character,
                // unchanged-name and duplicate checks above.
                SaveUpdatedText(((System.Windows.Controls.TextBox)m_textBox).Text);
                #endregion //
            }
        }

            /// <summary>
            /// Event handler for size changes and mouse wheel events of the parent controls.
            /// Revert to Normal mode for this control.
            /// </summary>
        private void OnCouldSwitchToNormalMode(object sender, RoutedEventArgs e)
        {
            IsEditing = false;
        }

        #endregion // Event Handlers

        #region Helpers

            // Event hookup method
        private void HookItemsControlEvents()
        {
            m_itemsControl = GetDependencyObjectFromVisualTree(this, typeof(System.Windows.Controls.ItemsControl)) as
            System.Windows.Controls.ItemsControl ;

            if (m_itemsControl != null)
            {
                m_itemsControl.SizeChanged += OnCouldSwitchToNormalMode;
                m_itemsControl.AddHandler(System.Windows.Controls.ScrollViewer.ScrollChangedEvent, new System.Windows.RoutedEventHandler(OnScrollViewerChanged));
                // The wheel handler is registered with handledEventsToo set to true, so it still
                // fires when an inner element such as the ScrollViewer has already marked the
                // wheel event handled.
                m_itemsControl.AddHandler(UIElement.MouseWheelEvent, new System.Windows.RoutedEventHandler(OnCouldSwitchToNormalMode), true);
            }
        }

            // Handler for the ScrollChanged event of templated parent's ScrollViewer
        private void OnScrollViewerChanged(object sender, System.Windows.RoutedEventArgs args)
        {
            // Leaves edit mode without saving only when the scroll happens while the left button
            // is down, such as dragging the scroll bar; other scroll changes keep editing.
            if (IsEditing && Mouse.PrimaryDevice.LeftButton == System.Windows.Input.MouseButtonState.Pressed)
                IsEditing = false;
        }

            // Utility method to retrieve a parent of the give type.
        private System.Windows.DependencyObject GetDependencyObjectFromVisualTree(System.Windows.DependencyObject startObject, Type type)
        {
            System.Windows.DependencyObject parent = startObject;
            while (parent != null)
            {
                if (type.IsInstanceOfType(parent))
                    break;
                else
                    parent = System.Windows.Media.VisualTreeHelper.GetParent(parent);
            }
            return parent;
        }

            // Event hookup method
        private void HookTemplateParentResizeEvent()
        {
            // TemplatedParent is set only when this control was created by another control's
            // template; otherwise no resize hook is added.
            var uiElement = this.TemplatedParent as System.Windows.FrameworkElement;
            if (uiElement != null)
            {
                uiElement.SizeChanged += OnCouldSwitchToNormalMode;
            }
        }

        #endregion // Helpers
    }
}
