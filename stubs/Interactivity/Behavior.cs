// Stand-in for System.Windows.Interactivity (Blend SDK for WPF): Behavior<T>, a piece of behaviour attached to
// one object, told when it is attached and when it is detached.
namespace System.Windows.Interactivity
{
    public abstract class Behavior<T> : DependencyObject where T : DependencyObject
    {
        /// <summary>
        /// Gets the object the behavior is attached to, or null while it is not attached.
        /// </summary>
        protected T AssociatedObject { get; private set; }

        /// <summary>
        /// Attaches the behavior to <paramref name="dependencyObject"/>, which must be a <typeparamref name="T"/>.
        /// </summary>
        public void Attach(DependencyObject dependencyObject)
        {
            if (ReferenceEquals(dependencyObject, AssociatedObject))
            {
                return;
            }

            if (AssociatedObject != null)
            {
                throw new InvalidOperationException("The behavior is already attached to another object.");
            }

            AssociatedObject = (T)dependencyObject;
            OnAttached();
        }

        /// <summary>
        /// Detaches the behavior from its object.
        /// </summary>
        public void Detach()
        {
            if (AssociatedObject == null)
            {
                return;
            }

            OnDetaching();
            AssociatedObject = null;
        }

        /// <summary>
        /// Called once the behavior is attached to AssociatedObject.
        /// </summary>
        protected virtual void OnAttached()
        {
        }

        /// <summary>
        /// Called when the behavior is being detached, while AssociatedObject is still set.
        /// </summary>
        protected virtual void OnDetaching()
        {
        }
    }
}
