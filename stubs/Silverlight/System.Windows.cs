// Stand-in for the Silverlight runtime and plug-in: only the members that the project calls. It draws nothing.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Markup;
using System.Windows.Resources;
using System.Windows.Threading;
using System.Xml.Linq;

namespace System.Windows
{
    public class Application
    {
        public event EventHandler<StartupEventArgs> Startup;
        public event EventHandler Exit;
        public event EventHandler<ApplicationUnhandledExceptionEventArgs> UnhandledException;

        public UIElement RootVisual { get; set; }

        public ResourceDictionary Resources { get; } = new ResourceDictionary();

        public static StreamResourceInfo GetResourceStream(Uri uriResource)
        {
            // "/Assembly;component/path" names the embedded resource "path" of that assembly.
            string[] parts = uriResource.OriginalString.TrimStart('/').Split(";component/");
            Stream stream = Assembly.Load(parts[0]).GetManifestResourceStream(parts[1]);
            return stream == null ? null : new StreamResourceInfo(stream);
        }

        public static void LoadComponent(object component, Uri resourceLocator)
        {
            XamlReader.Load(XElement.Load(GetResourceStream(resourceLocator).Stream), component);
        }

        // The plug-in's part: start the application, run what was posted, show the root visual as text, end it.
        // An exception left unhandled ends the application.
        public void Run(TextWriter output)
        {
            this.Guard(delegate { this.Startup?.Invoke(this, new StartupEventArgs()); });
            Queue<Action> posted = Deployment.Current.Dispatcher.Posted;
            while (posted.Count > 0)
            {
                this.Guard(posted.Dequeue());
            }
            Show(output, this.RootVisual, "");
            this.Exit?.Invoke(this, EventArgs.Empty);
        }

        private void Guard(Action action)
        {
            try
            {
                action();
            }
            catch (Exception exception)
            {
                ApplicationUnhandledExceptionEventArgs e = new ApplicationUnhandledExceptionEventArgs(exception);
                this.UnhandledException?.Invoke(this, e);
                if (!e.Handled)
                    throw;
            }
        }

        private static void Show(TextWriter output, UIElement element, string indent)
        {
            output.WriteLine(indent + element.ToString().Replace("\n", "\n  " + indent));
            foreach (UIElement part in element.Parts)
                Show(output, part, indent + "  ");
        }
    }

    public class StartupEventArgs : EventArgs
    {
    }

    public class ApplicationUnhandledExceptionEventArgs(Exception exceptionObject) : EventArgs
    {
        public Exception ExceptionObject { get; } = exceptionObject;
        public bool Handled { get; set; }
    }

    public class UIElement
    {
        internal virtual IEnumerable<UIElement> Parts => Enumerable.Empty<UIElement>();
    }

    public class FrameworkElement : UIElement
    {
        public string Name { get; set; }

        /// <summary>
        /// Unlike Silverlight, which looks the name up in the XAML namescope, this stub walks the
        /// element and its Parts depth first and returns the first match, or null.
        /// </summary>
        public object FindName(string name)
        {
            if (this.Name == name)
                return this;
            return this.Parts.OfType<FrameworkElement>().Select(part => part.FindName(name)).FirstOrDefault(found => found != null);
        }

        public override string ToString() => this.GetType().Name + " " + this.Name;
    }

    public class ResourceDictionary : Dictionary<object, object>
    {
        public bool Contains(object key) => this.ContainsKey(key);
    }

    public class Deployment
    {
        public static Deployment Current { get; } = new Deployment();
        public Dispatcher Dispatcher { get; } = new Dispatcher();
    }
}

namespace System.Windows.Threading
{
    public class Dispatcher
    {
        internal Queue<Action> Posted { get; } = new Queue<Action>();

        /// <summary>
        /// Unlike Silverlight, where BeginInvoke returns a DispatcherOperation and runs the action
        /// later on the UI thread, this stub returns nothing and only queues the action;
        /// Application.Run drains the queue after Startup, in posting order.
        /// </summary>
        public void BeginInvoke(Action a) => this.Posted.Enqueue(a);
    }
}

namespace System.Windows.Controls
{
    public class UserControl : FrameworkElement
    {
        public UIElement Content { get; set; }
        internal override IEnumerable<UIElement> Parts => new[] { this.Content };
    }

    public class Grid : FrameworkElement
    {
        public List<UIElement> Children { get; } = new List<UIElement>();
        internal override IEnumerable<UIElement> Parts => this.Children;
    }
}

namespace System.Windows.Resources
{
    public class StreamResourceInfo(Stream stream)
    {
        public Stream Stream { get; } = stream;
    }
}

namespace System.Windows.Browser
{
    public static class HtmlPage
    {
        public static HtmlWindow Window { get; } = new HtmlWindow();
    }

    // Stands for the browser page: a script is written to standard error, as the browser's error console shows it.
    public class HtmlWindow
    {
        public object Eval(string code)
        {
            Console.Error.WriteLine(code);
            return null;
        }
    }
}

namespace System.Windows.Ink
{
    public class Stroke
    {
    }
}

namespace System.Windows.Media.Animation
{
    public class Storyboard
    {
    }
}
