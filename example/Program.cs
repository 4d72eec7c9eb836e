// The start. On a phone the host starts the app; here the stand-in phone is the host, and this
// program does the host's part: it boots the phone with the app's launcher activity (the one whose
// [Activity] has MainLauncher) and hands it the console. "--no-whatsapp" gives a phone without WhatsApp.
using System.Reflection;
using Android.App;
using StandIn;

var app = typeof(MarutiSandeshaVaahaka.MainActivity).Assembly;
var launcher = app.GetTypes().First(type => type.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true);
var phone = new Phone(app, Console.In, Console.Out, hasWhatsApp: !args.Contains("--no-whatsapp"), echo: Console.IsInputRedirected);
phone.Boot(launcher);
phone.Run();
