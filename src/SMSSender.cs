/*
 * Sends the shared message text as an SMS by handing an smsto intent to whichever app handles it,
 * and logs SMS-specific analytics events. SendMessage reads the body from the UserInputState
 * singleton, so the text must be set there before each call.
 */
using Android.App;
using Android.Content;
using Android.Net;

namespace MarutiSandeshaVaahaka
{
    public class SMSSender : IMessageSender
    {
        public void SendMessage(string phoneNumber)
        {
            Android.Net.Uri smsUri = Android.Net.Uri.Parse($"smsto:{phoneNumber}");
            Intent sendIntent = new Intent(Intent.ActionSendto, smsUri);
            // The body goes in the sms_body extra, and NewTask is needed because the activity is
            // started from the application context rather than from an activity.
            sendIntent.PutExtra("sms_body", UserInputState.Instance.MessageText);
            sendIntent.SetFlags(ActivityFlags.NewTask);
            Application.Context.StartActivity(sendIntent);
        }

        public string GetMessageInstruction()
        {
            return Application.Context.GetString(Resource.String.FloatingWidgetNoteForSMS);
        }

        public void LogMessageCount()
        {
            IMessageSender.LogEvent("SMS_MsgCount", null);
        }

        public void LogTotalMessageSessionsCount()
        {
            IMessageSender.LogEvent("Total_SMS_MsgSessions", null);
        }

        public void LogIncompleteMessageSessionsCount()
        {
            IMessageSender.LogEvent("Incomplete_SMS_MsgSessions", null);
        }
        public void LogCompletedMessageSessionsCount()
        {
            IMessageSender.LogEvent("Completed_SMS_MsgSessions", null);
        }
    }
}
