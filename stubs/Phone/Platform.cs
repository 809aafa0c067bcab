// The phone (stubs/Phone) stands in for Android and the app's MainActivity, which cannot be built here.
// This file is the platform: the main thread, Xamarin.Forms' platform services, and the platform classes
// that the app gets from DependencyService.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net.Http;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using ZensaVio.Helpers;

namespace Phone
{
    /// <summary>
    /// The main thread: work posted to it runs one piece at a time on the thread that pumps it.
    /// </summary>
    sealed class MainLoop : SynchronizationContext, IObserver<DiagnosticListener>, IObserver<KeyValuePair<string, object>>
    {
        readonly BlockingCollection<Action> queue = new BlockingCollection<Action>();
        readonly Thread thread = Thread.CurrentThread;
        static int inFlight;
        int operations;

        public MainLoop() => DiagnosticListener.AllListeners.Subscribe(this);

        public bool IsMainThread => Thread.CurrentThread == thread;

        /// <summary>Counts work off the main thread (HTTP requests, downloads) that the screen waits for.</summary>
        public static void Begin() => Interlocked.Increment(ref inFlight);

        public static void End() => Interlocked.Decrement(ref inFlight);

        public override void Post(SendOrPostCallback d, object state) => queue.Add(() => d(state));

        public void Post(Action action) => queue.Add(action);

        // An async void method (an event handler, a command) counts as work until it completes.
        public override void OperationStarted() => Interlocked.Increment(ref operations);

        public override void OperationCompleted() => Interlocked.Decrement(ref operations);

        /// <summary>Runs posted work until nothing is left to do or wait for.</summary>
        public void Pump(int quietMs = 120, int limitMs = 20000)
        {
            var watch = Stopwatch.StartNew();
            var idleSince = watch.ElapsedMilliseconds;
            while (watch.ElapsedMilliseconds < limitMs)
            {
                if (queue.TryTake(out var action, 10))
                {
                    try
                    {
                        action();
                    }
                    catch (Exception e)
                    {
                        Screen.Event("crash: " + e.GetType().Name + ": " + e.Message);
                    }
                    idleSince = watch.ElapsedMilliseconds;
                }
                else if (Volatile.Read(ref inFlight) > 0 || (Volatile.Read(ref operations) > 0 && Screen.PendingAlert == null))
                {
                    idleSince = watch.ElapsedMilliseconds;
                }
                else if (watch.ElapsedMilliseconds - idleSince >= quietMs)
                {
                    return;
                }
            }
            Console.Error.WriteLine($"phone: still busy after {limitMs} ms ({operations} operations, {inFlight} requests)");
        }

        void IObserver<DiagnosticListener>.OnNext(DiagnosticListener listener)
        {
            if (listener.Name == "HttpHandlerDiagnosticListener")
                listener.Subscribe(this);
        }

        void IObserver<KeyValuePair<string, object>>.OnNext(KeyValuePair<string, object> value)
        {
            if (value.Key == "System.Net.Http.HttpRequestOut.Start")
                Begin();
            else if (value.Key == "System.Net.Http.HttpRequestOut.Stop")
                End();
        }

        void IObserver<DiagnosticListener>.OnCompleted() { }
        void IObserver<DiagnosticListener>.OnError(Exception error) { }
        void IObserver<KeyValuePair<string, object>>.OnCompleted() { }
        void IObserver<KeyValuePair<string, object>>.OnError(Exception error) { }
    }

    sealed class PlatformServices : IPlatformServices
    {
        readonly MainLoop loop;

        public PlatformServices(MainLoop loop) => this.loop = loop;

        public bool IsInvokeRequired => !loop.IsMainThread;

        public string RuntimePlatform => Device.Android;

        /// <summary>
        /// This is always Light here, whatever the device setting; Xamarin.Forms on Android reads
        /// the night-mode bits of the current configuration and can report Dark.
        /// </summary>
        public OSAppTheme RequestedTheme => OSAppTheme.Light;

        public void BeginInvokeOnMainThread(Action action) => loop.Post(action);

        public Ticker CreateTicker() => new PhoneTicker(loop);

        public Assembly[] GetAssemblies() => AppDomain.CurrentDomain.GetAssemblies();

        public string GetHash(string input) => GetMD5Hash(input);

        public string GetMD5Hash(string input) => Convert.ToHexString(MD5.HashData(Encoding.UTF8.GetBytes(input))).ToLowerInvariant();

        public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes) => size switch
        {
            NamedSize.Micro => 10,
            NamedSize.Small => 14,
            NamedSize.Medium => 17,
            NamedSize.Large => 22,
            NamedSize.Title => 24,
            NamedSize.Header => 96,
            NamedSize.Caption => 12,
            _ => 16
        };

