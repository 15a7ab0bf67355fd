/*
 * Watches one property on another DependencyObject and raises ValueChanged whenever that property
 * changes. The constructor binds the source property one way into this object's own Value
 * property, so WPF's binding engine does the watching. OnPropertyChanged then turns each transfer
 * into the event. This object keeps the source only through a WeakReference. Dispose removes the
 * binding, and no further events are raised after that.
 */
using System;
using System.Windows;
using System.Windows.Data;
using System.ComponentModel;

namespace ch.iterate.mountainduck.windows.Events
{
    public class WeakPropertyChangeNotifier : DependencyObject, IDisposable
    {
        public static readonly DependencyProperty ValueProperty = DependencyProperty.Register("Value",
            typeof(object), typeof(WeakPropertyChangeNotifier),
            new FrameworkPropertyMetadata(null, OnPropertyChanged));

        private readonly WeakReference _propertySource;

        public event EventHandler ValueChanged;

        /// <summary>
        /// Returns null when the source has been collected, and also when reading the weak
        /// reference throws.
        /// </summary>
        public DependencyObject PropertySource
        {
            get
            {
                try
                {
                    return _propertySource.IsAlive ? _propertySource.Target as DependencyObject : null;
                }
                catch
                {
                    return null;
                }
            }
        }

        [Description("Returns/sets the value of the property")]
        [Category("Behavior")]
        [Bindable(true)]
        public object Value
        {
            get => GetValue(ValueProperty);
            set => SetValue(ValueProperty, value);
        }

        public WeakPropertyChangeNotifier(DependencyObject propertySource, string path)
            : this(propertySource, new PropertyPath(path))
        {
        }

        public WeakPropertyChangeNotifier(DependencyObject propertySource, DependencyProperty property)
            : this(propertySource, new PropertyPath(property))
        {
        }

        /// <summary>
        /// The other two constructors both funnel here. The first value transfer happens inside
        /// SetBinding, before any handler can subscribe, so listeners hear only later changes.
        /// </summary>
        public WeakPropertyChangeNotifier(DependencyObject propertySource, PropertyPath property)
        {
            if (propertySource == null) throw new ArgumentNullException("propertySource");
            if (property == null) throw new ArgumentNullException("property");
            _propertySource = new WeakReference(propertySource);
            var binding = new Binding();
            binding.Path = property;
            binding.Mode = BindingMode.OneWay;
            binding.Source = propertySource;
            BindingOperations.SetBinding(this, ValueProperty, binding);
        }

        public void Dispose()
        {
            BindingOperations.ClearBinding(this, ValueProperty);
        }

        /// <summary>
        /// Static change callback registered in the Value metadata. It recovers the instance from d
        /// and passes it as the event sender with empty args.
        /// </summary>
        private static void OnPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var wpcn = (WeakPropertyChangeNotifier) d;
            if (wpcn.ValueChanged != null)
                wpcn.ValueChanged(wpcn, EventArgs.Empty);
        }
    }
}
