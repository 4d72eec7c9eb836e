using MarutiSandeshaVaahaka;
using Xunit;

namespace Tests;

public class JobTests
{
    /// <summary>
    /// These are verbatim strings, so each \n stays a backslash and an n, matching label text as
    /// Device.Text reads it from one screen line.
    /// </summary>
    const string ColumnError = @"Either the ColumnName is invalid or the excel file doesn't have this column!\n";
    const string SessionInProgress = @"Message sending session is in progress.\nComplete it or abort it before starting another session!";

    // Sends to every number of the open session, giving the numbers as the panel shows them.
    static List<string> SendAll(Device app, List<string> handedOver = null)
    {
        var numbers = new List<string>();
        // A send button that is missing (View gives null) or disabled ends the loop. The loop
        // therefore stops after the last number or once the panel is gone.
        while (!(app.View("widget_send_button") ?? "disabled").Contains("disabled"))
        {
            var shown = app.Do("tap widget_send_button");
            handedOver?.Add(shown);
            var label = app.Text("sendMsgLabel");
            if (label.StartsWith("Sending message"))
                numbers.Add(label[(label.IndexOf(@"\nto ") + 5)..]);
        }
        return numbers;
    }

    [Fact]
    public void Picking_a_spreadsheet_asks_the_storage_permission_then_the_file_and_cancelling_clears_it()
    {
        var app = new Device();
        // Denying the storage permission makes the picker throw before it asks for a path, so the
        // file question never appears and no file is set.
        var shown = app.Do("tap select_excel_button", "n");
        Assert.Contains("PermissionException", shown);
        Assert.DoesNotContain("Choose a excel file", shown);
        Assert.Equal("", app.Text("fileNameLabel"));

        shown = app.Do("tap select_excel_button", "y", Device.Data("contacts.xlsx"));
        Assert.Contains("READ_EXTERNAL_STORAGE", shown);
        Assert.Equal("SelectedFileName: contacts.xlsx", app.Text("fileNameLabel"));

        // The permission is now granted, so the only question is the path, and an empty answer
        // cancels and clears the earlier choice.
        app.Do("tap select_excel_button", "");
        Assert.Equal("", app.Text("fileNameLabel"));
        app.Do("type excelColumnNameTextBox B");
        app.Do("type countryCodeTextBox 91");
        app.Do("tap send_button");
        Assert.Equal(@"Excel file has not been selected!\n", app.Text("errorLabel"));
    }

    [Fact]
    public void Valid_inputs_fill_the_user_input_and_open_the_message_options()
    {
        var app = new Device();
        app.Do("tap send_button");
        // With nothing filled in, all three errors appear together in this order.
        Assert.Equal(@"Excel file has not been selected!\nCountryCode is empty!\nColumnName is empty!\n", app.Text("errorLabel"));

        // Lower-case column letters are kept as typed, while the country code is trimmed of its
        // spaces.
        app.OpenOptions(column: "c", code: " 91 ");
        Assert.StartsWith("== MsgOptionsActivity ==", app.Screen());
        Assert.Equal("c", UserInputState.Instance.ColumnName);
        Assert.Equal("91", UserInputState.Instance.CountryCode);
        Assert.Equal("contacts.xlsx", UserInputState.Instance.ExcelFileResult.FileName);
    }

    [Fact]
    public void Column_must_be_letters_within_the_first_sheets_used_columns_and_the_code_an_exact_key()
    {
        var app = new Device().PickFile("contacts.xlsx");
        // The second sheet uses columns A to F, the first only A to C.
        foreach (var (column, code, error) in new[] { ("A1", "91", ColumnError), ("D", "91", ColumnError), ("B", "+91", @"CountryCode is invalid!\n"), ("B", "091", @"CountryCode is invalid!\n") })
        {
            // Each case reuses the same picked file, and every refusal must leave the main screen
            // open.
            app.Do("type excelColumnNameTextBox " + column);
            app.Do("type countryCodeTextBox " + code);
            app.Do("tap send_button");
            Assert.Equal(error, app.Text("errorLabel"));
            Assert.StartsWith("== Maruti Sandesha Vaahaka ==", app.Screen());
        }
    }

