// The phone (stubs/Phone): does what Android and the app's MainActivity do, and no more. It gives
// Xamarin.Forms its platform, registers the platform classes, starts the app and shows each screen as
// text; commands, one a line on standard input, are what a user does with a finger.
//   Phone [--gps LAT,LON] [--offline]
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using ZensaVio.Helpers;
using Essentials = Xamarin.Essentials;

namespace Phone
{
    static class Program
    {
        static int Main(string[] args)
        {
            Console.OutputEncoding = System.Text.Encoding.UTF8;
            // The screen goes to standard output; what the app writes to the console is the phone's log.
            var screen = new System.IO.StreamWriter(Console.OpenStandardOutput()) { AutoFlush = true };
            Console.SetOut(Console.Error);
            var loop = new MainLoop();
            SynchronizationContext.SetSynchronizationContext(loop);

            for (int i = 0; i < args.Length; i++)
            {
                if (args[i] == "--offline")
                {
                    Essentials.Phone.Online = false;
                    // No internet: every request of this process goes to a proxy whose name never resolves (RFC 6761), so none reaches a server.
                    System.Net.Http.HttpClient.DefaultProxy = new System.Net.WebProxy("http://offline.invalid");
                }
                else if (args[i] == "--gps" && i + 1 < args.Length)
                {
                    var at = args[++i].Split(',').Select(v => double.Parse(v, CultureInfo.InvariantCulture)).ToArray();
                    Essentials.Phone.Position = new Essentials.Location(at[0], at[1]);
                }
                else
                {
                    Console.Error.WriteLine("usage: Phone [--gps LAT,LON] [--offline]");
                    return 2;
                }
            }

            Essentials.Phone.MainThreadDispatcher = loop.Post;
            Essentials.Phone.Acted += what => Screen.Event("device: " + what);
            Essentials.AppInfo.PackageName = "zensavio";
            Essentials.AppInfo.VersionString = typeof(ZensaVio.App).Assembly.GetName().Version.ToString(3);

            Device.PlatformServices = new PlatformServices(loop);
            // Loaded before DependencyService looks for the [assembly: Dependency] classes, as an Android head's Forms.Init does.
            _ = typeof(Xamarin.Forms.Xaml.Extensions).Assembly;
            DependencyService.Register<ISystemResourcesProvider, SystemResources>();
            DependencyService.Register<IToastMessage, ToastMessage>();
            DependencyService.Register<IDownloader, Downloader>();
            DependencyService.Register<ILocationSettings, LocationSettings>();
            DependencyService.Register<IEnvironment, StatusBar>();
            MessagingCenter.Subscribe<Page, AlertArguments>(loop, Page.AlertSignalName, (page, alert) =>
            {
                if (alert.Accept == null)
                {
                    Screen.Event($"alert: {alert.Title}: {alert.Message} [{alert.Cancel}]");
                    alert.SetResult(false);
                }
                else
                    Screen.PendingAlert = alert;
            });

            var app = new ZensaVio.App();
            app.MainPage.IsPlatformEnabled = true;
            app.SendStart();
            loop.Pump();
            Screen.Settle(loop);
            screen.WriteLine(Screen.Render());

            string line;
            while ((line = Console.ReadLine()) != null)
            {
                line = line.Trim();
                if (line.Length == 0)
                    continue;
                var space = line.IndexOf(' ');
                var command = space < 0 ? line : line.Substring(0, space);
                var rest = space < 0 ? "" : line.Substring(space + 1).Trim();
                if (command == "quit")
                    break;
                string problem = null;
                loop.Post(() => problem = Run(command, rest));
                loop.Pump();
                Screen.Settle(loop);
                if (problem != null)
                    Screen.Event(problem);
                screen.WriteLine(Screen.Render());
            }
            return 0;
        }

        static string Run(string command, string rest)
        {
            switch (command)
            {
                case "tap": return Screen.Tap(rest);
                case "type": return Screen.Type(rest);
                case "pick": return Screen.Pick(rest);
                case "check": return Screen.Check(rest);
                case "tab": return Screen.Tab(rest);
                case "back": return Screen.Back();
                case "answer": return Screen.Answer(rest);
                case "push":
                    var data = rest.Split(' ', StringSplitOptions.RemoveEmptyEntries)
                        .Select(pair => pair.Split('=', 2))
                        .ToDictionary(pair => pair[0], pair => (object)(pair.Length > 1 ? pair[1] : ""));
                    OneSignalSDK.Xamarin.OneSignal.Default.Open(data);
                    return null;
                case "action":
                    return Essentials.Phone.OpenShortcut(rest) ? null : "no shortcut: " + rest;
                default:
                    return "commands: tap TEXT, type PLACEHOLDER TEXT, pick TITLE ITEM, check CAPTION, tab TITLE, back, answer BUTTON, push KEY=VALUE..., action ID, quit";
            }
        }
    }
}
