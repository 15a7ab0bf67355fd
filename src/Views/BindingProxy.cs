/*
 * A Freezable that holds an arbitrary Data value, so it can sit in resources and hand a binding
 * source to elements that reach it through StaticResource.
 */
using System.Windows;
using ch.iterate.mountainduck.windows.ViewModels;

namespace ch.iterate.mountainduck.windows.Views
{
    public class BindingProxy : Freezable
    {
        public static readonly DependencyProperty DataProperty = DependencyProperty.Register("Data", typeof(object), typeof(BindingProxy), new UIPropertyMetadata());
        public object Data
        {
            get { return GetValue(DataProperty); }
            set { SetValue(DataProperty, value); }
        }

        /// <summary>
        /// Freezable needs this factory to create copies.
        /// </summary>
        protected override Freezable CreateInstanceCore()
        {
            return new BindingProxy();
        }
    }
}
