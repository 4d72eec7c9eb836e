// Stand-in for Syncfusion.XlsIO, whose packages need a paid licence key: the members that the app
// calls, handing the reading of .xlsx and .xls files on to ExcelDataReader. Rows and columns are
// 1-based and counted from the sheet's first row and column.
using System.Globalization;
using System.Text;
using ExcelDataReader;

namespace Syncfusion.XlsIO
{
    public enum ExcelVersion { Xlsx }

    public interface IApplication
    {
        ExcelVersion DefaultVersion { get; set; }
        IWorkbooks Workbooks { get; }
    }

    public interface IWorkbooks
    {
        IWorkbook Open(Stream stream);
    }

    public interface IWorkbook
    {
        IReadOnlyList<IWorksheet> Worksheets { get; }
    }

    public interface IWorksheet
    {
        IRange UsedRange { get; }
        IRange this[int row, int column] { get; }
    }

    public interface IRange
    {
        int LastRow { get; }
        int LastColumn { get; }
        string Value { get; }
    }

    public sealed class ExcelEngine : IDisposable, IApplication, IWorkbooks
    {
        public IApplication Excel => this;
        public ExcelVersion DefaultVersion { get; set; }
        public IWorkbooks Workbooks => this;

        public IWorkbook Open(Stream stream)
        {
            // .xls files name their text's code page, which .NET has only through this provider.
            Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
            var sheets = new List<IWorksheet>();
            // The stream stays the caller's: reading the workbook does not close it.
            using var reader = ExcelReaderFactory.CreateReader(stream, new ExcelReaderConfiguration { LeaveOpen = true });
            do
            {
                var rows = new List<string[]>();
                while (reader.Read())
                    rows.Add(Enumerable.Range(0, reader.FieldCount)
                        .Select(column => Convert.ToString(reader.GetValue(column), CultureInfo.InvariantCulture) ?? string.Empty).ToArray());
                sheets.Add(new Worksheet(rows));
            } while (reader.NextResult());
            return new Workbook(sheets);
        }

        public void Dispose() { }
    }

    sealed record Workbook(IReadOnlyList<IWorksheet> Worksheets) : IWorkbook;

    sealed record Cell(string Value, int LastRow = 0, int LastColumn = 0) : IRange;

    sealed class Worksheet : IWorksheet
    {
        readonly List<string[]> rows;

        public Worksheet(List<string[]> rows)
        {
            this.rows = rows;
            int lastRow = rows.FindLastIndex(row => row.Any(value => value.Length > 0)) + 1;
            int lastColumn = rows.Select(row => Array.FindLastIndex(row, value => value.Length > 0) + 1).DefaultIfEmpty(0).Max();
            UsedRange = new Cell(string.Empty, lastRow, lastColumn);
        }

        public IRange UsedRange { get; }

        public IRange this[int row, int column] =>
            new Cell(row <= rows.Count && column <= rows[row - 1].Length ? rows[row - 1][column - 1] : string.Empty);
    }
}

namespace Syncfusion.XlsIO.Implementation
{
    public static class RangeImpl
    {
        // Column letters to a 1-based index: A = 1, Z = 26, AB = 28.
        public static int GetColumnIndex(string columnName) =>
            columnName.ToUpperInvariant().Aggregate(0, (index, letter) => index * 26 + letter - 'A' + 1);
    }
}
