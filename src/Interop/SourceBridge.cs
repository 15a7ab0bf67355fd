/*
 * Base for the interop wrappers. It holds the wrapped object and lets subclasses rewire listeners
 * when that object is replaced; the constructor stores it without calling either hook.
 */
namespace ch.iterate.mountainduck.windows.Interop
{
    public abstract class SourceBridge<T>
    {
        private T source;

        public T Source
        {
            get => source;
            // Runs both hooks even when the same object is assigned again.
            set
            {
                OnSourceChanging(source);
                source = value;
                OnSourceChanged(value);
            }
        }

        public SourceBridge(T source)
        {
            this.source = source;
        }

        protected virtual void OnSourceChanging(T value)
        {
        }

        protected virtual void OnSourceChanged(T value)
        {
        }
    }
}
