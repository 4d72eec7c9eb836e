using System;
using System.Text;
using Android.App;
using Android.Content;
using Android.Util;
using Firebase.Analytics;
using Xamarin.Essentials;

namespace MarutiSandeshaVaahaka
{
    public class WhatsappTextMessageSender : IMessageSender
    {
        private bool supportsWhatsappUri = false;
        public WhatsappTextMessageSender()
        {
            // The sample number only tests whether the scheme has a handler; no message is sent.
            supportsWhatsappUri = Launcher.CanOpenAsync("whatsapp://send?phone=+911234567890&force=true&text=TestMessage").Result;
            Log.Info(MainActivity.LogTag, "SupportsWhatsappUri = "+ this.supportsWhatsappUri );

        }

        public void SendMessage(string phoneNumber)
        {
            // Only the text is escaped, so "Hi there" becomes "Hi%20there", and a null text is
            // sent as empty.
            var query = "?phone="+phoneNumber+"&force=true"+"&text="+System.Uri.EscapeDataString(UserInputState.Instance.MessageText ?? string.Empty);
            if(supportsWhatsappUri)
            { 
            Launcher.OpenAsync("whatsapp://send"+query).Wait();
            }
            else
            {
                Launcher.OpenAsync("https://api.whatsapp.com/send"+query).Wait();
            }
        }

        public string GetMessageInstruction()
        {
            return Application.Context.GetString(Resource.String.FloatingWidgetNoteForWhatsapp);
        }

        public void LogMessageCount()
        {
            IMessageSender.LogEvent("WhatsApp_Text_MsgCount", null);
        }

        public void LogTotalMessageSessionsCount()
        {
            IMessageSender.LogEvent("Total_WhatsApp_Text_MsgSessions", null);
        }

        public void LogIncompleteMessageSessionsCount()
        {
            IMessageSender.LogEvent("Incomplete_WhatsApp_Text_MsgSessions", null);
        }

        public void LogCompletedMessageSessionsCount()
        {
            IMessageSender.LogEvent("Completed_WhatsApp_Text_MsgSessions", null);
        }
    }
}
