// Stand-in for the phone host's platform part (the Android host cannot run here): the services that
// Xamarin.Forms asks of a platform, a main thread that runs the app's work in order, alerts held
// until answered, and the device services that the app looks up (IMessage, ICloseApp,
// IOrientationService, IDeviceData), answered from this machine.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Quanelio.Contracts.Services.General;
using Quanelio.Model;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace Quanelio.Host
{
    /// <summary>The app's main thread: work posted to it runs in order on the thread that pumps it.</summary>
    public class MainThread : SynchronizationContext
    {
        readonly BlockingCollection<(SendOrPostCallback, object)> queue = new BlockingCollection<(SendOrPostCallback, object)>();
        static int requestsInFlight;

        /// <summary>Once for the process: every phone's requests go through the one HttpClient stack.</summary>
        static MainThread()
        {
            // The app's awaits hop through the thread pool before its requests start; enough
            // threads keep a hop from waiting behind the pumping thread.
            ThreadPool.SetMinThreads(Math.Max(16, Environment.ProcessorCount * 4), 16);
            DiagnosticListener.AllListeners.Subscribe(new HttpWatch());
            // HttpClient makes its diagnostic listener on first use; make it now, so the first
            // request is counted too.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(
                typeof(HttpClient).Assembly.GetType("System.Net.Http.DiagnosticsHandler").TypeHandle);
        }

        public override void Post(SendOrPostCallback d, object state) => queue.Add((d, state));

        public override void Send(SendOrPostCallback d, object state) => Post(d, state);

        /// <summary>
        /// Runs posted work until none is queued, no HTTP request is under way and nothing more
        /// came for a short while; after each piece, afterEach runs.
        /// </summary>
        public void Pump(Action afterEach, Action<Exception> onError)
        {
            var previous = Current;
            SetSynchronizationContext(this);
            try
            {
                while (true)
                {
                    var wait = Volatile.Read(ref requestsInFlight) > 0 ? 5000 : 250;
                    if (!queue.TryTake(out var work, wait))
                    {
                        if (Volatile.Read(ref requestsInFlight) > 0)
                            continue;
                        return;
                    }
                    try { work.Item1(work.Item2); }
                    catch (Exception e) { onError(e); }
                    afterEach();
                }
            }
            finally { SetSynchronizationContext(previous); }
        }

        /// <summary>Counts the HTTP requests under way, so that pumping waits for their answers.</summary>
        class HttpWatch : IObserver<DiagnosticListener>, IObserver<KeyValuePair<string, object>>
        {
            public void OnNext(DiagnosticListener listener)
            {
                if (listener.Name == "HttpHandlerDiagnosticListener")
                    listener.Subscribe(this, name => name.StartsWith("System.Net.Http.HttpRequestOut"));
            }
            public void OnNext(KeyValuePair<string, object> e)
            {
                if (e.Key.EndsWith(".Start"))
                    Interlocked.Increment(ref requestsInFlight);
                else if (e.Key.EndsWith(".Stop"))
                    Interlocked.Decrement(ref requestsInFlight);
            }
            public void OnCompleted() { }
            public void OnError(Exception error) { }
        }
    }

    class HostPlatformServices : IPlatformServices
    {
        readonly Phone phone;
        public HostPlatformServices(Phone phone) { this.phone = phone; }

        public bool IsInvokeRequired => false;
        public OSAppTheme RequestedTheme => OSAppTheme.Light;
        public string RuntimePlatform => Device.Android;

        public void BeginInvokeOnMainThread(Action action) => phone.UiThread.Post(_ => action(), null);
        public Ticker CreateTicker() => new HostTicker(phone.UiThread);
        public Assembly[] GetAssemblies() => AppDomain.CurrentDomain.GetAssemblies();
        public string GetHash(string input) => GetMD5Hash(input);
        public string GetMD5Hash(string input) => string.Concat(MD5.HashData(Encoding.UTF8.GetBytes(input)).Select(b => b.ToString("x2")));

        public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes)
        {
            switch (size)
            {
                case NamedSize.Micro: return 10;
                case NamedSize.Small: return 12;
                case NamedSize.Medium: return 16;
                case NamedSize.Large: return 20;
                default: return 14;
            }
        }

        public Color GetNamedColor(string name) => Color.Default;
        public async Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken) => await new HttpClient().GetStreamAsync(uri, cancellationToken);
        public IIsolatedStorageFile GetUserStoreForApplication() => new HostStorage();
        public void OpenUriAction(Uri uri) => phone.Event("link: " + uri);
        public void QuitApplication() => phone.Close();
        public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint) => new SizeRequest(new Size(100, 20));

        public void StartTimer(TimeSpan interval, Func<bool> callback)
        {
            Timer timer = null;
            timer = new Timer(_ => phone.UiThread.Post(__ => { if (!callback()) timer.Dispose(); }, null), null, interval, interval);
        }
    }

    /// <summary>The app's own storage (the image cache): a folder in its data folder.</summary>
    class HostStorage : IIsolatedStorageFile
    {
        static readonly string Root = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "store");
        static string Full(string path) => Path.Combine(Root, path);

        public Task CreateDirectoryAsync(string path) => Task.FromResult(Directory.CreateDirectory(Full(path)));
        public Task<bool> GetDirectoryExistsAsync(string path) => Task.FromResult(Directory.Exists(Full(path)));
        public Task<bool> GetFileExistsAsync(string path) => Task.FromResult(File.Exists(Full(path)));
        public Task<DateTimeOffset> GetLastWriteTimeAsync(string path) => Task.FromResult(new DateTimeOffset(File.GetLastWriteTimeUtc(Full(path))));
        public Task<Stream> OpenFileAsync(string path, FileMode mode, FileAccess access) => OpenFileAsync(path, mode, access, FileShare.Read);
        public Task<Stream> OpenFileAsync(string path, FileMode mode, FileAccess access, FileShare share) =>
            Task.FromResult<Stream>(new FileStream(Full(path), mode, access, share));
    }

    class HostTicker : Ticker
    {
        readonly MainThread main;
        Timer timer;
        public HostTicker(MainThread main) { this.main = main; }
        protected override void EnableTimer() => timer = new Timer(_ => main.Post(__ => SendSignals(), null), null, 16, 16);
        protected override void DisableTimer() => timer?.Dispose();
    }

    class HostDeviceInfo : DeviceInfo
    {
        public override Size PixelScreenSize => new Size(1080, 1920);
        public override Size ScaledScreenSize => new Size(360, 640);
        public override double ScalingFactor => 3;
    }

    class HostSystemResources : ISystemResourcesProvider
    {
        public IResourceDictionary GetSystemResources() => new ResourceDictionary();
    }

    class HostMessage : IMessage
    {
        public void ShortTime(string message) => Phone.Current.Event("toast: " + message);
        public void LongTime(string message) => Phone.Current.Event("toast: " + message);
    }

    class HostCloseApp : ICloseApp
    {
        public void CloseApp() => Phone.Current.Close();
    }

    class HostOrientation : IOrientationService
    {
        public void Portrait() => Phone.Current.Orientation = "portrait";
    }

    /// <summary>This machine as the device; its id is the one the app made and keeps (DbBll).</summary>
    class HostDeviceData : IDeviceData
    {
        public DeviceData GetDeviceData() => new DeviceData
        {
            DeviceMEMI = Application.Current.Properties.TryGetValue("DeviceID", out var id) ? id?.ToString() : null,
            Model = Environment.MachineName,
            Brand = "host",
            Os = RuntimeInformation.OSDescription,
            Typ = "Physical",
            RuntimePlatform = Device.RuntimePlatform,
            Hardware = RuntimeInformation.ProcessArchitecture.ToString(),
            NetworkOperator = "",
            NetworkOperatorName = ""
        };
    }
}
