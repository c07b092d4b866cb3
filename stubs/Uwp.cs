// Stand-in for the UWP application model (the host): Windows.UI.Xaml and Windows.ApplicationModel,
// with only the members that src/ calls, so that the app runs as a console program.
using System;
using Windows.ApplicationModel;
using Windows.ApplicationModel.Activation;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Navigation;

namespace System.Runtime.InteropServices.WindowsRuntime { }
namespace Windows.Foundation { }
namespace Windows.Storage { }

namespace Windows.UI.Xaml
{
    public class Application
    {
        public static Application Current { get; private set; }

        public event EventHandler<SuspendingEventArgs> Suspending;

        public Application()
        {
            Current = this;
        }

        // App.xaml and MainPage.xaml hold no element: there is nothing to load
        protected void InitializeComponent()
        {
        }

        protected virtual void OnLaunched(LaunchActivatedEventArgs args)
        {
        }

        /// <summary>
        /// Unlike UWP, which runs a message loop until the app ends, this stub launches the app at
        /// once, waits for one console line, and then raises the page's Unloaded event and then
        /// Suspending.
        /// </summary>
        public static void Start(Action<object> callback)
        {
            callback(null);
            Current.OnLaunched(new LaunchActivatedEventArgs());

            // The window stays open until a line is read
            Console.ReadLine();
            ((Window.Current.Content as Frame)?.Content as Page)?.OnUnloaded();
            Current.Suspending?.Invoke(Current, new SuspendingEventArgs());
        }
    }

    public class Window
    {
        public static Window Current { get; } = new Window();

        public object Content { get; set; }

        public void Activate()
        {
            Console.WriteLine("Window active");
        }
    }
}

namespace Windows.UI.Xaml.Controls
{
    public class Frame
    {
        public object Content { get; private set; }

        public event EventHandler<NavigationFailedEventArgs> NavigationFailed;

        public bool Navigate(Type sourcePageType, object parameter)
        {
            if (!typeof(Page).IsAssignableFrom(sourcePageType))
            {
                this.NavigationFailed?.Invoke(this, new NavigationFailedEventArgs(sourcePageType));
                return false;
            }
            this.Content = Activator.CreateInstance(sourcePageType);
            return true;
        }
    }

    public class Page
    {
        public event EventHandler Unloaded;

        protected void InitializeComponent()
        {
        }

        internal void OnUnloaded()
        {
            this.Unloaded?.Invoke(this, EventArgs.Empty);
        }
    }
}

namespace Windows.UI.Xaml.Navigation
{
    public class NavigationFailedEventArgs : EventArgs
    {
        public NavigationFailedEventArgs(Type sourcePageType)
        {
            this.SourcePageType = sourcePageType;
        }

        public Type SourcePageType { get; }
    }
}

namespace Windows.ApplicationModel
{
    public class SuspendingEventArgs : EventArgs
    {
        public SuspendingOperation SuspendingOperation { get; } = new SuspendingOperation();
    }

    public class SuspendingOperation
    {
        public SuspendingDeferral GetDeferral()
        {
            return new SuspendingDeferral();
        }
    }

    public class SuspendingDeferral
    {
        public void Complete()
        {
            Console.WriteLine("App suspended");
        }
    }
}

namespace Windows.ApplicationModel.Activation
{
    public class LaunchActivatedEventArgs
    {
        /// <summary>
        /// This is always false in this stub, so a launch is never a prelaunch.
        /// </summary>
        public bool PrelaunchActivated { get; }

        public string Arguments { get; } = "";
    }
}
