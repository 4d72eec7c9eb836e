// Stand-in for Android.App, Android.Content and Android.OS of Mono.Android: the members that the
// app calls, each handing on to the stand-in phone (StandIn.Phone), which does what a phone does.
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using StandIn;

namespace Android.App
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute
    {
        public string Label { get; set; }
        public string Theme { get; set; }
        public bool MainLauncher { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ServiceAttribute : Attribute
    {
    }

    /// <summary>
    /// Only Canceled is defined here; Android also has Ok (-1) and FirstUser (1).
    /// </summary>
    public enum Result { Canceled = 0 }

    public enum StartCommandResult { Sticky = 1 }

    [Flags]
    public enum StartCommandFlags { }

    public enum StopForegroundFlags { Remove = 1 }

    public class Application : Context
    {
        public static Context Context { get; internal set; }
    }

    public class Activity : Context
    {
        internal View ContentView { get; private set; }

        protected internal virtual void OnCreate(Bundle savedInstanceState) { }

        protected internal virtual void OnPause() { }

        protected internal virtual void OnSaveInstanceState(Bundle outState) { }

        protected internal virtual void OnActivityResult(int requestCode, Result resultCode, Intent data) { }

        public virtual void OnRequestPermissionsResult(int requestCode, string[] permissions, Permission[] grantResults) { }

        public void SetContentView(int layoutResID) => ContentView = Phone.Current.Inflate(layoutResID);

        public T FindViewById<T>(int id) where T : View => ContentView?.FindViewById<T>(id);

        public void StartActivityForResult(Intent intent, int requestCode) => Phone.Current.StartActivityForResult(this, intent, requestCode);

        public void RequestPermissions(string[] permissions, int requestCode) => Phone.Current.RequestPermissions(this, permissions, requestCode);
    }

    public abstract class Service : Context
    {
        public abstract IBinder OnBind(Intent intent);

        public virtual StartCommandResult OnStartCommand(Intent intent, StartCommandFlags flags, int startId) => StartCommandResult.Sticky;

        public virtual void OnCreate() { }

        public virtual void OnDestroy() { }

        // This service never asks to run in the foreground, so there is nothing to remove.
        public void StopForeground(StopForegroundFlags flags) { }
    }
}

namespace Android.Content
{
    public abstract class Context
    {
        public const string WindowService = "window";

        public string PackageName => Phone.Current.PackageName;

        public Res.Resources Resources => new();

        public virtual void StartActivity(Intent intent) => Phone.Current.StartActivity(intent);

        public virtual void StartService(Intent service) => Phone.Current.StartService(service);

        public virtual bool StopService(Intent name) => Phone.Current.StopService(name);

        public string GetString(int resId) => Phone.Current.GetString(resId);

        /// <summary>
        /// Only "window" gives a service here, with the phone acting as window manager; any other
        /// name gives null, while Android returns a service for each of its many names, such as
        /// "layout_inflater".
        /// </summary>
        public object GetSystemService(string name) => name == WindowService ? Phone.Current : null;
    }

    [Flags]
    public enum ActivityFlags { GrantReadUriPermission = 0x1, NewTask = 0x10000000 }

    public class ActivityNotFoundException : Exception
    {
        public ActivityNotFoundException(string message) : base(message) { }
    }

    public class Intent
    {
        public const string ActionView = "android.intent.action.VIEW";
        public const string ActionSend = "android.intent.action.SEND";
        public const string ActionSendto = "android.intent.action.SENDTO";
        public const string ExtraStream = "android.intent.extra.STREAM";
        public const string ExtraText = "android.intent.extra.TEXT";

        readonly Dictionary<string, object> extras = new();

        public Intent(string action, Net.Uri uri = null)
        {
            Action = action;
            Data = uri;
        }

        /// <summary>
        /// The context is ignored and the component is kept as a bare type; on Android the
        /// context's package name goes into the component name.
        /// </summary>
        public Intent(Context packageContext, Type type)
        {
            Component = type;
        }

        public string Action { get; }
        public Net.Uri Data { get; private set; }
        public string Package { get; private set; }
        public string Type { get; private set; }
        public Type Component { get; }
        public ActivityFlags Flags { get; private set; }

        public Intent SetData(Net.Uri data) { Data = data; return this; }

        public Intent SetPackage(string packageName) { Package = packageName; return this; }

        public Intent SetType(string type) { Type = type; return this; }

        public Intent PutExtra(string name, object value) { extras[name] = value; return this; }

        public Intent AddFlags(ActivityFlags flags) { Flags |= flags; return this; }

        public Intent SetFlags(ActivityFlags flags) { Flags = flags; return this; }

        public override string ToString() => "Intent { " + string.Join(" ", new[]
            {
                ("act", Action), ("dat", Data?.ToString()), ("pkg", Package), ("typ", Type), ("flg", Flags == 0 ? null : $"0x{(int)Flags:x}"),
                ("extras", extras.Count == 0 ? null : "{ " + string.Join(", ", extras.Select(extra => extra.Key + "=" + extra.Value)) + " }"),
            }.Where(part => part.Item2 != null).Select(part => part.Item1 + "=" + part.Item2)) + " }";
    }
}

namespace Android.Content.PM
{
    public enum Permission { Granted = 0, Denied = -1 }
}

namespace Android.OS
{
    public class Bundle
    {
        /// <summary>
        /// Values are strings only; an Android Bundle also holds numbers, arrays, parcelables and
        /// more.
        /// </summary>
        readonly Dictionary<string, string> values = new();

        public void PutString(string key, string value) => values[key] = value;

        public string GetString(string key) => values.GetValueOrDefault(key);

        public override string ToString() => string.Join(", ", values.Select(value => value.Key + "=" + value.Value));
    }

    public enum BuildVersionCodes { M = 23, N = 24, O = 26 }

    public static class Build
    {
        public static class VERSION
        {
            // Android 14.
            public static BuildVersionCodes SdkInt => (BuildVersionCodes)34;
        }
    }

    public interface IBinder
    {
    }
}
