/*
 * Lets the user pick how a message goes out (SMS, WhatsApp text or WhatsApp image), enter the text
 * or pick an image, and start the sending service. The choices live in static fields so they
 * outlive any one instance of the activity: OnCreate pushes them back into the controls, and
 * OnPause and OnSaveInstanceState copy the text box back. The send button checks the input and
 * copies it into the UserInputState singleton. On Android M and later it then makes sure the app
 * may draw overlays; if not, it opens the system setting, and OnActivityResult finishes the start.
 * Both image picking and sending are refused while ServiceInvoker reports a running session.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Xamarin.Essentials;
using Android.Provider;
using AndroidX.Core.View;
using Android.Content.PM;
using Android.Util;
using System.Diagnostics;

namespace MarutiSandeshaVaahaka
{
    [Activity(Label = "MsgOptionsActivity", Theme = "@style/AppTheme")]
    public class MsgOptionsActivity : Activity
    {
        /// <summary>
        /// Request code that lets OnActivityResult recognise the return from the overlay-permission
        /// settings screen.
        /// </summary>
        public static int ACTION_MANAGE_OVERLAY_PERMISSION_REQUEST_CODE = 5469;

        //
        // Static members for caching description what-to-send Activity
        //
        private static string cachedMsgText = string.Empty;
        /// <summary>
        /// Picked image shared across instances; null means no image. Cancelling the picker also
        /// resets it to null.
        /// </summary>
        private static FileResult cachedImageFileResult = null;
        /// <summary>
        /// NONE means no type chosen yet; OnCreate then takes the type from whichever radio button
        /// the layout has checked.
        /// </summary>
        private static MessageType cachedMsgType = MessageType.NONE;
        /// <summary>
        /// Copy of the error label's text, so OnCreate can show it again. OnPause empties it.
        /// </summary>
        private static string errorLabelText = string.Empty;
        //
        // Instance fields...
        //
        private RadioButton SMSRadioBtn;
        private RadioButton whatsAppTextMsgRadioBtn;
        private RadioButton whatsAppImageMsgRadioButton;
        private EditText messageTextBox; 
        private Button sendButton;
        private Button imageAttachButton;
        private TextView errorLabel;
        private TextView msgTextBoxLabel;
        private ImageView imagePreview;
        private TextView imageViewText;
        protected override void OnCreate(Bundle savedInstanceState)
        {
            Log.Info(MainActivity.LogTag, this.GetType().FullName, "MsgOptionsActivity - OnCreate");
            base.OnCreate(savedInstanceState);
            SetContentView (Resource.Layout.layout_msg_options);
 
            // Get our controls from the layout resource,
            // and attach events to them
            this.SMSRadioBtn = FindViewById<RadioButton>(Resource.Id.SMSRadioButton);
            this.whatsAppTextMsgRadioBtn = FindViewById<RadioButton>(Resource.Id.WhatsappTextMsgRadioButton);
            this.whatsAppImageMsgRadioButton = FindViewById<RadioButton>(Resource.Id.WhatsappImageMsgRadioBtn);

            // All three buttons share one handler, which tells them apart by sender.
            this.SMSRadioBtn.CheckedChange += this.RadioBtn_CheckedChange;
            this.whatsAppTextMsgRadioBtn.CheckedChange += this.RadioBtn_CheckedChange;
            this.whatsAppImageMsgRadioButton.CheckedChange += this.RadioBtn_CheckedChange;

            this.errorLabel = FindViewById<TextView>(Resource.Id.ErrorLabel);
            this.messageTextBox = FindViewById<EditText>(Resource.Id.UserMessageTextBox);
            this.msgTextBoxLabel = this.FindViewById<TextView>(Resource.Id.MessageEditBoxLabel);
            this.sendButton = this.FindViewById<Button>(Resource.Id.SendButton);
            this.sendButton.Click += this.OnSendButtonClicked;
            this.imageAttachButton = this.FindViewById<Button>(Resource.Id.ImageAttachButton);
            this.imageAttachButton.Click += this.OnImageAttachButtonClicked;
            this.imagePreview = this.FindViewById<ImageView>(Resource.Id.ImagePreview);
            this.imageViewText = this.FindViewById<TextView>(Resource.Id.NoImageText);

            // On the first creation the layout's default check decides the type. Later the cached
            // type decides which button to check.
            if (cachedMsgType == MessageType.NONE)
            {
                if (this.SMSRadioBtn.Checked == true)
                {
                    cachedMsgType = MessageType.SMS;
                }
                else if ( this.whatsAppTextMsgRadioBtn.Checked == true)
                {
                    cachedMsgType = MessageType.WhatsAppTextMsg;
                }
                else if(this.whatsAppImageMsgRadioButton.Checked == true)
                {
                    cachedMsgType = MessageType.WhatsAppImageMsg;
                }

                // If the layout checks none of the buttons, neither branch runs and the image
                // controls keep their layout state.
                if (this.SMSRadioBtn.Checked == true || this.whatsAppTextMsgRadioBtn.Checked == true)
                {
                    this.DisableImageControls();
                }                
                else if (this.whatsAppImageMsgRadioButton.Checked == true)
                {
                    this.EnableImageControls();
                }
            }
            else
            {
                if (cachedMsgType == MessageType.SMS)
                {
                    // Setting Checked raises CheckedChange. Its handler writes back the same type
                    // and toggles the image controls, which the lines below then do again.
                    this.SMSRadioBtn.Checked = true;
                }
                else if (cachedMsgType == MessageType.WhatsAppTextMsg)
                {
                    this.whatsAppTextMsgRadioBtn.Checked = true;
                }
                else if (cachedMsgType == MessageType.WhatsAppImageMsg)
                {
                    this.whatsAppImageMsgRadioButton.Checked = true;
                }

                if (this.SMSRadioBtn.Checked == true || this.whatsAppTextMsgRadioBtn.Checked == true)
                {
                    this.DisableImageControls();
                }
                else if (this.whatsAppImageMsgRadioButton.Checked == true)
                {
                    this.EnableImageControls();
                }
            }

            // Shows any error cached by a send or image click in an earlier instance.
            this.errorLabel.Text = errorLabelText;

            //
            // Fill the text box with previously saved value...
            //
            if (!string.IsNullOrWhiteSpace(cachedMsgText))
            {
                // Text that is empty or only whitespace is not restored, so the layout's own text
                // stays.
                this.messageTextBox.Text = cachedMsgText;
            }

            return;

        }
       

        protected override void OnPause()
        {
            base.OnPause();

            Log.Debug(this.GetType().FullName, "MsgOptionsActivity - OnPause");

            //
            // Save the text from the text box...
            //
            cachedMsgText = this.messageTextBox.Text;

            // Clearing the cached error means it is shown again only until the activity next
            // leaves the foreground.
            errorLabelText = string.Empty;

            return;
        }

        protected override void OnSaveInstanceState(Bundle outState)
        {
            // The text is kept in the static field rather than in outState, which is passed on
            // unchanged.
            cachedMsgText = this.messageTextBox.Text;

            Log.Info(MainActivity.LogTag, this.GetType().FullName, "MsgOptionsActivity - Saving instance state");
            Log.Debug(this.GetType().FullName, "MsgOptionsActivity - Saving instance state");

            base.OnSaveInstanceState(outState);

            return;
        }

        /// <summary>
        /// Blocked while a session runs, so the image a running send uses cannot change underneath
        /// it.
        /// </summary>
        private async void OnImageAttachButtonClicked(object sender, EventArgs e)
        {
            //
            // No more image changes when message sending session is in progress...
            //
            if (ServiceInvoker.Instance.IsServiceRunning() == true)
            {
                this.errorLabel.Text = "Message sending session is in progress. \nCannot select image now!";
                errorLabelText = this.errorLabel.Text;

                return;
            }

            // The picker is limited to PNG, JPEG and GIF MIME types on Android.
            var customFileType =
            new FilePickerFileType(
                new Dictionary<DevicePlatform, IEnumerable<string>>
                {
                    { DevicePlatform.Android, new string[] { "image/png", "image/jpg", "image/jpeg", "image/gif" } }
});

            var options = new PickOptions
            {
                FileTypes = customFileType,
                PickerTitle = "Choose an image file:"
            };

            FileResult result = await FilePicker.PickAsync(options);
            // A null result means the picker was cancelled. The preview is then cleared and any
            // earlier choice is dropped too.
            if (result != null)
            {
                //
                // Assign the picked file result for uploading...
                //
                cachedImageFileResult = result;

                // FillImageView scales the bitmap to the preview's size before showing it.
                this.FillImageView(this.imagePreview, result);

                this.imageViewText.Visibility = ViewStates.Invisible;

            }
            else
            {
                this.imagePreview.SetImageBitmap(null);

                this.imageViewText.Visibility = ViewStates.Visible;

                cachedImageFileResult = null;
            }


            return;
        }

        private void FillImageView(ImageView imagePreview, FileResult fileResult)
        {
            // A null result leaves the preview as it is; callers clear it themselves when needed.
            if(fileResult != null)
            {
                //
                // Set the image bitmap in the preview image...
                //
                Android.Graphics.BitmapFactory.Options options = new Android.Graphics.BitmapFactory.Options();
                // The first pass reads only the image's size, so a large photo is decoded at a
                // fraction of it near the preview's size and never whole. The preview has no size
                // before it is laid out, as in OnCreate; the screen's size bounds the image then.
                options.InJustDecodeBounds = true;
                Android.Graphics.BitmapFactory.DecodeFile(fileResult.FullPath, options);
                int width = imagePreview.Width > 0 ? imagePreview.Width : this.Resources.DisplayMetrics.WidthPixels;
                int height = imagePreview.Height > 0 ? imagePreview.Height : this.Resources.DisplayMetrics.HeightPixels;
                // Using the larger ratio makes both sides fit. For example, a 4000x3000 photo in
                // an 800x600 preview gives 4000/800 = 5 and 3000/600 = 5, so the sample size is 5.
                // An image smaller than the view divides to 0, and Math.Max raises that to 1 (full
                // size).
                options.InSampleSize = Math.Max(1, Math.Max(options.OutWidth / width, options.OutHeight / height));
                options.InJustDecodeBounds = false;
                Android.Graphics.Bitmap imgBitmap = Android.Graphics.BitmapFactory.DecodeFile(fileResult.FullPath, options);
                imagePreview.SetImageBitmap(imgBitmap);
            }
        }

        /// <summary>
        /// The order is: running-session check, input check, copy to UserInputState, overlay
        /// permission, start the service. Any failed step returns early.
        /// </summary>
        private void OnSendButtonClicked(object sender, EventArgs e)
        {
            //
            // No more changes when message sending session is in progress...
            //
            if (ServiceInvoker.Instance.IsServiceRunning() == true)
            {
                String errLText = "Message sending session is in progress.\nComplete it or abort it before starting another session!";
                this.errorLabel.Text = errLText;
                errorLabelText = errLText;

                return;
            }

            bool isErr = false;

            this.errorLabel.Text = string.Empty;


            // Text is required for SMS and WhatsApp text; an image is required for WhatsApp image,
            // where the caption may stay empty. Only one branch can match, so at most one message
            // is appended.
            if (cachedMsgType == MessageType.WhatsAppTextMsg && string.IsNullOrWhiteSpace(this.messageTextBox.Text))
            {
                isErr = true;

                this.errorLabel.Text += "Message is empty!\n";
            }
            else if(cachedMsgType == MessageType.SMS && string.IsNullOrWhiteSpace(this.messageTextBox.Text))
            {
                isErr = true;

                this.errorLabel.Text += "Message is empty!\n";
            }
            else if(cachedMsgType == MessageType.WhatsAppImageMsg && cachedImageFileResult == null)
            {
                isErr = true;

                this.errorLabel.Text += "Image is not selected!";
            }

            if(isErr == true)
            {
                // Cached so the error survives the activity being recreated.
                errorLabelText = this.errorLabel.Text;

                return;
            }

            //
            // Update a Singleton instance with user-specified data...
            //
            UserInputState.Instance.MsgType = cachedMsgType;

            //
            // Save the text from the text box...
            //
            cachedMsgText = this.messageTextBox.Text;
            // The input is copied to the singleton before the permission check. A service started
            // later from OnActivityResult then reads these same values.
            UserInputState.Instance.MessageText = this.messageTextBox.Text;

            UserInputState.Instance.ImageFileResult = cachedImageFileResult;

            //
            // Draw over other apps on Android runtime - check that "Sending Msg" Widget can draw over other apps...
            //
            if (Build.VERSION.SdkInt >= BuildVersionCodes.M)
            {
                // From M on, drawing over other apps needs the user's grant; below M no check is
                // made here.
                if (!Settings.CanDrawOverlays(this))
                {
                    Intent intent = new Intent(Settings.ActionManageOverlayPermission);

                    // The package URI opens this app's own entry in the settings screen instead of
                    // the full list.
                    intent.SetData(Android.Net.Uri.FromParts("package", this.PackageName, null));

                    this.StartActivityForResult(intent, ACTION_MANAGE_OVERLAY_PERMISSION_REQUEST_CODE);

                    // Sending resumes in OnActivityResult once the user returns from settings.
                    return;
                }
            }

            // Only a Running result is reported, with the same text used when a session was found
            // already running.
            if (ServiceInvoker.Instance.StartService(this) == ServiceState.Running)
            {
                String errLText = "Message sending session is in progress.\nComplete it or abort it before starting another session!";
                this.errorLabel.Text = errLText;
                errorLabelText = errLText;
            }

            return;
        }

        /// <summary>
        /// Only the button that becomes checked acts; unchecked events are ignored. The type and
        /// the image controls therefore follow the newest selection.
        /// </summary>
        private void RadioBtn_CheckedChange(object sender, CompoundButton.CheckedChangeEventArgs e)
        {
            RadioButton btn = sender as RadioButton;

            if(btn != null)
            {
                if (btn == this.whatsAppTextMsgRadioBtn || btn == this.SMSRadioBtn)
                {
                    if (e.IsChecked == true)
                    {
                        // The SMS and WhatsApp text buttons share this branch, so the type is
                        // chosen by which button raised the event.
                        cachedMsgType = btn == this.whatsAppTextMsgRadioBtn ? MessageType.WhatsAppTextMsg : MessageType.SMS;
                        this.DisableImageControls();
                    }
                }
                else if (btn == this.whatsAppImageMsgRadioButton)
                {
                    if (e.IsChecked == true)
                    {
                        cachedMsgType = MessageType.WhatsAppImageMsg;
                        this.EnableImageControls();
                    }
                }
            }

            return;
        }

        /// <summary>
        /// Relabels the text box as an image caption and shows the attach button and preview. It
        /// redraws any cached image and shows the "no image" text only when none is cached.
        /// </summary>
        private void EnableImageControls()
        {
            this.msgTextBoxLabel.Text = this.GetString(Resource.String.EnterImageCaption);

            this.imageAttachButton.Enabled = true;
            this.imageAttachButton.Visibility = ViewStates.Visible;

            this.imagePreview.Visibility = ViewStates.Visible;
            // When this runs from OnCreate the preview has no size yet, so FillImageView falls
            // back to the screen's size.
            this.FillImageView(this.imagePreview, cachedImageFileResult);

            this.imageViewText.Visibility = cachedImageFileResult != null? ViewStates.Invisible : ViewStates.Visible;
            

            return;
        }

        /// <summary>
        /// Only the bitmap is cleared; cachedImageFileResult is kept, so switching back to image
        /// mode shows the same picture again.
        /// </summary>
        private void DisableImageControls()
        {
            this.msgTextBoxLabel.Text = this.GetString(Resource.String.EnterMessage);

            this.imageAttachButton.Enabled = false;

            this.imagePreview.SetImageBitmap(null);

            this.imageAttachButton.Visibility = ViewStates.Invisible;
            this.imagePreview.Visibility = ViewStates.Invisible;
            this.imageViewText.Visibility = ViewStates.Invisible;

            return;
        }

        protected override void OnActivityResult(int requestCode, [GeneratedEnum] Result resultCode, Intent data)
        {
            // resultCode is not used; the permission is checked again directly instead.
            if (requestCode == ACTION_MANAGE_OVERLAY_PERMISSION_REQUEST_CODE )
            {
                // If the user left the permission off, nothing is started and no error is shown.
                if (Settings.CanDrawOverlays(this) == true)
                {
                    if (ServiceInvoker.Instance.StartService(this) == ServiceState.Running)
                    {
                        String errLText = "Message sending session is in progress.\nComplete it or abort it before starting another session!";
                        this.errorLabel.Text = errLText;
                        errorLabelText = errLText;
                    }
                }
            }

            return;
        }
    }
}
