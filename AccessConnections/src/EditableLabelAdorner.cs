using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;

namespace Access_Connections
{
    /// <summary>
    /// Lays the EditableLabel's TextBox over its TextBlock. The TextBox is hidden until
    /// UpdateVisibilty(true), which copies the shown text into it and gives it the focus.
    /// </summary>
    public class EditableLabelAdorner : Adorner
    {
        private VisualCollection m_visualChildren;
        private TextBlock m_textBlock;
        private TextBox m_textBox;

        public EditableLabelAdorner(TextBlock adornedElement, FrameworkElement textBox)
            : base(adornedElement)
        {
            m_textBlock = adornedElement;
            m_textBox = (TextBox)textBox;
            m_textBox.Visibility = Visibility.Hidden;
            m_visualChildren = new VisualCollection(this);
            m_visualChildren.Add(m_textBox);
        }

        public void UpdateVisibilty(bool bVisible)
        {
            if (bVisible)
            {
                m_textBox.Text = m_textBlock.Text;
                m_textBox.Visibility = Visibility.Visible;
                m_textBox.Focus();
                m_textBox.SelectAll();
            }
            else
            {
                m_textBox.Visibility = Visibility.Hidden;
            }
            InvalidateMeasure();
        }

        protected override int VisualChildrenCount
        {
            get { return m_visualChildren.Count; }
        }

        protected override Visual GetVisualChild(int index)
        {
            return m_visualChildren[index];
        }

        protected override Size MeasureOverride(Size constraint)
        {
            m_textBox.Measure(constraint);
            return m_textBlock.RenderSize;
        }

        protected override Size ArrangeOverride(Size finalSize)
        {
            // The TextBox is at least as wide as the text it replaces, plus room for the caret.
            double dWidth = Math.Max(m_textBlock.RenderSize.Width + 20, m_textBox.DesiredSize.Width);
            m_textBox.Arrange(new Rect(0, 0, dWidth, Math.Max(finalSize.Height, m_textBox.DesiredSize.Height)));
            return finalSize;
        }
    }
}
