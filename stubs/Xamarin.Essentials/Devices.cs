// Stand-in for Xamarin.Essentials' device calls (see Phone.cs): each one reports what the phone does.
using System;
using System.Globalization;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    public enum BrowserLaunchMode
    {
        SystemPreferred,
        External
    }

    public static class Browser
    {
        /// <summary>
        /// Nothing is opened and launchMode is ignored: the address is reported to the phone and
        /// the result is always true, where Xamarin.Essentials opens a browser.
        /// </summary>
        public static Task<bool> OpenAsync(Uri uri, BrowserLaunchMode launchMode)
        {
            Phone.Act("browser: " + uri.AbsoluteUri);
            return Task.FromResult(true);
        }
    }

    public static class Launcher
    {
        public static Task OpenAsync(Uri uri)
        {
            Phone.Act((uri.Scheme == "mailto" ? "mail: " : "open: ") + Uri.UnescapeDataString(uri.OriginalString));
            return Task.CompletedTask;
        }
    }

    public static class PhoneDialer
    {
        public static void Open(string number)
        {
            if (string.IsNullOrWhiteSpace(number))
                throw new ArgumentNullException(nameof(number));
            Phone.Act("dial: " + number);
        }
    }

    public enum NavigationMode
    {
        None,
        Default,
        Bicycling,
        Driving,
        Transit,
        Walking
    }

    public class MapLaunchOptions
    {
        public string Name { get; set; }
        public NavigationMode NavigationMode { get; set; }
    }

    public static class Map
    {
        public static Task OpenAsync(Location location, MapLaunchOptions options)
        {
            Phone.Act(string.Format(CultureInfo.InvariantCulture, "route ({0}): {1} at {2}, {3}",
                options.NavigationMode, options.Name, location.Latitude, location.Longitude));
            return Task.CompletedTask;
        }
    }

    public enum NetworkAccess
    {
        Unknown,
        None,
        Local,
        ConstrainedInternet,
        Internet
    }

    public static class Connectivity
    {
        /// <summary>
        /// Only Internet or None, following the --offline switch, where Xamarin.Essentials reads
        /// the device's real network state.
        /// </summary>
        public static NetworkAccess NetworkAccess => Phone.Online ? NetworkAccess.Internet : NetworkAccess.None;
    }

    public class Location
    {
        public Location()
        {
        }

        public Location(double latitude, double longitude)
        {
            Latitude = latitude;
            Longitude = longitude;
        }

        public double Latitude { get; set; }
        public double Longitude { get; set; }
    }

    public enum GeolocationAccuracy
    {
        Default,
        Lowest,
        Low,
        Medium,
        High,
        Best
    }

    public class GeolocationRequest
    {
        public GeolocationAccuracy DesiredAccuracy { get; set; }
        public TimeSpan Timeout { get; set; }
    }

    public static class Geolocation
    {
        public static Task<Location> GetLastKnownLocationAsync() => Task.FromResult(Phone.Position);

        /// <summary>
        /// The request's accuracy and timeout are ignored and no permission is asked; the position
        /// the phone was given, or null, comes back at once.
        /// </summary>
        public static Task<Location> GetLocationAsync(GeolocationRequest request) => Task.FromResult(Phone.Position);
    }

    public static class MainThread
    {
        /// <summary>
        /// Always queued through the dispatcher, where Xamarin.Essentials runs the action at once
        /// when it is called on the main thread.
        /// </summary>
        public static void BeginInvokeOnMainThread(Action action) => Phone.MainThreadDispatcher(action);
    }

    public static class ColorConverters
    {
        /// <summary>"#RGB", "#RRGGBB" or "#AARRGGBB", the # optional.</summary>
        public static System.Drawing.Color FromHex(string hex)
        {
            hex = hex.TrimStart('#');
            if (hex.Length == 3)
                hex = string.Concat(hex[0], hex[0], hex[1], hex[1], hex[2], hex[2]);
            if (hex.Length == 6)
                hex = "FF" + hex;
            if (hex.Length != 8)
                throw new ArgumentException("Not a colour: " + hex, nameof(hex));
            return System.Drawing.Color.FromArgb(int.Parse(hex, NumberStyles.HexNumber));
        }
    }
}
