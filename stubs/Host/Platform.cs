// Stand-in for the phone platform that hosts the app: what its Forms.Init sets up, its main thread,
// the platform services and system resources that Xamarin.Forms asks of it, with no native views.
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace Valraria.Host
{
    public class Platform : SynchronizationContext, IPlatformServices, ISystemResourcesProvider
    {
        static readonly BlockingCollection<Action> posted = new BlockingCollection<Action>();
        static int open;

        public static void Init()
        {
            SetSynchronizationContext(new Platform());
            Device.PlatformServices = new Platform();
            DependencyService.RegisterSingleton<ISystemResourcesProvider>(new Platform());
        }

        // The main thread's loop: does what the app's awaits hand back until no async call is open.
        public static void Run() { while (open > 0) posted.Take()(); }
        public override void Post(SendOrPostCallback d, object state) => posted.Add(() => d(state));
        public override void OperationStarted() => open++;
        public override void OperationCompleted() => open--;
        public bool IsInvokeRequired => false;
        /// <summary>
        /// Runs the action at once on the calling thread, where Xamarin.Forms platforms queue it to
        /// the main thread.
        /// </summary>
        public void BeginInvokeOnMainThread(Action action) => action();
        public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes) => 14;
        public Assembly[] GetAssemblies() => AppDomain.CurrentDomain.GetAssemblies();
        public OSAppTheme RequestedTheme => OSAppTheme.Light;
        public IResourceDictionary GetSystemResources() => new ResourceDictionary();

        /// <summary>
        /// Timers, hashes, colors, streams, storage, links and native sizes all throw
        /// NotSupportedException here, where platforms provide them.
        /// </summary>
        public Ticker CreateTicker() => throw new NotSupportedException();
        public string GetHash(string input) => throw new NotSupportedException();
        public string GetMD5Hash(string input) => throw new NotSupportedException();
        public Color GetNamedColor(string name) => throw new NotSupportedException();
        public Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken) => throw new NotSupportedException();
        public IIsolatedStorageFile GetUserStoreForApplication() => throw new NotSupportedException();
        public void OpenUriAction(Uri uri) => throw new NotSupportedException();
        public void StartTimer(TimeSpan interval, Func<bool> callback) => throw new NotSupportedException();
        public string RuntimePlatform => throw new NotSupportedException();
        public void QuitApplication() => throw new NotSupportedException();
        public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint) => throw new NotSupportedException();
    }
}
