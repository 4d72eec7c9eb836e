/*
 * Main screen where the user picks a spreadsheet, names the column holding phone numbers and
 * enters a country code. The send button first checks that all three are present, then opens the
 * file to confirm the column exists and looks the code up in CountryCodeTable. Only if every check
 * passes are the trimmed values copied into the shared UserInputState and MsgOptionsActivity
 * opened. The picked file lives in a static field, while the text fields and labels go through the
 * saved-instance bundle. File selection is refused while ServiceInvoker reports a running session.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.OS;
using Android.Runtime;
using AndroidX.AppCompat.App;
using Android.Views;
using Android.Widget;
using System.IO;
using Xamarin.Essentials;
using Android.Content;
using Android.Text.Style;
using Java.Util;


using Syncfusion.XlsIO;
using Syncfusion.XlsIO.Implementation;
using Syncfusion;

using static Android.Icu.Text.ListFormatter;
using System.Text.RegularExpressions;
using Android.Content.PM;
using Android.Util;
using static Android.Icu.Text.Transliterator;
using static Android.Provider.ContactsContract.CommonDataKinds;

using Android.Graphics;
using Android.App.Admin;

using MarutiSandeshaVaahaka;


namespace MarutiSandeshaVaahaka
{
    [Activity(Label = "@string/app_name", Theme = "@style/AppTheme", MainLauncher = true)]
    public class MainActivity : AppCompatActivity
    {
        //For logging in android use :  Android.Util.Log.Info(LogTag,"Something");


        public static string LogTag = "KesariNandanaSandeshaVahaka";
        TextView fileNameLabel, errorLabel;
        Button selectExcelButton, sendButton;
        EditText excelColumnNameTextBox, countryCodeTextBox;
        /// <summary>
        /// Static, so the last picked file survives the activity being recreated, for example on
        /// rotation; the bundle restores only the file name label.
        /// </summary>
        static FileResult cachedFileResult = null;
        protected override void OnCreate(Bundle savedInstanceState)
        {
            Android.Util.Log.Info(LogTag, GetType().FullName, "MainActivity - OnCreate");
            base.OnCreate(savedInstanceState);
            
            // Set our view from the "main" layout resource
            Xamarin.Essentials.Platform.Init(this, savedInstanceState);

            SetContentView(Resource.Layout.activity_main);
            selectExcelButton = FindViewById<Button>(Resource.Id.select_excel_button);
            selectExcelButton.Click += OnSelectButtonClicked;
            sendButton = FindViewById<Button>(Resource.Id.send_button);
            sendButton.Click += OnMsgOptionsButtonClicked;
            fileNameLabel = FindViewById<TextView>(Resource.Id.fileNameLabel);
            excelColumnNameTextBox = FindViewById<EditText>(Resource.Id.excelColumnNameTextBox);
            countryCodeTextBox = FindViewById<EditText>(Resource.Id.countryCodeTextBox);
            errorLabel = FindViewById<TextView>(Resource.Id.errorLabel);

            //savedInstanceState will be non- null if you do atleast one restart of the app.
            if (savedInstanceState != null)
            {
                // Keys match those written in OnSaveInstanceState; a missing key gives an empty
                // field instead of null.
                countryCodeTextBox.Text = savedInstanceState.GetString("countryCodeTextBox") ?? string.Empty;
                excelColumnNameTextBox.Text = savedInstanceState.GetString("excelColumnNameTextBox") ?? string.Empty;
                fileNameLabel.Text = savedInstanceState.GetString("fileNameLabel") ?? string.Empty;
                errorLabel.Text = savedInstanceState.GetString("errorLabel") ?? string.Empty;
            }
            
        }
        protected override void OnSaveInstanceState(Bundle outState)
        {
            //Save state of countryCodeTextBox, excelColumnNameTextBox, fileNamelabelState
            outState.PutString("countryCodeTextBox", countryCodeTextBox.Text.Trim());
            outState.PutString("excelColumnNameTextBox", excelColumnNameTextBox.Text.Trim());
            outState.PutString("errorLabel", errorLabel.Text);
            outState.PutString("fileNameLabel", fileNameLabel.Text);
            Android.Util.Log.Info(LogTag, GetType().FullName, "MainActivity - Saving instance state");
            Android.Util.Log.Debug(GetType().FullName, "MainActivity - Saving instance state");
            base.OnSaveInstanceState(outState);
        }

        private void OnMsgOptionsButtonClicked(object sender, EventArgs e)
        {
            // Set by any failed check; messages are appended so the user sees every problem at
            // once.
            bool parametersFlag = false;

            // Cleared first so messages from an earlier press do not pile up.
            errorLabel.Text = string.Empty;
            if (cachedFileResult == null)
            {
                parametersFlag = true;
                errorLabel.Text += "Excel file has not been selected!\n";
            }
            if (string.IsNullOrWhiteSpace(countryCodeTextBox.Text))
            {
                parametersFlag = true;
                errorLabel.Text += "CountryCode is empty!\n";
            }
            if (string.IsNullOrWhiteSpace(excelColumnNameTextBox.Text))
            {
                parametersFlag = true;
                errorLabel.Text += "ColumnName is empty!\n";
            }

            // The checks that open the file or look up the code run only after the emptiness
            // checks pass, so a blank column name never reaches IsValidColumnName. For example, no
            // file and a blank country code show two lines and stop here.
            if(!parametersFlag)
            {
                if(!IsValidColumnName())
                {
                    errorLabel.Text += "Either the ColumnName is invalid or the excel file doesn't have this column!\n";
                    parametersFlag = true;
                }
                // Looked up with the trimmed text, the same form stored in UserInputState below.
                if(!CountryCodeTable.CountryCodesMapping.ContainsKey(countryCodeTextBox.Text.Trim()))
                {
                    errorLabel.Text += "CountryCode is invalid!\n";
                    parametersFlag = true;
                }

                if (!parametersFlag)
                {
                    // Values are stored trimmed, so " 91 " is stored as "91"; FloatingService
                    // later prefixes numbers with this code.
                    UserInputState.Instance.ExcelFileResult = cachedFileResult;
                    UserInputState.Instance.ColumnName = excelColumnNameTextBox.Text.Trim();
                    UserInputState.Instance.CountryCode = countryCodeTextBox.Text.Trim();
                }else
                {
                    return;
                }
            }else
            {
                return;
            }
           

            Intent msgOptionsIntent = new Intent(this, typeof(MsgOptionsActivity));
            StartActivity(msgOptionsIntent);
        }

        private async void OnSelectButtonClicked(object sender, EventArgs e)
        {
            // FloatingService reads the file from UserInputState on its first Send, so a new pick
            // is blocked while a session runs.
            if(ServiceInvoker.Instance.IsServiceRunning())
            {
                errorLabel.Text = "Message sending session is in progress. " + "\n" + "Cannot select another file now!";
                return;
            }
            try
            {
                // The picker offers only the two spreadsheet MIME types, the older binary format
                // and Open XML.
                var excelFileType = new FilePickerFileType( new Dictionary<DevicePlatform, IEnumerable<string>>
                { 
                 { DevicePlatform.Android, new [] { "application/vnd.ms-excel", "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet"} },
                });

                PickOptions options = new PickOptions
                {
                    FileTypes = excelFileType,
                    PickerTitle = "Choose a excel file:"
                };

                var result = await FilePicker.PickAsync(options);

                // A cancelled pick returns null, which also clears any earlier selection so the
                // send checks report that no file is chosen.
                if (result != null)
                {
                    fileNameLabel.Text = "SelectedFileName: " + result.FileName;
                    cachedFileResult = result;
                }
                else
                {
                    fileNameLabel.Text = string.Empty;
                    cachedFileResult = null;
                    return;
                }
            }
            catch (Exception exception)
            {
                // Picker failures are only logged; the previous selection and label stay as they
                // were.
                Android.Util.Log.Error(LogTag, "Exception in OnSelectButtonClicked:\n" + exception);
            }

        }

        /// <summary>
        /// Returns true only when the name is letters alone and its index does not pass the last
        /// used column of the first worksheet. For example, "C" passes if the sheet uses columns A
        /// to D, "A1" fails the pattern and "F" fails the range check. Any exception, such as an
        /// unreadable file, is logged and gives false.
        /// </summary>
        private bool IsValidColumnName()
        {
            bool checkFlag = false;
            try
            {
                using Stream stream = cachedFileResult.OpenReadAsync().Result;
                using ExcelEngine excelEngine = new ExcelEngine();
                IApplication application = excelEngine.Excel;
                application.DefaultVersion = ExcelVersion.Xlsx;
                IWorkbook workBook = application.Workbooks.Open(stream);
                IWorksheet workSheet = workBook.Worksheets[0];
                string colname = excelColumnNameTextBox.Text.Trim();
                if (Regex.IsMatch(colname, "^[a-zA-Z]+$"))
                {
                    var columnIndex = Syncfusion.XlsIO.Implementation.RangeImpl.GetColumnIndex(colname);
                    if (columnIndex <= workSheet.UsedRange.LastColumn)
                    {
                        checkFlag = true;
                    }
                }else
                {
                    Android.Util.Log.Warn(LogTag, "Invalid column:" + colname);
                }
            }
            catch (Exception e)
            {
                Android.Util.Log.Error(LogTag, "Exception in IsValidColumnName:\n" + e);
            }
            return checkFlag;

        }

        public override void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Android.Content.PM.Permission[] grantResults)
        {
            // Forwards the results so permission requests made through Xamarin.Essentials can
            // complete.
            Xamarin.Essentials.Platform.OnRequestPermissionsResult(requestCode, permissions, grantResults);

            base.OnRequestPermissionsResult(requestCode, permissions, grantResults);
        }
    }
}
