// Stand-in for Xamarin.Essentials, whose served build has no Android platform: the members that the
// app calls, doing on the stand-in phone (StandIn.Phone) what Essentials does on Android.
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using StandIn;

namespace Xamarin.Essentials
{
    public static class Platform
    {
        static bool initialized;
        static TaskCompletionSource<bool> permissionRequest;

        /// <summary>
        /// The activity and bundle are ignored here, unlike real Essentials, which uses the
        /// activity to track the current one.
        /// </summary>
        public static void Init(Activity activity, Bundle bundle) => initialized = true;

        // Only this hand-on from the activity completes a permission request.
        public static void OnRequestPermissionsResult(int requestCode, string[] permissions, Permission[] grantResults) =>
            permissionRequest?.TrySetResult(grantResults.All(result => result == Permission.Granted));

        internal static Task<bool> RequestPermission(string permission)
        {
            if (!initialized)
                throw new InvalidOperationException("Xamarin.Essentials.Platform.Init was not called");
            permissionRequest = new TaskCompletionSource<bool>();
            // Each request uses code 1 and replaces any pending task, and the result handler
            // ignores the code and the permission names, unlike real Essentials, which gives each
            // request its own code.
            Phone.Current.TopActivity.RequestPermissions(new[] { permission }, 1);
            return permissionRequest.Task;
        }
    }

    public class PermissionException : UnauthorizedAccessException
    {
        public PermissionException(string message) : base(message) { }
    }

    public class DevicePlatform
    {
        public static DevicePlatform Android { get; } = new();
    }

    public class FilePickerFileType
    {
        public FilePickerFileType(IDictionary<DevicePlatform, IEnumerable<string>> fileTypes) =>
            Value = fileTypes[DevicePlatform.Android];

        public IEnumerable<string> Value { get; }
    }

    public class PickOptions
    {
        public FilePickerFileType FileTypes { get; set; }
        public string PickerTitle { get; set; }
    }

    public class FileResult
    {
        public FileResult(string fullPath) => FullPath = fullPath;

        public string FullPath { get; }
        public string FileName => Path.GetFileName(FullPath);

        public Task<Stream> OpenReadAsync() => Task.FromResult<Stream>(File.OpenRead(FullPath));
    }

    public static class FilePicker
    {
        const string StorageRead = "android.permission.READ_EXTERNAL_STORAGE";

        public static async Task<FileResult> PickAsync(PickOptions options)
        {
            if (!Phone.Current.IsGranted(StorageRead) && !await Platform.RequestPermission(StorageRead))
                throw new PermissionException("StorageRead permission was not granted: Denied");
            while (true)
            {
                var path = Phone.Current.Ask(options.PickerTitle + " (" + string.Join(", ", options.FileTypes.Value) + ") a file's path, or nothing to cancel");
                if (path.Length == 0)
                    return null;
                if (File.Exists(path))
                    return new FileResult(Path.GetFullPath(path));
                Phone.Current.Show("No such file: " + path);
            }
        }
    }

    public static class Launcher
    {
        public static Task<bool> CanOpenAsync(string uri) => Task.FromResult(Phone.Current.CanOpen(Android.Net.Uri.Parse(uri)));

        public static Task OpenAsync(string uri)
        {
            Application.Context.StartActivity(new Intent(Intent.ActionView, Android.Net.Uri.Parse(uri)).SetFlags(ActivityFlags.NewTask));
            return Task.CompletedTask;
        }
    }
}