    [Fact]
    public void The_message_type_switches_the_label_and_image_controls_and_all_is_kept_on_return()
    {
        var app = new Device().OpenOptions();
        Assert.Contains("checked", app.View("WhatsappTextMsgRadioButton"));
        Assert.Equal("Enter the message:", app.Text("MessageEditBoxLabel"));
        Assert.Contains("hidden", app.View("ImageAttachButton"));

        app.Do("tap WhatsappImageMsgRadioBtn");
        Assert.DoesNotContain("checked", app.View("WhatsappTextMsgRadioButton"));
        Assert.Equal("Enter a short caption for the image:", app.Text("MessageEditBoxLabel"));
        Assert.DoesNotContain("hidden", app.View("ImageAttachButton"));
        app.Do("tap ImageAttachButton", Device.Data("photo.png"));
        Assert.EndsWith("image=photo.png 1x1", app.View("ImagePreview"));
        Assert.Contains("hidden", app.View("NoImageText"));
        app.Do("type UserMessageTextBox Our new shop");

        // Going back and tapping send again reopens the options, which keep the type, the text and
        // the image.
        app.Do("back");
        app.Do("tap send_button");
        Assert.Contains("checked", app.View("WhatsappImageMsgRadioBtn"));
        Assert.Equal("Our new shop", app.Text("UserMessageTextBox"));
        Assert.EndsWith("image=photo.png 1x1", app.View("ImagePreview"));

        // An empty answer to the image picker removes the image and brings back the no-image text.
        app.Do("tap ImageAttachButton", "");
        Assert.DoesNotContain("image=", app.View("ImagePreview"));
        Assert.DoesNotContain("hidden", app.View("NoImageText"));
        // A camera-sized photo is decoded at a fraction of its size: the preview is not laid out,
        // so the upright screen (1080x2400) bounds it.
        app.Do("tap ImageAttachButton", Device.Data("camera.png"));
        Assert.EndsWith("image=camera.png 2016x1512", app.View("ImagePreview"));
        // Switching to SMS restores the text label and hides the preview.
        app.Do("tap SMSRadioButton");
        Assert.Equal("Enter the message:", app.Text("MessageEditBoxLabel"));
        Assert.Contains("hidden", app.View("ImagePreview"));
    }

    [Fact]
    public void A_session_needs_a_message_or_image_and_the_overlay_permission_and_starts_once()
    {
        var app = new Device().OpenOptions();
        foreach (var type in new[] { "SMSRadioButton", "WhatsappTextMsgRadioButton" })
        {
            app.Do("tap " + type);
            app.Do("tap SendButton");
            // Both text types refuse an empty message. With no image and no text, the image type
            // reports only the missing image, and that error has no trailing \n.
            Assert.Equal(@"Message is empty!\n", app.Text("ErrorLabel"));
        }
        app.Do("tap WhatsappImageMsgRadioBtn");
        app.Do("tap SendButton");
        Assert.Equal("Image is not selected!", app.Text("ErrorLabel"));

        app.Do("tap WhatsappTextMsgRadioButton");
        app.Do("type UserMessageTextBox Hello");
        // Refusing the overlay permission leaves no panel and no running service, and the next tap
        // asks again.
        Assert.Contains("display over other apps", app.Do("tap SendButton", "n"));
        Assert.DoesNotContain("floating panel", app.Screen());
        Assert.False(ServiceInvoker.Instance.IsServiceRunning());

        app.Do("tap SendButton", "y");
        Assert.Contains("floating panel", app.Screen());
        Assert.Equal("", app.Text("ErrorLabel"));
        // A second start while the session runs is refused and adds no second panel.
        app.Do("tap SendButton");
        Assert.Equal(SessionInProgress, app.Text("ErrorLabel"));
        Assert.Single(app.Screen().Split('\n'), line => line.StartsWith("-- floating panel"));
    }

