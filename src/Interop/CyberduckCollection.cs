/*
 * Presents a core collection as a bindable .NET list. Reads and writes go straight to Source. The
 * core's listener callbacks come back here and are re-raised as CollectionChanged or
 * PropertyChanged through the app's IDispatch service. The shared currentIndex field carries an
 * item's position from the wrapper call that changes the item to the callback that reports the
 * change, which is how removals get an exact index.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using ch.cyberduck.core;
using ch.iterate.mountainduck.windows.Services.Interfaces;
using Sys = global::System;

namespace ch.iterate.mountainduck.windows.Interop
{
    public class CyberduckCollection<TCollection, T> : SourceBridge<TCollection>, IList<T>, INotifyCollectionChanged, INotifyPropertyChanged, global::ch.cyberduck.core.CollectionListener
        where TCollection : global::ch.cyberduck.core.Collection
    {
        public T this[int index]
        {
            get => (T) (Source?.get(index) ?? default(T));
            set => Source?.set(index, value);
        }

        public int Count => Source?.size() ?? 0;

        public bool IsFixedSize => false;

        public bool IsReadOnly => false;

        public bool IsSynchronized => true;

        public object SyncRoot => null;
        /// <summary>
        /// A value of -1 means no position is pending. The mutating methods below set it, and the
        /// add and remove callbacks clear it.
        /// </summary>
        private int currentIndex = -1;

        public event NotifyCollectionChangedEventHandler CollectionChanged;
        public event PropertyChangedEventHandler PropertyChanged;

        public CyberduckCollection(TCollection source) : base(source)
        {
            // SourceBridge's constructor calls no hooks, so the first listener has to be attached
            // here.
            Source?.addListener(this);
        }

        public void Add(T value)
        {
            currentIndex = Count;
            Source?.add(value);
        }

        public void Clear()
        {
            Source?.clear();
        }

        public void collectionItemAdded(object obj)
        {
            // The add event takes its index from indexOf on the core, not from currentIndex, so an
            // item the core adds by itself is still placed correctly. It uses -1 when Source is
            // null.
            currentIndex = -1;
            App.GetInstance<IDispatch>().Invoke(CollectionChanged, this,
                new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, obj, Source?.indexOf(obj) ?? -1));
        }

        public void collectionItemChanged(object obj)
        {
            // The item itself is the sender, and the empty property name signals that any of its
            // properties may have changed.
            App.GetInstance<IDispatch>().Invoke(PropertyChanged, obj, new PropertyChangedEventArgs(Sys.String.Empty));
        }

        public void collectionItemRemoved(object obj)
        {
            // Only this wrapper's Remove and RemoveAt know where the item stood; an item the core
            // removes by itself resets the view.
            var index = currentIndex;
            currentIndex = -1;
            App.GetInstance<IDispatch>().Invoke(CollectionChanged, this, index < 0
                ? new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset)
                : new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Remove, obj, index));
        }

        public void collectionLoaded()
        {
            App.GetInstance<IDispatch>()
                .Invoke(CollectionChanged, this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
        }

        public bool Contains(T value)
        {
            return Source?.contains(value) ?? false;
        }

        public void CopyTo(T[] array, int index)
        {
            foreach (var item in this)
                array[index++] = item;
        }

        public IEnumerator<T> GetEnumerator()
        {
            var iterator = Source?.iterator();
            while (iterator?.hasNext() ?? false)
                yield return (T) (iterator?.next() ?? default(T));
        }

        public int IndexOf(T value)
        {
            return Source?.indexOf(value) ?? -1;
        }

        public void Insert(int index, T value)
        {
            currentIndex = index;
            Source?.add(index, value);
        }

        public bool Remove(T value)
        {
            // Example: removing an item that sits at position 3 stores 3 here, and the removal
            // callback then raises Remove at index 3.
            currentIndex = IndexOf(value);
            return Source?.remove(value) ?? false;
        }

        public void RemoveAt(int index)
        {
            currentIndex = index;
            Source?.remove(index);
        }

        public void Reset()
        {
            App.GetInstance<IDispatch>()
                .Invoke(CollectionChanged, this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        #region Overrides of SourceBridge

        /// <summary>
        /// Receives the outgoing source, so the listener is detached from it before the swap.
        /// </summary>
        protected override void OnSourceChanging(TCollection value)
        {
            value?.removeListener(this);
        }

        protected override void OnSourceChanged(TCollection value)
        {
            value?.addListener(this);
            // A Reset makes bound views re-read the whole new source.
            Reset();
        }

        #endregion
    }
}
