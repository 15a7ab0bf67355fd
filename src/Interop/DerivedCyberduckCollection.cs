/*
 * Projects a source sequence into a read-only view of target objects, optionally filtered and
 * sorted. Factory turns each source item into a target the first time that target is needed, and
 * Map caches the result. Repeated enumeration therefore hands out the same target for the same
 * item until Reset clears the cache. When the source raises collection changes, the cache is
 * updated and every change is passed on as a Reset posted asynchronously through IDispatch.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using ch.iterate.mountainduck.windows.Services.Interfaces;

namespace ch.iterate.mountainduck.windows.Interop
{
    public class DerivedCyberduckCollection<TSource, TTarget> : SourceBridge<IEnumerable<TSource>>, IReadOnlyCollection<TTarget>,
        INotifyCollectionChanged
    {
        public event NotifyCollectionChangedEventHandler CollectionChanged;

        /// <summary>
        /// Changing Filter or Sort raises nothing by itself; calling Reset is what makes bound
        /// views re-read.
        /// </summary>
        public Predicate<TSource> Filter { get; set; }
        public Func<TSource, string> Sort { get; set; }

        /// <summary>
        /// Re-enumerates the filtered source on each call. A null Filter counts every item, and a
        /// null Source gives 0.
        /// </summary>
        public int Count => Source?.Where(x => Filter?.Invoke(x) ?? true).Count() ?? 0;
        protected Func<TSource, TTarget> Factory { get; }
        /// <summary>
        /// Keyed by the source items using their own equality, so equal items share one target.
        /// </summary>
        protected Dictionary<TSource, TTarget> Map { get; } = new Dictionary<TSource, TTarget>();

        public DerivedCyberduckCollection(IEnumerable<TSource> source, Func<TSource, TTarget> factory) : this(source, factory, null)
        {
        }

        public DerivedCyberduckCollection(IEnumerable<TSource> source, Func<TSource, TTarget> factory,
            Func<TSource, string> sort) : base(source)
        {
            Sort = sort;
            Factory = factory;
            if (Source is INotifyCollectionChanged notification)
            {
                notification.CollectionChanged += Source_CollectionChanged;
            }
        }

        /// <summary>
        /// Returns the target for the first item that passes both Filter and predicate, creating
        /// and caching it if needed. It returns default when nothing matches or Source is null. The
        /// search follows source order, not Sort.
        /// </summary>
        public TTarget Find(Predicate<TSource> predicate)
        {
            if (Source == null) return default(TTarget);
            foreach (var item in Source)
            {
                if (Filter?.Invoke(item) ?? true)
                    if (predicate(item))
                    {
                        return Map.ContainsKey(item) ? Map[item] : Map[item] = Factory(item);
                    }
            }

            return default(TTarget);
        }

        public IEnumerator<TTarget> GetEnumerator()
        {
            if (Source == null) yield break;
            if (Sort != null)
            {
                // Example: if Sort returns a name and the items are named b then a, this yields
                // the target for a first, then the one for b.
                foreach (var item in Source.Where(x => Filter?.Invoke(x) ?? true).OrderBy(Sort))
                {
                    yield return Map.ContainsKey(item) ? Map[item] : Map[item] = Factory(item);
                }
            }
            else
            {
                foreach (var item in Source.Where(x => Filter?.Invoke(x) ?? true))
                {
                    yield return Map.ContainsKey(item) ? Map[item] : Map[item] = Factory(item);
                }
            }
        }

        public void Reset()
        {
            // Clearing the cache means the next enumeration builds new targets for every item.
            Map.Clear();
            App.GetInstance<IDispatch>().InvokeAsync(CollectionChanged, this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        #region Overrides of SourceBridge

        protected override void OnSourceChanging(IEnumerable<TSource> value)
        {
            if (value is INotifyCollectionChanged notification)
            {
                notification.CollectionChanged -= Source_CollectionChanged;
            }
        }

        protected override void OnSourceChanged(IEnumerable<TSource> value)
        {
            if (value is INotifyCollectionChanged notification)
            {
                notification.CollectionChanged += Source_CollectionChanged;
            }
            Reset();
        }
        #endregion

        private void Source_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    // Targets for added items are built eagerly here, so the posted Reset finds
                    // them already cached.
                    foreach (TSource newItem in e.NewItems)
                    {
                        if (!Map.ContainsKey(newItem))
                        {
                            Map[newItem] = Factory(newItem);
                        }
                    }
                    App.GetInstance<IDispatch>().InvokeAsync(CollectionChanged, this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
                    break;

                case NotifyCollectionChangedAction.Remove:
                    foreach (TSource oldItem in e.OldItems)
                    {
                        if (Map.TryGetValue(oldItem, out _))
                        {
                            Map.Remove(oldItem);
                        }
                    }
                    App.GetInstance<IDispatch>().InvokeAsync(CollectionChanged, this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
                    break;

                // Other actions leave the cache as it is, and targets for any new items are
                // created lazily on the next enumeration.
                default:
                    App.GetInstance<IDispatch>().InvokeAsync(CollectionChanged, this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
                    break;
            }
        }
    }
}
