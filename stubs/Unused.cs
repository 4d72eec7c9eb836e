// Stand-ins for types of Mono.Android and AndroidX whose namespaces or classes the app names only
// in its using lines: one empty type each.
namespace Android.App.Admin { public class DevicePolicyManager { } }
namespace Android.Text.Style { public class StyleSpan { } }
namespace Android.Icu.Text { public class ListFormatter { } public class Transliterator { } }
namespace Android.Provider { public class ContactsContract { public class CommonDataKinds { } } }
namespace Android.Renderscripts { public class ScriptGroup { } }
namespace Android.OS { public class PowerManager { } }
namespace Java.Util { public class Locale { } }
namespace Java.Net { public class URLEncoder { } }
namespace AndroidX.Core.View { public class ViewCompat { } }