    [Fact]
    public void The_panel_sends_each_valid_number_once_then_close_ends_the_session()
    {
        var app = new Device().OpenOptions();
        app.Do("tap SMSRadioButton");
        app.StartSession("Hello");
        // The drag moves the panel, and the panel's header on the screen shows its new position.
        app.Do("drag linear_layout_btn 30 -40");
        Assert.Contains("-- floating panel at x=30 y=-40 --", app.Screen());

        var handedOver = new List<string>();
        var numbers = SendAll(app, handedOver);
        // The header, the blank row, the row of letters and the repeats are dropped.
        Assert.Equal(new[] { "+919876543210", "+14155550123", "+9198450-12345" }.Order(), numbers.Order());
        Assert.Equal(@"Sending message (3/3)\nto " + numbers[2], app.Text("sendMsgLabel"));
        Assert.Contains("disabled", app.View("widget_send_button"));
        Assert.Equal("Close", app.Text("widget_close_button"));
        // The first hand-over is an SMS intent to the first number, carrying the message as
        // sms_body.
        Assert.Contains("act=android.intent.action.SENDTO dat=smsto:" + numbers[0], handedOver[0]);
        Assert.Contains("sms_body=Hello", handedOver[0]);

        app.Do("tap widget_close_button");
        Assert.DoesNotContain("floating panel", app.Screen());
        Assert.False(ServiceInvoker.Instance.IsServiceRunning());
        app.Do("back");
        app.Do("back");
        // Storage access is already granted on this device, so only the path is asked. The overlay
        // permission is granted too, so SendButton starts a session without a question.
        app.PickFile("contacts.xls", asksPermission: false);
        Assert.Equal("SelectedFileName: contacts.xls", app.Text("fileNameLabel"));
        app.Do("tap send_button");
        app.Do("tap SendButton");
        Assert.Contains("floating panel", app.Screen());
    }

    [Fact]
    public void A_running_session_refuses_another_spreadsheet_or_image()
    {
        var app = new Device().OpenOptions();
        app.Do("tap WhatsappImageMsgRadioBtn");
        app.Do("tap ImageAttachButton", Device.Data("photo.png"));
        app.StartSession("Caption");
        // The refusal comes before any picker question, so the queued path is never used and the
        // earlier photo stays.
        Assert.DoesNotContain("?", app.Do("tap ImageAttachButton", Device.Data("contacts.xls")));
        Assert.Equal(@"Message sending session is in progress. \nCannot select image now!", app.Text("ErrorLabel"));
        Assert.EndsWith("image=photo.png 1x1", app.View("ImagePreview"));

        app.Do("back");
        Assert.DoesNotContain("?", app.Do("tap select_excel_button", Device.Data("contacts.xls")));
        Assert.Equal(@"Message sending session is in progress. \nCannot select another file now!", app.Text("errorLabel"));
        Assert.Equal("SelectedFileName: contacts.xlsx", app.Text("fileNameLabel"));
    }

    [Fact]
    public void Both_formats_give_the_same_numbers_and_a_column_without_numbers_says_so()
    {
        // +14155550123 keeps its own code whatever country code is given, and 98450-12345 keeps
        // its hyphen. The .xls file gives the same numbers as the .xlsx.
        var app = new Device().OpenOptions(file: "contacts.xls", code: "44");
        app.StartSession("Hello");
        Assert.Equal(new[] { "+449876543210", "+14155550123", "+4498450-12345" }.Order(), SendAll(app).Order());

        app = new Device().OpenOptions(column: "A");
        app.StartSession("Hello");
        // Column A holds no phone numbers. The first tap shows the no-numbers label, disables the
        // button and hands nothing to another app, as no "->" line is printed.
        var shown = app.Do("tap widget_send_button");
        Assert.Equal("No valid phone numbers in this list!", app.Text("sendMsgLabel"));
        Assert.Contains("disabled", app.View("widget_send_button"));
        Assert.DoesNotContain("->", shown);
    }

    [Fact]
    public void WhatsApp_text_opens_the_app_link_with_the_message_escaped_or_the_web_link_without_the_app()
    {
        var app = new Device().OpenOptions();
        app.StartSession("Hi & 50% off?");
        // The message is percent-encoded: a space as %20, & as %26, % as %25 and ? as %3F.
        Assert.Contains("-> com.whatsapp opens Intent { act=android.intent.action.VIEW dat=whatsapp://send?phone=+919876543210&force=true&text=Hi%20%26%2050%25%20off%3F",
            app.Do("tap widget_send_button"));

        app = new Device(hasWhatsApp: false).OpenOptions();
        app.StartSession("Hi");
        // Without WhatsApp installed, the web link is opened instead. The space after the text is
        // where the printed intent's data ends.
        Assert.Contains("dat=https://api.whatsapp.com/send?phone=+919876543210&force=true&text=Hi ", app.Do("tap widget_send_button"));
    }

