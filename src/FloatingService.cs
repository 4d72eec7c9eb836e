/*
 * Runs a draggable overlay window that steps the user through sending one message to each phone
 * number found in a column of the chosen spreadsheet. OnStartCommand inflates the overlay, adds it
 * to the window manager and picks an IMessageSender for the selected message type. The first Send
 * click reads and normalises the numbers into uniquePhoneList. Each click then sends to the entry
 * at currentPhoneMarker and advances it, until the list is used up and Send is disabled. Closing
 * stops the service, which clears the ServiceInvoker running flag, and OnDestroy removes the
 * overlay.
 */
using System;
using Xamarin.Essentials;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Provider;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Java.Net;
using static Android.Icu.Text.Transliterator;
using static Android.OS.PowerManager;
using static Android.Provider.Settings;
using Android.Net;
using Android.Util;
using System.IO;
using Android.Content.Res;
using System.Collections.Generic;
using static Android.Renderscripts.ScriptGroup;

using Syncfusion.XlsIO;
using System.Text.RegularExpressions;

using System.Linq;


namespace MarutiSandeshaVaahaka;

[Service]
public class FloatingService : Service, View.IOnTouchListener
{
    /// <summary>
    /// Window manager that holds the overlay; it also moves the overlay while dragging and removes
    /// it on destroy.
    /// </summary>
    private IWindowManager _windowManager;
    /// <summary>
    /// Overlay layout; OnTouch changes its X and Y in place and pushes them back with
    /// UpdateViewLayout.
    /// </summary>
    private WindowManagerLayoutParams _layoutParams;
    private View _floatingView;
    Button widgetSendButton, widgetCloseButton;
    TextView sendMessageLabel, sendMsgInstructionLabel;

    /// <summary>
    /// Normalised, de-duplicated numbers for this session; stays null until the first Send click
    /// reads the file.
    /// </summary>
    List<string> uniquePhoneList;
    /// <summary>
    /// Index of the next number to send; 0 also means the file has not been read yet, and reaching
    /// uniquePhoneList.Count ends the session.
    /// </summary>
    int currentPhoneMarker =0;
    IMessageSender messageSender;

    public override IBinder OnBind(Intent intent)
    {
        return null;
    }

    public override StartCommandResult OnStartCommand(Intent intent, [GeneratedEnum] StartCommandFlags flags, int startId)
    {
        _floatingView = LayoutInflater.From(this).Inflate(Resource.Layout.layout_floating_widget, null);
        SetTouchListener();

        // NotFocusable leaves key input with the window beneath the overlay; Translucent allows
        // transparent parts of the layout.
        _layoutParams = new WindowManagerLayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent, WindowManagerTypes.Phone,
            WindowManagerFlags.NotFocusable, Android.Graphics.Format.Translucent)
        {
            Gravity = GravityFlags.Center
        };

        // From Android O the overlay must use the ApplicationOverlay type, so the Phone type is
        // kept only below that level.
        if (Build.VERSION.SdkInt >= BuildVersionCodes.O)
        {
            _layoutParams.Type = WindowManagerTypes.ApplicationOverlay;
        }

        _windowManager = GetSystemService(Context.WindowService).JavaCast<IWindowManager>();
        _windowManager.AddView(_floatingView, _layoutParams);



        _floatingView.SetOnTouchListener(this);

        widgetSendButton = _floatingView.FindViewById<Button>(Resource.Id.widget_send_button);
        widgetSendButton.Click += OnWidgetSendButtonClicked;

        widgetCloseButton = _floatingView.FindViewById<Button>(Resource.Id.widget_close_button);
        widgetCloseButton.Click += OnWidgetCloseButtonClicked;

        sendMessageLabel = _floatingView.FindViewById<TextView>(Resource.Id.sendMsgLabel);
        sendMsgInstructionLabel = _floatingView.FindViewById<TextView>(Resource.Id.msgInstructionLabel);

