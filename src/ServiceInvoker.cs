/*
 * Process-wide singleton that records whether a floating service session is running. It keeps an
 * int flag changed only through Interlocked, so two callers cannot both start the service.
 * StartService flips the flag from 0 to 1 and starts FloatingService only if that succeeded;
 * StopService, called when FloatingService stops, sets it back to 0.
 */
using static System.Net.Mime.MediaTypeNames;
using System.Threading;
using Android.Content;
using Android.OS;
using Android.App;

namespace MarutiSandeshaVaahaka
{
    public class ServiceInvoker
    {
        private static ServiceInvoker instance = null;
        private static object lockObject = new object();
        private int ServiceRunning = 0;
        private ServiceInvoker() { }
        public static ServiceInvoker Instance
        {
            get
            {
                // Double-checked lock: the outer test skips locking once the instance exists, and
                // the inner one keeps two threads that both saw null from creating two instances.
                if (instance == null)
                {
                    lock (lockObject)
                    {
                        if (instance == null)
                        {
                            instance = new ServiceInvoker();
                        }
                    }
                }
                return instance;
            }
        }


        public ServiceState StartService(Activity activity)
        {
            int lastValue = Interlocked.CompareExchange(ref this.ServiceRunning, 1, 0);
            if (lastValue == 0)
            {
                //Start Service 
                Intent widgetServiceIntent = new Intent(activity, typeof(FloatingService));
                Android.Util.Log.Info(MainActivity.LogTag, "StartService called");
                activity.StartService(widgetServiceIntent);
            }
            // Returns the flag's previous value cast to ServiceState: 0 means this call started
            // the service, 1 means a session was already running and nothing was started.
            return (ServiceState)lastValue;
        }



        public bool IsServiceRunning()
        {
            // Compares with 1 and writes 1, so the flag never changes; the call only reads the
            // current value atomically.
            int lastValue = Interlocked.CompareExchange(ref this.ServiceRunning, 1, 1);
            if (lastValue == 1)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        public void StopService()
        {
            Interlocked.Exchange(ref this.ServiceRunning, 0);
        }

    }
}
