using System.Reflection;
using MarutiSandeshaVaahaka;
using StandIn;
using Xunit;

// The app's state is process-wide, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests;

// The app on a new stand-in phone, driven as the start command drives it: commands, and answers to
// the phone's questions; what it shows is read back from the screen and from what the phone printed.
sealed class Device : TextReader
{
    // The app's static fields as they were before any test ran.
    static readonly Dictionary<FieldInfo, object> firstState = typeof(MainActivity).Assembly.GetTypes()
        .Where(type => !type.ContainsGenericParameters)
        .SelectMany(type => type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
        .Where(field => !field.IsLiteral && !field.IsInitOnly)
        .ToDictionary(field => field, field => field.GetValue(null));

    readonly Queue<string> answers = new();
    readonly StringWriter output = new();
    readonly Phone phone;

    public Device(bool hasWhatsApp = true)
    {
        // A new process: the app's static state starts afresh.
        foreach (var (field, value) in firstState)
            field.SetValue(null, value);
        phone = new Phone(typeof(MainActivity).Assembly, this, output, hasWhatsApp);
        phone.Boot(typeof(MainActivity));
    }

    public static string Data(string file) => Path.Combine(AppContext.BaseDirectory, "data", file);

    public override string ReadLine() => answers.TryDequeue(out var answer) ? answer : null;

    // Runs a command, answering its questions in order, and gives what the phone printed meanwhile.
    public string Do(string command, params string[] replies)
    {
        int start = output.GetStringBuilder().Length;
        answers.Clear();
        foreach (var reply in replies)
            answers.Enqueue(reply);
        phone.Execute(command);
        return output.ToString()[start..];
    }

    public string Screen()
    {
        int start = output.GetStringBuilder().Length;
        phone.ShowScreen();
        return output.ToString()[start..];
    }

    // A view's line on the screen: its id, kind, text and state.
    public string View(string id) => Screen().Split('\n').FirstOrDefault(line => line.StartsWith("  " + id + " "));

    public string Text(string id)
    {
        var line = View(id);
        return line[(line.IndexOf('"') + 1)..line.LastIndexOf('"')];
    }

    public Device PickFile(string file, bool asksPermission = true)
    {
        Do("tap select_excel_button", asksPermission ? new[] { "y", Data(file) } : new[] { Data(file) });
        return this;
    }

    public Device OpenOptions(string column = "B", string code = "91", string file = "contacts.xlsx")
    {
        PickFile(file);
        Do("type excelColumnNameTextBox " + column);
        Do("type countryCodeTextBox " + code);
        Do("tap send_button");
        return this;
    }

    public Device StartSession(string message)
    {
        Do("type UserMessageTextBox " + message);
        Do("tap SendButton", "y");
        return this;
    }
}
