// Stand-in for the rest of Mono.Android that the app calls: Android.Graphics, Android.Net,
// Android.Content.Res, Android.Provider.Settings, Android.Runtime, Android.Util (Log,
// DisplayMetrics) and Java.IO.File.
using System.Buffers.Binary;
using Android.Content;
using StandIn;

namespace Android.Graphics
{
    public enum Format { Translucent = -3 }

    public class Bitmap
    {
        internal Bitmap(string name, int width, int height) => (Name, Width, Height) = (name, width, height);

        internal string Name { get; }
        internal int Width { get; }
        internal int Height { get; }
    }

    public static class BitmapFactory
    {
        public class Options
        {
            public bool InJustDecodeBounds { get; set; }
            public int InSampleSize { get; set; }
            public int OutWidth { get; set; }
            public int OutHeight { get; set; }
        }

        // Reads the size of a PNG, JPEG or GIF file into OutWidth and OutHeight (-1 for anything
        // else, which gives null), as on a phone. With InJustDecodeBounds that is all; else the
        // image is decoded at 1/InSampleSize of its size, rounded down to a power of two.
        public static Bitmap DecodeFile(string pathName, Options opts)
        {
            var size = File.Exists(pathName) ? Size(File.ReadAllBytes(pathName)) : null;
            (opts.OutWidth, opts.OutHeight) = size ?? (-1, -1);
            if (size == null || opts.InJustDecodeBounds)
                return null;
            int sample = 1;
            while (sample * 2 <= opts.InSampleSize)
                sample *= 2;
            return new Bitmap(Path.GetFileName(pathName), Math.Max(1, opts.OutWidth / sample), Math.Max(1, opts.OutHeight / sample));
        }

        static (int, int)? Size(byte[] data)
        {
            var head = data.AsSpan();
            if (head.StartsWith(new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G' }) && data.Length >= 24)
                return (BinaryPrimitives.ReadInt32BigEndian(head[16..]), BinaryPrimitives.ReadInt32BigEndian(head[20..]));
            if (head.StartsWith("GIF8"u8) && data.Length >= 10)
                return (BinaryPrimitives.ReadUInt16LittleEndian(head[6..]), BinaryPrimitives.ReadUInt16LittleEndian(head[8..]));
            // A JPEG's size is in its start-of-frame segment, FF C0 to FF CF but for C4, C8 and CC:
            // length, precision, height, width.
            if (head.StartsWith(new byte[] { 0xFF, 0xD8, 0xFF }))
                for (int at = 2; at + 9 <= data.Length && data[at] == 0xFF; at += 2 + BinaryPrimitives.ReadUInt16BigEndian(head[(at + 2)..]))
                    if (data[at + 1] is >= 0xC0 and <= 0xCF and not 0xC4 and not 0xC8 and not 0xCC)
                        return (BinaryPrimitives.ReadUInt16BigEndian(head[(at + 7)..]), BinaryPrimitives.ReadUInt16BigEndian(head[(at + 5)..]));
            return null;
        }
    }
}

namespace Android.Content.Res
{
    public class Resources
    {
        public Util.DisplayMetrics DisplayMetrics => new() { WidthPixels = Phone.Current.ScreenWidth, HeightPixels = Phone.Current.ScreenHeight };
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

    public class DisplayMetrics
    {
        public int WidthPixels { get; internal set; }
        public int HeightPixels { get; internal set; }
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
