// Stand-in for the Silverlight runtime: only the members the page calls. LoadComponent builds the
// element tree of an embedded XAML file; layout belongs to the renderer, which is not rebuilt.
// HtmlPage.Window.Eval runs the page's JavaScript in the served package Jint.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Controls;
using System.Xml.Linq;
using Jint;
using Jint.Runtime;

namespace System.Windows
{
    public class Application
    {
        public event EventHandler<StartupEventArgs> Startup;
        public event EventHandler Exit;
        public event EventHandler<ApplicationUnhandledExceptionEventArgs> UnhandledException;

        public FrameworkElement RootVisual { get; set; }

        public static void LoadComponent(object component, Uri resourceLocator)
        {
            Stream xaml = component.GetType().Assembly.GetManifestResourceStream(Path.GetFileName(resourceLocator.OriginalString));
            // Unlike Silverlight, which applies every attribute of the XAML, this stub creates
            // only the element types and sets their Name; all other attributes, such as item
            // sources or bindings, are ignored.
            Load(XElement.Load(xaml), component as FrameworkElement, component as FrameworkElement);
        }

        // Property elements, such as Grid.ColumnDefinitions, are layout and are left out.
        private static void Load(XElement xaml, FrameworkElement parent, FrameworkElement scope)
        {
            foreach (XElement x in xaml.Elements().Where(x => !x.Name.LocalName.Contains('.')))
            {
                string type = x.Name.NamespaceName.Contains("telerik") ? "Telerik.Windows.Controls." : "System.Windows.Controls.";
                FrameworkElement element = (FrameworkElement)Activator.CreateInstance(Type.GetType(type + x.Name.LocalName));
                element.Name = (string)x.Attributes().FirstOrDefault(a => a.Name.LocalName == "Name");
                element.Parent = parent;
                scope.descendants.Add(element);
                if (parent is Grid)
                {
                    ((Grid)parent).Children.Add(element);
                }
                else
                {
                    ((ContentControl)parent).Content = element;
                }
                Load(x, element, scope);
            }
        }

        internal void RaiseStartup()
        {
            this.Startup(this, new StartupEventArgs());
        }

        internal void RaiseExit()
        {
            this.Exit(this, EventArgs.Empty);
        }

        internal bool RaiseUnhandledException(Exception exception)
        {
            ApplicationUnhandledExceptionEventArgs e = new ApplicationUnhandledExceptionEventArgs { ExceptionObject = exception };
            this.UnhandledException(this, e);
            return e.Handled;
        }
    }

    public class StartupEventArgs : EventArgs
    {
    }

    public class ApplicationUnhandledExceptionEventArgs : EventArgs
    {
        public Exception ExceptionObject { get; internal set; }
        public bool Handled { get; set; }
    }

    public class FrameworkElement
    {
        internal readonly List<FrameworkElement> descendants = new List<FrameworkElement>();

        public string Name { get; set; }
        public FrameworkElement Parent { get; internal set; }

        public object FindName(string name)
        {
            // Only the component passed to LoadComponent gets a filled descendants list, so
            // FindName on any other element returns null here, unlike Silverlight, which searches
            // the element's name scope.
            return this.descendants.Find(e => e.Name == name);
        }
    }

    public class Deployment
    {
        public static readonly Deployment Current = new Deployment();
        public readonly Dispatcher Dispatcher = new Dispatcher();
    }

    public class Dispatcher
    {
        private readonly Queue<Action> queue = new Queue<Action>();

        public void BeginInvoke(Action action)
        {
            // Silverlight runs queued actions from its own message loop; this stub runs them only
            // when Host calls Run, which drains the queue, including actions added while it runs.
            this.queue.Enqueue(action);
        }

        internal void Run()
        {
            while (this.queue.Count > 0)
            {
                this.queue.Dequeue()();
            }
        }
    }
}

namespace System.Windows.Controls
{
    public class Control : FrameworkElement
    {
    }

    public class ContentControl : Control
    {
        public object Content { get; set; }
    }

    public class UserControl : ContentControl
    {
    }

    public class Grid : FrameworkElement
    {
        public readonly List<FrameworkElement> Children = new List<FrameworkElement>();
    }
}

namespace System.Windows.Browser
{
    public static class HtmlPage
    {
        public static readonly HtmlWindow Window = new HtmlWindow();
    }

    public class HtmlWindow
    {
        private readonly Engine engine = new Engine();

        // The page's JavaScript; a script error goes to the console, as a browser's does.
        public object Eval(string code)
        {
            try
            {
                return this.engine.Evaluate(code).ToObject();
            }
            catch (JavaScriptException x)
            {
                Console.Error.WriteLine("Uncaught " + x.Error);
                return null;
            }
        }
    }
}

namespace System.Windows.Ink
{
}

namespace System.Windows.Media.Animation
{
}
