// Stand-in for Firebase Analytics: each event is shown, with its parameters, on the stand-in phone's
// log; nothing leaves the machine.
using Android.Content;
using Android.OS;
using StandIn;

namespace Firebase.Analytics
{
    public sealed class FirebaseAnalytics
    {
        public static FirebaseAnalytics GetInstance(Context context) => new();

        public void LogEvent(string name, Bundle parameters) =>
            Phone.Current.Show("analytics: " + name + (parameters == null ? "" : " {" + parameters + "}"));
    }
}
