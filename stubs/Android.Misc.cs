// Stand-in for the rest of Mono.Android that the app calls: Android.Graphics, Android.Net,
// Android.Provider.Settings, Android.Runtime, Android.Util.Log and Java.IO.File.
using Android.Content;
using StandIn;

namespace Android.Graphics
{
    public enum Format { Translucent = -3 }

    public class Bitmap
    {
        internal Bitmap(string name) => Name = name;

        internal string Name { get; }
    }

    public static class BitmapFactory
    {
        public class Options
        {
            public int OutWidth { get; set; }
            public int OutHeight { get; set; }
        }

        // Decodes PNG, JPEG and GIF files; anything else gives null, as on a phone.
        public static Bitmap DecodeFile(string pathName, Options opts)
        {
            if (!File.Exists(pathName))
                return null;
            var head = new byte[4];
            using (var file = File.OpenRead(pathName))
                file.ReadAtLeast(head, head.Length, false);
            bool image = head.AsSpan().StartsWith(new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G' })
                || head.AsSpan().StartsWith(new byte[] { 0xFF, 0xD8, 0xFF })
                || head.AsSpan().StartsWith("GIF8"u8);
            return image ? new Bitmap(Path.GetFileName(pathName)) : null;
        }
    }
}

namespace Android.Net
{
    public class Uri
    {
        readonly string text;

        Uri(string text) => this.text = text;

        public string Scheme => text.Split(':')[0];

        public static Uri Parse(string uriString) => new(uriString);

        public static Uri FromParts(string scheme, string ssp, string fragment) =>
            new(scheme + ":" + ssp + (fragment == null ? "" : "#" + fragment));

        public override string ToString() => text;
    }
}

namespace Android.Provider
{
    public static class Settings
    {
        public const string ActionManageOverlayPermission = "android.settings.action.MANAGE_OVERLAY_PERMISSION";

        public static bool CanDrawOverlays(Context context) => Phone.Current.CanDrawOverlays;
    }
}

namespace Android.Runtime
{
    [AttributeUsage(AttributeTargets.Parameter | AttributeTargets.ReturnValue)]
    public sealed class GeneratedEnumAttribute : Attribute
    {
    }

    public static class Extensions
    {
        public static TResult JavaCast<TResult>(this object instance) => (TResult)instance;
    }

    public static class ResourceIdManager
    {
        // The app uses no library resources, so no id needs to be updated.
        public static void UpdateIdValues() { }
    }
}

namespace Android.Util
{
    public static class Log
    {
        public static int Info(string tag, string msg) => Write("I", tag, msg);

        public static int Info(string tag, string format, params object[] args) => Write("I", tag, string.Format(format, args));

        public static int Debug(string tag, string msg) => Write("D", tag, msg);

        public static int Warn(string tag, string msg) => Write("W", tag, msg);

        public static int Error(string tag, string msg) => Write("E", tag, msg);

        static int Write(string priority, string tag, string msg)
        {
            Phone.Current.Show(priority + "/" + tag + ": " + msg);
            return msg.Length;
        }
    }
}

namespace Java.IO
{
    public class File
    {
        public File(string pathname) => AbsolutePath = Path.GetFullPath(pathname);

        public string AbsolutePath { get; }
    }
}
