// Stand-in for an Android phone, which this machine has not got: a plain device that runs the app.
// It opens the app's activities and services at the moments a phone does, builds their views from
// the app's layout XML, keeps the overlay windows, asks its user what a phone would ask (the next
// input line is the answer), hands other intents to its installed apps, and shows the screen after
// each command: tap ID, type ID TEXT, drag ID DX DY, back, rotate, show, quit.
using System.Reflection;
using System.Xml.Linq;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Android.Widget;

namespace StandIn;

public class Phone : IWindowManager
{
    static readonly XNamespace android = "http://schemas.android.com/apk/res/android";

    internal static Phone Current { get; private set; }

    readonly Type resource;
    readonly string appDirectory;
    readonly TextReader input;
    readonly TextWriter output;
    readonly bool echo;
    readonly Dictionary<string, string[]> installedApps = new()
    {
        ["com.whatsapp"] = new[] { "whatsapp" },
        ["com.android.messaging"] = new[] { "smsto", "sms" },
        ["com.android.chrome"] = new[] { "https", "http" },
    };
    readonly List<Activity> activities = new();
    readonly Dictionary<Type, Service> services = new();
    // The overlay windows, where the window manager last put them.
    readonly List<(View View, int X, int Y)> windows = new();
    readonly HashSet<string> grantedPermissions = new();
    // Another app's screen, in front of the app's activities.
    string foregroundApp;
    /// <summary>
    /// One counter serves all services, so start ids rise across services; Android numbers each
    /// service's starts on its own.
    /// </summary>
    int startId;

    public Phone(Assembly app, TextReader input, TextWriter output, bool hasWhatsApp = true, bool echo = false)
    {
        resource = app.GetTypes().First(type => type.Name == "Resource" && !type.IsNested);
        appDirectory = Path.GetDirectoryName(app.Location);
        this.input = input;
        this.output = output;
        this.echo = echo;
        if (!hasWhatsApp)
            installedApps.Remove("com.whatsapp");
    }

    internal bool CanDrawOverlays { get; private set; }

    // The screen's size in pixels, upright until the phone is turned.
    internal int ScreenWidth { get; private set; } = 1080;
    internal int ScreenHeight { get; private set; } = 2400;

    internal string PackageName => (string)Manifest.Root.Attribute("package");

    internal XDocument Manifest => XDocument.Load(Path.Combine(appDirectory, "Properties", "AndroidManifest.xml"));

    internal Activity TopActivity => activities.LastOrDefault();

    View Screen => foregroundApp == null ? TopActivity?.ContentView : null;

    string Label => Resolve((string)Manifest.Root.Element("application").Attribute(android + "label"));

    public void Boot(Type launcher)
    {
        Current = this;
        Application.Context = new Application();
        // The app's main thread: what an async handler throws stops the app, as on a phone.
        SynchronizationContext.SetSynchronizationContext(new MainThread(this));
        Open(launcher, null);
    }

    public void Run()
    {
        ShowScreen();
        for (var line = input.ReadLine(); line != null; line = input.ReadLine())
        {
            if (echo)
                output.WriteLine("> " + line);
            if (!Execute(line))
                return;
            ShowScreen();
        }
    }

    public bool Execute(string command)
    {
        var words = command.Trim().Split(' ', 3);
        var view = words.Length > 1 ? Find(words[1]) : null;
        var offset = words.Length > 2 ? words[2].Split(' ') : Array.Empty<string>();
        Action action = words[0] switch
        {
            "quit" => null,
            "show" or "" => () => { },
            "back" => Back,
            "rotate" => Rotate,
            "tap" when view != null => () => Touch(view, () => view.PerformClick()),
            "type" when view is EditText box => () => Touch(box, () => box.Text = words.Length > 2 ? words[2] : string.Empty),
            "drag" when view != null && offset.Length == 2 && int.TryParse(offset[0], out var dx) && int.TryParse(offset[1], out var dy) =>
                () => Touch(view, () => Drag(view, dx, dy)),
            _ => () => output.WriteLine(words.Length > 1 && view == null ? "No view " + words[1] + " on the screen"
                : "Commands: tap ID, type ID TEXT, drag ID DX DY, back, rotate, show, quit"),
        };
        if (action == null)
            return false;
        try
        {
            action();
        }
        catch (Exception e)
        {
            Crash(e);
        }
        return true;
    }

    internal string Ask(string question)
    {
        output.WriteLine("? " + question);
        var answer = input.ReadLine() ?? string.Empty;
        if (echo)
            output.WriteLine("> " + answer);
        return answer.Trim();
    }

    internal void Show(string line) => output.WriteLine(line);

