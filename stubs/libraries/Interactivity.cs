// Stand-in for the System.Windows.Interactivity library: behaviours that attach to a WPF element,
// and the attached Interaction.Behaviors collection that XAML fills (attaching each behaviour as it
// is added and detaching it as it is removed).
using System.Collections.ObjectModel;
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://schemas.microsoft.com/expression/2010/interactivity", "System.Windows.Interactivity")]
[assembly: XmlnsPrefix("http://schemas.microsoft.com/expression/2010/interactivity", "i")]

namespace System.Windows.Interactivity
{
    /// <summary>
    /// Derives from DependencyObject here, where the library's Behavior is an Animatable, a
    /// Freezable, so behaviours here cannot be frozen or cloned.
    /// </summary>
    public abstract class Behavior : DependencyObject
    {
        private readonly Type associatedType;
        private DependencyObject associatedObject;

        internal Behavior(Type associatedType)
        {
            this.associatedType = associatedType;
        }

        protected DependencyObject AssociatedObject => associatedObject;

        public void Attach(DependencyObject dependencyObject)
        {
            if (ReferenceEquals(dependencyObject, associatedObject))
            {
                return;
            }
            if (associatedObject != null)
            {
                throw new InvalidOperationException("The behavior is already attached to another element.");
            }
            if (dependencyObject != null && !associatedType.IsInstanceOfType(dependencyObject))
            {
                throw new InvalidOperationException(
                    $"A {GetType().Name} attaches to a {associatedType.Name}, not to a {dependencyObject.GetType().Name}.");
            }
            associatedObject = dependencyObject;
            if (dependencyObject != null)
            {
                OnAttached();
            }
        }

        public void Detach()
        {
            if (associatedObject == null)
            {
                return;
            }
            OnDetaching();
            associatedObject = null;
        }

        protected virtual void OnAttached()
        {
        }

        protected virtual void OnDetaching()
        {
        }
    }

    public abstract class Behavior<T> : Behavior
        where T : DependencyObject
    {
        protected Behavior() : base(typeof(T))
        {
        }

        protected new T AssociatedObject => (T)base.AssociatedObject;
    }

    /// <summary>
    /// The behaviours of one element. Behaviours added while the collection is attached are attached
    /// at once; removed ones are detached.
    /// </summary>
    public sealed class BehaviorCollection : Collection<Behavior>
    {
        internal BehaviorCollection()
        {
        }

        public DependencyObject AssociatedObject { get; private set; }

        public void Attach(DependencyObject dependencyObject)
        {
            if (ReferenceEquals(dependencyObject, AssociatedObject))
            {
                return;
            }
            if (AssociatedObject != null)
            {
                throw new InvalidOperationException("The behaviors are already attached to another element.");
            }
            AssociatedObject = dependencyObject;
            foreach (var behavior in this)
            {
                behavior.Attach(dependencyObject);
            }
        }

        protected override void InsertItem(int index, Behavior item)
        {
            Check(item);
            base.InsertItem(index, item);
            if (AssociatedObject != null)
            {
                item.Attach(AssociatedObject);
            }
        }

        protected override void SetItem(int index, Behavior item)
        {
            Check(item);
            var old = this[index];
            if (ReferenceEquals(old, item))
            {
                return;
            }
            if (AssociatedObject != null)
            {
                old.Detach();
            }
            base.SetItem(index, item);
            if (AssociatedObject != null)
            {
                item.Attach(AssociatedObject);
            }
        }

        protected override void RemoveItem(int index)
        {
            var old = this[index];
            if (AssociatedObject != null)
            {
                old.Detach();
            }
            base.RemoveItem(index);
        }

        protected override void ClearItems()
        {
            if (AssociatedObject != null)
            {
                foreach (var behavior in this)
                {
                    behavior.Detach();
                }
            }
            base.ClearItems();
        }

        private void Check(Behavior item)
        {
            if (item == null)
            {
                throw new ArgumentNullException(nameof(item));
            }
            if (Contains(item))
            {
                throw new InvalidOperationException("The behavior is already in this collection.");
            }
        }
    }

    /// <summary>
    /// Holds the attached Behaviors collection of an element; XAML reaches it through
    /// <see cref="GetBehaviors"/>.
    /// </summary>
    public static class Interaction
    {
        // Registered under another name, so that XAML goes through GetBehaviors (which creates and
        // attaches the collection) instead of reading the unset property.
        private static readonly DependencyProperty BehaviorsProperty = DependencyProperty.RegisterAttached(
            "ShadowBehaviors", typeof(BehaviorCollection), typeof(Interaction), new PropertyMetadata(null));

        /// <summary>
        /// Only behaviours are served here; the library's Interaction also has an attached Triggers
        /// collection, read through GetTriggers.
        /// </summary>
        public static BehaviorCollection GetBehaviors(DependencyObject obj)
        {
            if (obj == null)
            {
                throw new ArgumentNullException(nameof(obj));
            }
            var behaviors = (BehaviorCollection)obj.GetValue(BehaviorsProperty);
            if (behaviors == null)
            {
                behaviors = new BehaviorCollection();
                obj.SetValue(BehaviorsProperty, behaviors);
                behaviors.Attach(obj);
            }
            return behaviors;
        }
    }
}
