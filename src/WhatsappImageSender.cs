/*
 * Shares the picked image straight into WhatsApp for one phone number, with the message text as
 * its caption. SendMessage takes the image file and the text from the UserInputState singleton, so
 * ImageFileResult must be set before it is called. It exposes the file through a FileProvider
 * content URI and starts an ACTION_SEND intent aimed at the WhatsApp package. The other methods
 * return the on-screen instruction text and log image-specific analytics events.
 */
using System;
using System.Linq;
using System.Text;
using Android.App;
using Android.Content;
using Java.IO;
using AndroidX.Core.Content;
using Xamarin.Essentials;

namespace MarutiSandeshaVaahaka
{
    public class WhatsappImageSender : IMessageSender
    {
        public void SendMessage(string phoneNumber)
        {
            string phone = phoneNumber;
            // The jid uses the number without its leading plus, so "+911234567890" becomes
            // "911234567890"; numbers without a plus pass through unchanged.
            if(phoneNumber.StartsWith("+", StringComparison.Ordinal))
            {
                phone = phoneNumber.Substring(1,phoneNumber.Length-1);
            }
            var fileName = UserInputState.Instance.ImageFileResult.FileName;
            // The MIME subtype is the text after the last dot, so "photo.png" gives "image/png".
            var extension = fileName.Split('.').Last();
            var context = Android.App.Application.Context;
            // The authority must match a FileProvider declared for this app, or GetUriForFile
            // cannot build the URI.
            var uriLocal = FileProvider.GetUriForFile(context, context.PackageName+".fileprovider",
                new Java.IO.File(UserInputState.Instance.ImageFileResult.FullPath));
            Intent sendIntent = new Intent(Intent.ActionSend);
            sendIntent.SetPackage("com.whatsapp");
            sendIntent.PutExtra("jid", phone + "@s.whatsapp.net");
            sendIntent.PutExtra(Intent.ExtraStream, uriLocal);
            sendIntent.SetType("image/"+extension);
            sendIntent.PutExtra(Intent.ExtraText, UserInputState.Instance.MessageText);
            sendIntent.AddFlags(ActivityFlags.NewTask);
            // The read grant lets WhatsApp open the content URI.
            sendIntent.AddFlags(ActivityFlags.GrantReadUriPermission);
            context.StartActivity(sendIntent);
        }

        public string GetMessageInstruction()
        {
            return Android.App.Application.Context.GetString(Resource.String.FloatingWidgetNoteForWhatsappImage);
        }

        public void LogMessageCount()
        {
            IMessageSender.LogEvent("WhatsApp_Image_MsgCount", null);
        }

        public void LogTotalMessageSessionsCount()
        {
            IMessageSender.LogEvent("Total_WhatsApp_Image_MsgSessions", null);
        }

        public void LogIncompleteMessageSessionsCount()
        {
            IMessageSender.LogEvent("Incomplete_WhatsApp_Image_MsgSessions", null);
        }
        public void LogCompletedMessageSessionsCount()
        {
            IMessageSender.LogEvent("Completed_WhatsApp_Image_MsgSessions", null);
        }
    }
}