    public void ShowScreen()
    {
        output.WriteLine("== " + (foregroundApp ?? (TopActivity == null ? "home screen" : Title(TopActivity))) + " ==");
        ShowViews(Screen);
        foreach (var (view, x, y) in windows)
        {
            output.WriteLine($"-- floating panel at x={x} y={y} --");
            ShowViews(view);
        }
    }

    void ShowViews(View view)
    {
        if (view == null)
            return;
        if (view.Id != 0)
            output.WriteLine("  " + NameOf("Id", view.Id) + " " + view.GetType().Name
                + (view is TextView text ? " \"" + text.Text.Replace("\n", "\\n") + "\"" : "")
                + (view is CompoundButton { Checked: true } ? " checked" : "")
                + (view.Enabled ? "" : " disabled")
                + (view.Visibility == ViewStates.Visible ? "" : " hidden")
                + (view is ImageView { Bitmap: not null } image ? " image=" + image.Bitmap.Name + " " + image.Bitmap.Width + "x" + image.Bitmap.Height : ""));
        if (view is ViewGroup group)
            group.Children.ForEach(ShowViews);
    }

    View Find(string name)
    {
        var field = resource.GetNestedType("Id")?.GetField(name);
        if (field == null)
            return null;
        var id = (int)field.GetRawConstantValue();
        return windows.Select(window => window.View).Reverse().Append(Screen)
            .Select(view => view?.FindViewById<View>(id)).FirstOrDefault(view => view != null);
    }

    // A finger reaches only a view that is shown and enabled.
    void Touch(View view, Action act)
    {
        var reached = view.Enabled;
        for (var shown = view; shown != null; shown = shown.Parent)
            reached &= shown.Visibility == ViewStates.Visible;
        if (reached)
            act();
        else
            output.WriteLine(NameOf("Id", view.Id) + " is hidden or disabled: nothing happens");
    }

    void Drag(View view, int dx, int dy)
    {
        // A drag is a Down at 0,0 and one Move at the offset, with no Up; a real gesture ends with
        // Up and carries raw screen coordinates.
        view.TouchListener?.OnTouch(view, new MotionEvent(MotionEventActions.Down, 0, 0));
        view.TouchListener?.OnTouch(view, new MotionEvent(MotionEventActions.Move, dx, dy));
    }

    void Back()
    {
        if (foregroundApp != null)
            foregroundApp = null;
        else if (TopActivity is Activity top)
        {
            // Only OnPause runs before the activity is dropped; Android goes on to OnStop and
            // OnDestroy.
            top.OnPause();
            activities.Remove(top);
        }
    }

    void Rotate()
    {
        if (TopActivity is not Activity top)
            return;
        top.OnPause();
        (ScreenWidth, ScreenHeight) = (ScreenHeight, ScreenWidth);
        var state = new Bundle();
        top.OnSaveInstanceState(state);
        activities.Remove(top);
        Open(top.GetType(), state);
    }

    void Open(Type type, Bundle savedInstanceState)
    {
        var activity = (Activity)Activator.CreateInstance(type);
        activities.Add(activity);
        activity.OnCreate(savedInstanceState);
    }

    void PauseTop()
    {
        if (foregroundApp == null)
            TopActivity?.OnPause();
    }

    internal void StartActivity(Intent intent)
    {
        if (intent.Component != null)
        {
            PauseTop();
            Open(intent.Component, null);
            return;
        }
        // Matching uses the data scheme alone and ignores the action and type, and the first entry
        // that claims the scheme wins; Android matches intent filters and may show a chooser.
        var package = intent.Package ?? installedApps.FirstOrDefault(app => app.Value.Contains(intent.Data?.Scheme)).Key;
        if (package == null || !installedApps.ContainsKey(package))
            throw new ActivityNotFoundException("No Activity found to handle " + intent);
        PauseTop();
        foregroundApp = package;
        output.WriteLine("-> " + package + " opens " + intent);
    }

    internal bool CanOpen(Android.Net.Uri uri) => installedApps.Values.Any(schemes => schemes.Contains(uri.Scheme));

    // The only screen that the app starts for a result: the overlay permission's settings screen.
    internal void StartActivityForResult(Activity activity, Intent intent, int requestCode)
    {
        CanDrawOverlays = Ask("Settings " + intent.Data + ": allow " + Label + " to display over other apps? (y/n)").StartsWith('y');
        activity.OnActivityResult(requestCode, Result.Canceled, null);
    }

    // A permission that the manifest does not declare is refused without asking.
    internal void RequestPermissions(Activity activity, string[] permissions, int requestCode)
    {
        var declared = Manifest.Root.Elements("uses-permission").Select(element => (string)element.Attribute(android + "name")).ToList();
        // A permission already granted is asked about again; Android grants it without a dialog.
        foreach (var permission in permissions)
            if (declared.Contains(permission) && Ask("Allow " + Label + " " + permission + "? (y/n)").StartsWith('y'))
                grantedPermissions.Add(permission);
        activity.OnRequestPermissionsResult(requestCode, permissions,
            permissions.Select(permission => IsGranted(permission) ? Permission.Granted : Permission.Denied).ToArray());
    }

