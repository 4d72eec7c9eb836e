/*
 * Holds the user's choices in one process-wide instance that the senders read when they send:
 * message text, column name, country code, message type, and the picked Excel and image files.
 */
using Xamarin.Essentials;

namespace MarutiSandeshaVaahaka
{
    public class UserInputState
    {
        private static UserInputState instance = null;
        private static readonly object lockObject = new object();

        public string MessageText { get; set; } = string.Empty;
        public string ColumnName { get; set; } = string.Empty;
        public string CountryCode { get; set; } = string.Empty;

        private UserInputState()
        {
        }

        public FileResult ExcelFileResult { get; set; }

        public MessageType MsgType { get; set; }
        public FileResult ImageFileResult { get; set; }

        public static UserInputState Instance
        {
            get
            {
                // Double-checked locking: the outer test skips the lock once the instance exists,
                // and the inner test stops two threads that both passed the outer test from each
                // creating an instance.
                if(instance == null)
                {
                    lock(lockObject)
                    {
                        if(instance == null)
                        {
                            instance = new UserInputState();
                        }
                    }
                }
                return instance;
            }
        }
    }
}
