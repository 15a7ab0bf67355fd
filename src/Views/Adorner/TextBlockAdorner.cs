/*
 * An adorner that lays a single styled text block over the adorned element. The text block is
 * measured against the full constraint and arranged to fill the final size.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;

namespace ch.iterate.mountainduck.windows.Views.Adorner
{
    public class TextBlockAdorner : System.Windows.Documents.Adorner
    {
        readonly TextBlock adornerTextBlock;
        protected override int VisualChildrenCount => 1;

        public TextBlockAdorner(UIElement adornedElement, string label, Style labelStyle) : base(adornedElement) {
            adornerTextBlock = new TextBlock() {
                Style = labelStyle, Text = label
            };
        }

        protected override Size ArrangeOverride(Size finalSize) {
            // The text block covers the element's entire area, so the label sits on top of the
            // element rather than beside it.
            adornerTextBlock.Arrange(new Rect(finalSize));
            return finalSize;
        }

        protected override Visual GetVisualChild(int index) {
            return adornerTextBlock;
        }

        protected override Size MeasureOverride(Size constraint) {
            adornerTextBlock.Measure(constraint);
            // Returns the whole constraint rather than the text's own desired size, so the adorner
            // claims all the space it is offered.
            return constraint;
        }
    }
}
