/*
 * An adorner that draws a progress bar in a 5-unit strip directly beneath the adorned element,
 * with the bar's fill bound to the adorner's own Value. The bar's range runs from the weakest
 * strength score to the strongest score plus one. A change to Value invalidates measure and render
 * and asks the element's adorner layer to update, so the bar redraws at once.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Media;
using ch.cyberduck.core;

namespace ch.iterate.mountainduck.windows.Views.Adorner
{
    public class PasswordStrengthIndicationAdorner : System.Windows.Documents.Adorner
    {
        /// <summary>
        /// Defaults to 0. Each change invalidates the adorner's measure, its parent's measure and
        /// its render.
        /// </summary>
        public static readonly DependencyProperty ValueProperty =
            DependencyProperty.Register(nameof(Value), typeof(int), typeof(PasswordStrengthIndicationAdorner),
                new FrameworkPropertyMetadata(0,
                    FrameworkPropertyMetadataOptions.AffectsMeasure |
                    FrameworkPropertyMetadataOptions.AffectsParentMeasure |
                    FrameworkPropertyMetadataOptions.AffectsRender,
                    OnValuePropertyChanged));

        /// <summary>
        /// A Grid wrapping the bar, which is the adorner's only visual child.
        /// </summary>
        readonly Panel adornerPanel;
        readonly ProgressBar adornerProgressBar;

        public int Value {
            get => (int)GetValue(ValueProperty);
            set => SetValue(ValueProperty, value);
        }

        protected override int VisualChildrenCount => 1;

        public PasswordStrengthIndicationAdorner(UIElement adornedElement, Style style) : base(adornedElement) {
            adornerPanel = new Grid();
            // Maximum adds one to match the caller's score shifted by one, so the strongest score
            // fills the bar fully.
            adornerPanel.Children.Add(adornerProgressBar = new ProgressBar() {
                Style = style,
                Minimum = PasswordStrengthValidator.Strength.veryweak.getScore(),
                Maximum = PasswordStrengthValidator.Strength.verystrong.getScore()+1,
            });

            // A one-way binding from this adorner's Value to the bar, so setting Value is the only
            // way to move the bar.
            var binding = new Binding(nameof(Value)) {
                Source = this,
                Mode = BindingMode.OneWay
            };
            adornerProgressBar.SetBinding(RangeBase.ValueProperty, binding);
        }

        protected override Size ArrangeOverride(Size finalSize) {
            Size arrangedSize = base.ArrangeOverride(finalSize);
            // The strip's top is placed at the element's height, just below its bounds. For
            // example, a box 200 wide and 24 tall gets the rectangle from (0,24), 200 wide and 5
            // tall.
            adornerPanel.Arrange(new Rect(0.0, arrangedSize.Height, arrangedSize.Width, 5.0));
            return arrangedSize;
        }

        /// <summary>
        /// The index is ignored because the panel is the only child.
        /// </summary>
        protected override Visual GetVisualChild(int index) {
            return adornerPanel;
        }

        protected override Size MeasureOverride(Size constraint) {
            // The panel is measured with the size the base Adorner reports, and that size is
            // returned unchanged.
            Size desiredSize = base.MeasureOverride(constraint);
            adornerPanel.Measure(desiredSize);
            return desiredSize;
        }

        static void OnValuePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
            // The cast holds because the property is registered on this adorner type.
            AdornerLayer.GetAdornerLayer((d as System.Windows.Documents.Adorner).AdornedElement).Update();
        }
    }
}
