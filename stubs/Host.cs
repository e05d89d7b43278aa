// Stand-in for the browser plug-in that hosts the page: it starts App, shows the page's lists and
// turns each typed line ITEM FROM TO into a press on FROM and a release over TO.
using System;
using System.Linq;
using System.Windows;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.DragDrop;
using Telerik.Windows.Controls.GridView;

namespace RadDragAndDropManagerDropQueryExample
{
    public static class Host
    {
        public static void Main()
        {
            App app = new App();
            app.RaiseStartup();
            FrameworkElement page = app.RootVisual;
            Show(page);
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
                Run(app, () => Drag(page, words));
                Show(page);
            }
            app.RaiseExit();
        }

        // An exception of the page's code goes to App, as the plug-in hands it on, then the queued
        // work runs. One that App leaves unhandled ends the program.
        public static void Run(Application app, Action work)
        {
            try
            {
                work();
            }
            catch (Exception x) when (app.RaiseUnhandledException(x))
            {
            }
            Deployment.Current.Dispatcher.Run();
        }

        // A press on a list that shows ITEM lands on that item's row, any other on FROM itself.
        private static void Drag(FrameworkElement page, string[] words)
        {
            FrameworkElement from = words.Length == 3 ? page.FindName(words[1]) as FrameworkElement : null;
            FrameworkElement to = from == null ? null : page.FindName(words[2]) as FrameworkElement;
            if (to == null)
            {
                Console.WriteLine("usage: ITEM FROM TO");
                return;
            }
            if (from is DataControl list && list.ItemsSource.Cast<object>().Contains(words[0]))
            {
                list.SelectedItem = words[0];
                from = new GridViewRow { Parent = list };
            }
            RadDragAndDropManager.Drag(from, to);
        }

        private static void Show(FrameworkElement page)
        {
            foreach (DataControl list in page.descendants.OfType<DataControl>())
            {
                Console.WriteLine(list.Name + ": " + string.Join(" ", list.ItemsSource.Cast<object>()));
            }
        }
    }
}
