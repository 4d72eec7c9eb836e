/*
 * Contract for a message channel: the floating service shows its instruction text, sends to one
 * number per step, and reports session events through the log methods.
 */
using Firebase.Analytics;
using System.Collections.Generic;

namespace MarutiSandeshaVaahaka;

    public interface IMessageSender
    {
        public void SendMessage(string phoneNumber);
        public string GetMessageInstruction();

        public void LogMessageCount();
        public void LogTotalMessageSessionsCount();
        public void LogIncompleteMessageSessionsCount();
        public void LogCompletedMessageSessionsCount();
    
        /// <summary>
        /// Converts the string map into a Bundle, one string entry per pair, and logs it to
        /// Firebase Analytics under eventId; a null map logs the event without parameters.
        /// </summary>
        public static void LogEvent(string eventId, IDictionary<string, string> parameters)
        {
            var firebaseAnalytics = FirebaseAnalytics.GetInstance(Android.App.Application.Context);
            if (parameters == null)
            {
                firebaseAnalytics.LogEvent(eventId, null);
            }
            else
            {
                var bundle = new Android.OS.Bundle();
                foreach (var param in parameters)
                {
                    bundle.PutString(param.Key, param.Value);
                }
                firebaseAnalytics.LogEvent(eventId, bundle);
            }
        }
    }