        // Runs after the labels are found because it writes the sender's instruction into
        // sendMsgInstructionLabel.
        InitializeMessageSender();
        // Sticky asks the system to recreate the service if it is killed.
        return StartCommandResult.Sticky;
    }

    private void InitializeMessageSender()
    {
        var factory = new MessageSenderFactory();
        messageSender = factory.GetMessageSender(UserInputState.Instance.MsgType);
        sendMsgInstructionLabel.Text = messageSender.GetMessageInstruction();
    }

    private void OnWidgetCloseButtonClicked(object sender, EventArgs e)
    {
        
        // Only a session whose list was read but not finished counts as incomplete; closing before
        // the first Send or after the last one logs nothing here.
        if (uniquePhoneList != null && currentPhoneMarker < uniquePhoneList.Count)
        {
            messageSender.LogIncompleteMessageSessionsCount();
        }
        Intent widgetServiceIntent = new Intent(this, typeof(FloatingService));
        // Goes through the StopService override below, which also clears the ServiceInvoker flag.
        StopService(widgetServiceIntent);
    }

    private void OnWidgetSendButtonClicked(object sender, EventArgs e)
    {
        ReadExcelFileAndSendMessages(UserInputState.Instance.ExcelFileResult);
    }

    private void SetTouchListener()
    {
        LinearLayout linearLayoutButton = _floatingView.FindViewById<LinearLayout>(Resource.Id.linear_layout_btn);
        linearLayoutButton.SetOnTouchListener(this);
    }

    private void ReadExcelFileAndSendMessages(FileResult fileResult)
    {
        // Marker 0 means nothing has been sent yet, so the file is read only on the first click of
        // a session.
        if (currentPhoneMarker == 0)
        {
            //read from excel
            using Stream stream = fileResult.OpenReadAsync().Result;
            using ExcelEngine excelEngine = new ExcelEngine();
            IApplication application = excelEngine.Excel;
            application.DefaultVersion = ExcelVersion.Xlsx;
            IWorkbook workBook = application.Workbooks.Open(stream);
            IWorksheet workSheet = workBook.Worksheets[0];
            var columnIndex = Syncfusion.XlsIO.Implementation.RangeImpl.GetColumnIndex(UserInputState.Instance.ColumnName);
            List<string> phoneNumbers = new List<string>();
            // Rows start at 1, so a header row is read as well; its text fails the pattern below
            // and is logged and skipped like any invalid cell.
            for(int row = 1; row <= workSheet.UsedRange.LastRow; row++)
            {
                string cellValue = workSheet[row, columnIndex].Value;
                if (string.IsNullOrWhiteSpace(cellValue))
                    continue;
                // Accepts an optional leading plus followed only by digits, dashes, parentheses
                // and spaces; "(555) 123-4567" passes, "555x12" does not.
                if (Regex.IsMatch(cellValue, @"^[+]?[0-9\-\(\) ]+$"))
                {
                    //check if cellValue begins with + or not.
                    if (cellValue.StartsWith("+"))
                    {
                        phoneNumbers.Add(cellValue);
                    }
                    else
                    {
                        // Numbers without a plus get the country code prefixed: with code 1,
                        // "(555) 123-4567" becomes "+1(555) 123-4567", formatting characters kept.
                        phoneNumbers.Add("+" + UserInputState.Instance.CountryCode + cellValue);
                    }
                }
                else
                {
                    Android.Util.Log.Warn(MainActivity.LogTag, "Row = " + row + " . INVALID - REMOVED FROM LIST");
                    continue;
                }
            }

           
            Android.Util.Log.Info(MainActivity.LogTag, phoneNumbers.Count + "Final count of phone numbers");

            // Duplicates are matched as exact strings, so "+1555 1234" and "+15551234" both stay.
            uniquePhoneList = RemoveDuplicatesFromList(phoneNumbers);
        }

        
        if (currentPhoneMarker < uniquePhoneList.Count)
        {
            string phoneNumber = uniquePhoneList[currentPhoneMarker];
            sendMessageLabel.Text = "Sending message (" + (currentPhoneMarker + 1) + "/" + uniquePhoneList.Count + ")\n" + "to " + phoneNumber;
            
            messageSender.SendMessage(phoneNumber);
            messageSender.LogMessageCount();

            // On the first send of a session the session is counted once and the button caption
            // changes for later clicks.
            if (currentPhoneMarker == 0)
            {
                messageSender.LogTotalMessageSessionsCount();
                widgetSendButton.Text = "Next";
            }
            currentPhoneMarker++;
        }
        // Checked after the increment so the last send ends the session at once; with an empty
        // list, marker 0 equals Count 0 and it ends without sending.
        if (currentPhoneMarker == uniquePhoneList.Count)
        {
            widgetCloseButton.Text = "Close";
            widgetSendButton.Enabled = false;
            messageSender.LogCompletedMessageSessionsCount();
            if(uniquePhoneList.Count == 0)
            {
                sendMessageLabel.Text = "No valid phone numbers in this list!";
            }
        }     
    }

    /// <summary>
    /// Collects the numbers into a HashSet, logging the position of each repeat, and returns the
    /// set's members as a new list whose count the progress label shows.
    /// </summary>
    private List<string> RemoveDuplicatesFromList(List<String> phoneList)
    {
        HashSet<string> set = new HashSet<string>();
        int i = 0;
        foreach (var item in phoneList)
        {
            if (!set.Contains(item))
            {
                set.Add(item);
            }else
            {
                Console.WriteLine("Index = " + i + "is duplicate phone number");
            }
            i++;
        }

        Android.Util.Log.Info(MainActivity.LogTag, set.Count + "unique phone count");
        return set.ToList();
    }

    private void StartActivityInAndroid(string uriString)
    {
        Android.Net.Uri uri = Android.Net.Uri.Parse(uriString);
        Intent intent = new Intent(Intent.ActionView, uri);
        intent.SetPackage("com.whatsapp");
        intent.AddFlags(ActivityFlags.NewTask);
        StartActivity(intent);
    }

    public override void OnCreate()
    {
        base.OnCreate();
    }

    public override void OnDestroy()
    {
        base.OnDestroy();
        if (Build.VERSION.SdkInt >= BuildVersionCodes.N)
        {
            StopForeground(StopForegroundFlags.Remove);
        }
        // The view is null if the service is destroyed before OnStartCommand inflated it.
        if (_floatingView != null)
            _windowManager.RemoveView(_floatingView);
    }

    /// <summary>
    /// Overrides StopService so that a successful stop also resets the running flag, letting
    /// MainActivity pick a new file and start again.
    /// </summary>
    public override bool StopService(Intent intent)
    {
        bool success = base.StopService(intent);
        if(success)
        {
            ServiceInvoker.Instance.StopService();

        }
        return success;
    }

    /// <summary>
    /// Last raw screen position seen by OnTouch, used to turn each move into a delta.
    /// </summary>
    int x, y;
    /// <summary>
    /// Down stores the finger's screen position; each Move adds the change since the last event to
    /// the layout offsets. For example, Down at (100, 200) then Move to (110, 195) shifts the
    /// overlay 10 right and 5 up. Returning false leaves the event unconsumed, so the touched
    /// view's own handling still runs.
    /// </summary>
    public bool OnTouch(View v, MotionEvent e)
    {
        switch (e.Action)
        {
            case MotionEventActions.Down:
                x = (int)e.RawX;
                y = (int)e.RawY;
                break;

            case MotionEventActions.Move:
                int nowX = (int)e.RawX;
                int nowY = (int)e.RawY;
                int movedX = nowX - x;
                int movedY = nowY - y;
                x = nowX;
                y = nowY;
                _layoutParams.X = _layoutParams.X + movedX;
                _layoutParams.Y = _layoutParams.Y + movedY;
                _windowManager.UpdateViewLayout(_floatingView, _layoutParams);
                break;

            default:
                break;
        }
        return false;
    }
}
