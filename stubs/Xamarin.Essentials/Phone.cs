// Stand-in for Xamarin.Essentials: the served 1.8.1 throws NotImplementedInReferenceAssemblyException for
// every device call the app makes. Phone holds what the phone (stubs/Phone) sets, and reports each
// device action the app asks for, so that the phone can show it.
using System;
using System.Collections.Generic;

namespace Xamarin.Essentials
{
    public static class Phone
    {
        /// <summary>The device position; null when GPS is off or has no fix.</summary>
        public static Location Position { get; set; }

        public static bool Online { get; set; } = true;

        public static Action<Action> MainThreadDispatcher { get; set; } = action => action();

        /// <summary>Raised for each device action: an address opened, a number dialled, a route started.</summary>
        public static event Action<string> Acted;

        internal static void Act(string what) => Acted?.Invoke(what);

        internal static readonly List<AppAction> Shortcuts = new List<AppAction>();

        /// <summary>The user picks a home-screen shortcut; only those the app registered exist.</summary>
        public static bool OpenShortcut(string id)
        {
            var action = Shortcuts.Find(a => a.Id == id);
            if (action != null)
                AppActions.Raise(action);
            return action != null;
        }
    }

    public static class AppInfo
    {
        public static string PackageName { get; set; }

        public static string VersionString { get; set; }
    }

    public class AppAction
    {
        public AppAction(string id, string title, string subtitle = null, string icon = null)
        {
            Id = id;
            Title = title;
            Subtitle = subtitle;
            Icon = icon;
        }

        public string Id { get; }
        public string Title { get; }
        public string Subtitle { get; }
        public string Icon { get; }
    }

    public class AppActionEventArgs : EventArgs
    {
        public AppActionEventArgs(AppAction appAction) => AppAction = appAction;

        public AppAction AppAction { get; }
    }

    public static class AppActions
    {
        public static event EventHandler<AppActionEventArgs> OnAppAction;

        public static System.Threading.Tasks.Task SetAsync(params AppAction[] actions)
        {
            Phone.Shortcuts.Clear();
            Phone.Shortcuts.AddRange(actions);
            return System.Threading.Tasks.Task.CompletedTask;
        }

        internal static void Raise(AppAction action) => OnAppAction?.Invoke(null, new AppActionEventArgs(action));
    }

    public class FeatureNotSupportedException : NotSupportedException
    {
    }
}