    internal bool IsGranted(string permission) => grantedPermissions.Contains(permission);

    internal void StartService(Intent intent)
    {
        if (!services.TryGetValue(intent.Component, out var service))
        {
            service = (Service)Activator.CreateInstance(intent.Component);
            services[intent.Component] = service;
            service.OnCreate();
        }
        service.OnStartCommand(intent, 0, ++startId);
    }

    internal bool StopService(Intent intent)
    {
        if (!services.Remove(intent.Component, out var service))
            return false;
        service.OnDestroy();
        return true;
    }

    /// <summary>
    /// There is no overlay check: Android refuses an ApplicationOverlay window with a
    /// BadTokenException while the overlay permission is missing, but CanDrawOverlays is not
    /// consulted here.
    /// </summary>
    void IWindowManager.AddView(View view, ViewGroup.LayoutParams layout) => windows.Add(Window(view, layout));

    /// <summary>
    /// A view that was never added makes FindIndex give -1, and the indexer throws
    /// ArgumentOutOfRangeException; Android throws IllegalArgumentException for a view that is not
    /// attached.
    /// </summary>
    void IWindowManager.UpdateViewLayout(View view, ViewGroup.LayoutParams layout) =>
        windows[windows.FindIndex(window => window.View == view)] = Window(view, layout);

    static (View, int, int) Window(View view, ViewGroup.LayoutParams layout) =>
        (view, ((WindowManagerLayoutParams)layout).X, ((WindowManagerLayoutParams)layout).Y);

    /// <summary>
    /// Removing a view that is not shown does nothing here, while Android throws
    /// IllegalArgumentException.
    /// </summary>
    void IWindowManager.RemoveView(View view) => windows.RemoveAll(window => window.View == view);

    internal View Inflate(int layout) => Build(XDocument.Load(ResourceFile("@layout/" + NameOf("Layout", layout))).Root);

    View Build(XElement element)
    {
        // Tags resolve only to Android.Widget types; Android's inflater also tries android.view,
        // android.webkit and android.app and accepts full class names, so a bare View tag throws
        // here.
        var view = (View)Activator.CreateInstance(typeof(View).Assembly.GetType("Android.Widget." + element.Name.LocalName, true));
        string Attribute(string name) => (string)element.Attribute(android + name);
        if (Attribute("id") is string id)
            view.Id = (int)(resource.GetNestedType("Id").GetField(id[(id.IndexOf('/') + 1)..])
                ?? throw new InvalidOperationException("Resource.Id has no " + id)).GetRawConstantValue();
        if (view is TextView text && Attribute("text") is string value)
            text.Text = Resolve(value);
        if (view is CompoundButton button)
            button.Checked = Attribute("checked") == "true";
        if (view is ViewGroup group)
            foreach (var child in element.Elements())
                group.AddView(Build(child));
        return view;
    }

    internal string GetString(int id) => Resolve("@string/" + NameOf("String", id));

    string Resolve(string text) => !text.StartsWith("@string/") ? text
        : XDocument.Load(ResourceFile("@values/strings")).Root.Elements("string").First(element => (string)element.Attribute("name") == text[8..]).Value;

    // "@xml/filepaths" is Resources/xml/filepaths.xml in the app's folder.
    internal string ResourceFile(string reference) => Path.Combine(appDirectory, "Resources", reference[1..] + ".xml");

    string NameOf(string kind, int id) => resource.GetNestedType(kind).GetFields().First(field => (int)field.GetRawConstantValue() == id).Name;

    string Title(Activity activity) => Resolve(activity.GetType().GetCustomAttribute<ActivityAttribute>().Label);

    // An exception that the app does not catch stops it: its screens, services and panels close.
    void Crash(Exception exception)
    {
        output.WriteLine("E/AndroidRuntime: FATAL EXCEPTION: " + exception.GetBaseException().GetType().FullName + ": " + exception.GetBaseException().Message);
        output.WriteLine("!! " + Label + " has stopped");
        activities.Clear();
        services.Clear();
        windows.Clear();
        foregroundApp = null;
    }

    sealed class MainThread : SynchronizationContext
    {
        readonly Phone phone;

        public MainThread(Phone phone) => this.phone = phone;

        /// <summary>
        /// The callback runs at once on the posting thread instead of being queued to a looper as
        /// on Android, and anything it throws becomes a crash.
        /// </summary>
        public override void Post(SendOrPostCallback callback, object state)
        {
            try
            {
                callback(state);
            }
            catch (Exception e)
            {
                phone.Crash(e);
            }
        }
    }
}
