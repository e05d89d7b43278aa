// Stand-in for the control library in Telerik.Windows.Controls: only the members the page calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace Telerik.Windows.Controls
{
    public class DataControl : Control
    {
        public IEnumerable ItemsSource { get; set; }
        public object SelectedItem { get; set; }
    }

    public class RadGridView : GridView.GridViewDataControl
    {
    }

    public class RadTreeListView : GridView.GridViewDataControl
    {
    }

    public static class ParentOfTypeExtensions
    {
        // The nearest ancestor of type T, the element itself not counted.
        public static T ParentOfType<T>(this FrameworkElement element) where T : FrameworkElement
        {
            do
            {
                element = element.Parent;
            }
            while (element != null && !(element is T));
            return (T)element;
        }
    }
}

namespace Telerik.Windows.Controls.GridView
{
    public class GridViewDataControl : DataControl
    {
    }

    public class GridViewRow : Control
    {
    }
}

namespace Telerik.Windows.Controls.DragDrop
{
    public enum DragStatus
    {
        DragQuery,
        DropComplete,
        DragComplete
    }

    public class DragDropOptions
    {
        public FrameworkElement Source { get; set; }
        public FrameworkElement Destination { get; set; }
        public object Payload { get; set; }
        public object DragCue { get; set; }
        public DragStatus Status { get; set; }
    }

    public class DragDropEventArgs : EventArgs
    {
        public DragDropOptions Options { get; internal set; }
    }

    public class DragDropQueryEventArgs : DragDropEventArgs
    {
        public bool QueryResult { get; set; }
    }

    public static class RadDragAndDropManager
    {
        private static readonly List<(FrameworkElement Element, string Name, Delegate Handler)> handlers = new List<(FrameworkElement, string, Delegate)>();

        public static void AddDragQueryHandler(FrameworkElement element, EventHandler<DragDropQueryEventArgs> handler)
        {
            handlers.Add((element, "DragQuery", handler));
        }

        public static void AddDragInfoHandler(FrameworkElement element, EventHandler<DragDropEventArgs> handler)
        {
            handlers.Add((element, "DragInfo", handler));
        }

        public static void AddDropQueryHandler(FrameworkElement element, EventHandler<DragDropQueryEventArgs> handler)
        {
            handlers.Add((element, "DropQuery", handler));
        }

        public static void AddDropInfoHandler(FrameworkElement element, EventHandler<DragDropEventArgs> handler)
        {
            handlers.Add((element, "DropInfo", handler));
        }

        // Each step runs only if the query before it answered true.
        internal static void Drag(FrameworkElement source, FrameworkElement destination)
        {
            DragDropOptions options = new DragDropOptions { Source = source, Status = DragStatus.DragQuery };
            if (!Raise("DragQuery", source, new DragDropQueryEventArgs { Options = options }).QueryResult)
            {
                return;
            }
            // The real manager shows the drag cue beside the pointer during the drag; this stub
            // only prints the cue's content, and prints nothing when the cue is null or not a
            // ContentControl.
            if (options.DragCue is ContentControl cue)
            {
                Console.WriteLine("cue: " + cue.Content);
            }
            options.Destination = destination;
            if (Raise("DropQuery", destination, new DragDropQueryEventArgs { Options = options }).QueryResult)
            {
                options.Status = DragStatus.DropComplete;
                Raise("DropInfo", destination, new DragDropEventArgs { Options = options });
                options.Status = DragStatus.DragComplete;
                Raise("DragInfo", source, new DragDropEventArgs { Options = options });
            }
        }

        // The event goes from the element up through its ancestors to the handlers added on each.
        private static T Raise<T>(string name, FrameworkElement element, T e) where T : DragDropEventArgs
        {
            for (; element != null; element = element.Parent)
            {
                foreach (var handler in handlers.FindAll(h => h.Element == element && h.Name == name))
                {
                    ((EventHandler<T>)handler.Handler)(element, e);
                }
            }
            return e;
        }
    }
}