        public Color GetNamedColor(string name) => Color.Default;

        public async Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken) =>
            await new HttpClient().GetStreamAsync(uri, cancellationToken);

        public IIsolatedStorageFile GetUserStoreForApplication() => new AppStorage();

        /// <summary>
        /// This only records the URI as a screen event; on Android, Xamarin.Forms starts a view
        /// intent so that another app opens it.
        /// </summary>
        public void OpenUriAction(Uri uri) => Screen.Event("open: " + uri);

        public void StartTimer(TimeSpan interval, Func<bool> callback)
        {
            Timer timer = null;
            timer = new Timer(_ => loop.Post(() =>
            {
                if (!callback())
                    timer.Dispose();
            }), null, interval, interval);
        }

        public void QuitApplication() => Environment.Exit(0);

        /// <summary>
        /// Every view gets a fixed 100 by 20 request, and the constraints are ignored; the Android
        /// platform measures the native view instead.
        /// </summary>
        public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint) => new SizeRequest(new Size(100, 20));

        sealed class PhoneTicker : Ticker
        {
            readonly MainLoop loop;
            Timer timer;

            public PhoneTicker(MainLoop loop) => this.loop = loop;

            protected override void EnableTimer() => timer = new Timer(_ => loop.Post(() => SendSignals()), null, 16, 16);

            protected override void DisableTimer() => timer?.Dispose();
        }
    }

    /// <summary>The app's private storage, a folder of the phone.</summary>
    sealed class AppStorage : IIsolatedStorageFile
    {
        readonly string root = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), "Phone", "store");

        string Full(string path) => Path.Combine(root, path);

        public Task CreateDirectoryAsync(string path) => Task.FromResult(Directory.CreateDirectory(Full(path)));

        public Task<bool> GetDirectoryExistsAsync(string path) => Task.FromResult(Directory.Exists(Full(path)));

        public Task<bool> GetFileExistsAsync(string path) => Task.FromResult(File.Exists(Full(path)));

        public Task<DateTimeOffset> GetLastWriteTimeAsync(string path) => Task.FromResult(new DateTimeOffset(File.GetLastWriteTimeUtc(Full(path))));

        public Task<Stream> OpenFileAsync(string path, FileMode mode, FileAccess access) => OpenFileAsync(path, mode, access, FileShare.Read);

        public Task<Stream> OpenFileAsync(string path, FileMode mode, FileAccess access, FileShare share) =>
            Task.FromResult<Stream>(new FileStream(Full(path), mode, access, share));
    }

    sealed class SystemResources : ISystemResourcesProvider
    {
        /// <summary>
        /// The dictionary is empty here, so the Device.Styles keys resolve to nothing; the Android
        /// provider fills them with styles built from the theme's text appearances.
        /// </summary>
        public IResourceDictionary GetSystemResources() => new ResourceDictionary();
    }

    sealed class ToastMessage : IToastMessage
    {
        public void Show(string message) => Screen.Event("toast: " + message);
    }

    sealed class StatusBar : IEnvironment
    {
        public void SetStatusBarColor(System.Drawing.Color color, bool darkStatusBarTint) =>
            Screen.Event($"status bar: #{color.R:X2}{color.G:X2}{color.B:X2}, {(darkStatusBarTint ? "dark" : "light")} icons");
    }

    sealed class LocationSettings : ILocationSettings
    {
        public bool isGpsAvailable() => Xamarin.Essentials.Phone.Position != null;

        public void OpenSettings() => Screen.Event("device: location settings opened");
    }

    /// <summary>
    /// Downloads into StorageDirectory/folder/(the file name of the URL), then raises OnFileDownloaded.
    /// </summary>
    sealed class Downloader : IDownloader
    {
        public string StorageDirectory { get; } = Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create),
            "Phone", "Download");

        public event EventHandler<DownloadEventArgs> OnFileDownloaded;

        public async void DownloadFile(string url, string folder)
        {
            MainLoop.Begin();
            bool saved = false;
            try
            {
                var bytes = await new HttpClient().GetByteArrayAsync(url);
                var path = Path.Combine(StorageDirectory, folder);
                Directory.CreateDirectory(path);
                await File.WriteAllBytesAsync(Path.Combine(path, Path.GetFileName(new Uri(url).LocalPath)), bytes);
                saved = true;
            }
            catch (Exception e)
            {
                Screen.Event("download failed: " + e.Message);
            }
            finally
            {
                OnFileDownloaded?.Invoke(this, new DownloadEventArgs(saved));
                MainLoop.End();
            }
        }

        public void OpenFile(string path) => Screen.Event("device: open file " + path);
    }
}
