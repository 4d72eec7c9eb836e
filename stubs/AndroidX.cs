// Stand-in for AndroidX (AppCompat and Core): the members that the app calls.
using System.Xml.Linq;
using Android.App;
using Android.Content;
using StandIn;

namespace AndroidX.AppCompat.App
{
    public class AppCompatActivity : Activity
    {
    }
}

namespace AndroidX.Core.Content
{
    public static class FileProvider
    {
        // A content:// URI for the file, named by the first path of the provider's paths file;
        // only a provider that the app's manifest declares with this authority gives one.
        public static Android.Net.Uri GetUriForFile(Context context, string authority, Java.IO.File file)
        {
            XNamespace android = "http://schemas.android.com/apk/res/android";
            var provider = Phone.Current.Manifest.Descendants("provider")
                .FirstOrDefault(p => (string)p.Attribute(android + "authorities") == authority)
                ?? throw new ArgumentException("Couldn't find meta-data for provider with authority " + authority);
            var paths = Phone.Current.ResourceFile((string)provider.Element("meta-data").Attribute(android + "resource"));
            var name = (string)XDocument.Load(paths).Root.Elements().First().Attribute("name");
            return Android.Net.Uri.Parse("content://" + authority + "/" + name + file.AbsolutePath);
        }
    }
}