    [Fact]
    public void WhatsApp_image_is_shared_to_whatsapp_with_the_jid_the_file_providers_uri_and_the_caption()
    {
        var app = new Device().OpenOptions();
        app.Do("tap WhatsappImageMsgRadioBtn");
        app.Do("tap ImageAttachButton", Device.Data("photo.png"));
        app.StartSession("Our new shop");
        var shown = app.Do("tap widget_send_button");
        Assert.Contains("-> com.whatsapp opens Intent { act=android.intent.action.SEND pkg=com.whatsapp typ=image/png ", shown);
        // The jid is the number without its plus sign. The image goes as a file-provider content
        // URI made of the provider's root followed by the file's full path.
        Assert.Contains("jid=919876543210@s.whatsapp.net", shown);
        Assert.Contains("android.intent.extra.STREAM=content://com.example.marutisandeshavaahaka.fileprovider/root" + Device.Data("photo.png"), shown);
        Assert.Contains("android.intent.extra.TEXT=Our new shop", shown);
    }

    [Fact]
    public void Analytics_count_each_message_and_each_session_as_completed_or_incomplete()
    {
        var app = new Device().OpenOptions();
        app.Do("tap SMSRadioButton");
        app.StartSession("Hello");
        // Closing before any message is sent reports no analytics.
        Assert.DoesNotContain("analytics", app.Do("tap widget_close_button"));

        app.Do("tap SendButton");
        var first = app.Do("tap widget_send_button");
        // Only the first message of a session counts the session as well as the message.
        Assert.Contains("analytics: SMS_MsgCount", first);
        Assert.Contains("analytics: Total_SMS_MsgSessions", first);
        var second = app.Do("tap widget_send_button");
        Assert.Contains("analytics: SMS_MsgCount", second);
        Assert.DoesNotContain("Sessions", second);
        // Closing after 2 of the 3 messages reports the session as incomplete.
        Assert.Contains("analytics: Incomplete_SMS_MsgSessions", app.Do("tap widget_close_button"));

        app.Do("back");
        app.Do("tap WhatsappTextMsgRadioButton");
        app.Do("tap SendButton");
        var shown = new List<string>();
        SendAll(app, shown);
        Assert.Equal(3, shown.Count(step => step.Contains("analytics: WhatsApp_Text_MsgCount")));
        // The third and last send marks the session completed, so closing afterwards reports
        // nothing incomplete.
        Assert.Contains("analytics: Completed_WhatsApp_Text_MsgSessions", shown[2]);
        Assert.DoesNotContain("Incomplete", app.Do("tap widget_close_button"));
    }

    [Fact]
    public void Both_screens_keep_their_inputs_through_a_rotation()
    {
        var app = new Device().PickFile("contacts.xlsx");
        app.Do("type excelColumnNameTextBox B");
        app.Do("type countryCodeTextBox 999");
        app.Do("tap send_button");
        // The rotation must leave every view of the main screen exactly as it was, the shown error
        // included.
        var before = app.Screen();
        app.Do("rotate");
        Assert.Equal(before, app.Screen());
        Assert.Equal(@"CountryCode is invalid!\n", app.Text("errorLabel"));

        app.Do("type countryCodeTextBox 91");
        app.Do("tap send_button");
        app.Do("tap WhatsappImageMsgRadioBtn");
        app.Do("tap ImageAttachButton", Device.Data("photo.png"));
        app.Do("type UserMessageTextBox Our new shop");
        // The same holds on the options screen with the image type, a picked image and a caption.
        before = app.Screen();
        app.Do("rotate");
        Assert.Equal(before, app.Screen());
        Assert.Contains("checked", app.View("WhatsappImageMsgRadioBtn"));
    }
}
