/*
 * Adds and removes adorners only where the element has an adorner layer. Without a layer, both
 * calls do nothing.
 */
using System.Linq;
using System.Windows;
using System.Windows.Documents;

namespace ch.iterate.mountainduck.windows.Views.Adorner
{
    public static class AdornerExtensions
    {
        public static void TryAddAdorner(this UIElement element, System.Windows.Documents.Adorner adorner)
        {
            var layer = AdornerLayer.GetAdornerLayer(element);
            var adorners = layer?.GetAdorners(element);
            // An adorner already on the element is skipped, so repeated calls add it once.
            if (layer != null && (adorners == null || !adorners.Contains(adorner)))
            {
                layer.Add(adorner);
            }
        }

        public static void TryRemoveAdorners<T>(this UIElement element) where T : System.Windows.Documents.Adorner
        {
            var layer = AdornerLayer.GetAdornerLayer(element);
            // Removes every adorner of type T or a subclass of it. Nothing happens when the
            // element has no layer or no adorners.
            foreach (var adorner in layer?.GetAdorners(element)?.OfType<T>().ToArray() ?? new T[0])
            {
                layer.Remove(adorner);
            }
        }
    }
}
