// Stand-in for Microsoft Excel's COM interop (namespace Excel), a host program that cannot be had here: only the
// members ToolExcel and RobotScript call.  A workbook is a tab-delimited text file: each line "Name<TAB>Value"
// names a cell, a line "[SheetName]" starts the next worksheet.  Values that read as numbers are doubles.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace Excel
{
	public enum XlPlatform { xlMacintosh = 1, xlWindows = 2, xlMSDOS = 3 }

	public class Range
	{
		private Dictionary<string, object> Cells;
		private string Name;
		internal Range(Dictionary<string, object> C, string N) { Cells = C; Name = N; }
		public object Value2 { get { object v; return Cells.TryGetValue(Name, out v) ? v : null; } set { Cells[Name] = value; } }
		/// <summary>
		/// Non-string values are converted to double here, whereas Excel keeps the type it is
		/// given.
		/// </summary>
		public void set_Value(object RangeValueDataType, object Value) { Cells[Name] = Value is string ? Value : (object)Convert.ToDouble(Value); }
	}

	public class Worksheet
	{
		public string Name;
		internal Dictionary<string, object> Cells = new Dictionary<string, object>();
		/// <summary>
		/// Cell2 is ignored and Cell1 is used as a plain cell-name key, whereas Excel resolves both
		/// into an address range.
		/// </summary>
		public Range get_Range(object Cell1, object Cell2) { return new Range(Cells, Convert.ToString(Cell1)); }
	}

	public class Sheets
	{
		internal List<Worksheet> L = new List<Worksheet>();
		public int Count { get { return L.Count; } }
		public object this[object Index] { get { return L[Convert.ToInt32(Index) - 1]; } }
	}

	public class Workbook
	{
		public string Name;
		public Sheets Worksheets = new Sheets();
		internal Workbooks Owner;

		/// <summary>
		/// SaveChanges and Filename are ignored; unlike Excel, this stub never writes anything back
		/// to disk.
		/// </summary>
		public void Close(object SaveChanges, object Filename, object RouteWorkbook) { Owner.L.Remove(this); }
	}

	public class Workbooks
	{
		internal List<Workbook> L = new List<Workbook>();
		public int Count { get { return L.Count; } }
		public Workbook this[object Index] { get { return L[Convert.ToInt32(Index) - 1]; } }

		public Workbook Open(string Filename, object UpdateLinks, object ReadOnly, object Format, object Password, object WriteResPassword,
			object IgnoreReadOnlyRecommended, object Origin, object Delimiter, object Editable, object Notify, object Converter,
			object AddToMru, object Local, object CorruptLoad)
		{
			Workbook WB = new Workbook();
			WB.Name = Path.GetFileName(Filename);
			WB.Owner = this;
			Worksheet WS = null;
			foreach (string Line in File.ReadAllLines(Filename))
			{
				if (WS == null || (Line.StartsWith("[") && Line.EndsWith("]")))
				{
					WS = new Worksheet();
					WS.Name = Line.StartsWith("[") ? Line.Trim('[', ']') : "Sheet1";
					WB.Worksheets.L.Add(WS);
					if (Line.StartsWith("[")) continue;
				}
				string[] F = Line.Split('\t');
				if (F.Length < 2 || F[0].Length == 0) continue;
				double d;
				WS.Cells[F[0]] = double.TryParse(F[1], NumberStyles.Float, CultureInfo.InvariantCulture, out d) ? (object)d : F[1];
			}
			L.Add(WB);
			return WB;
		}

		public void Close() { L.Clear(); }
	}

	public class ApplicationClass
	{
		public bool Visible, DisplayAlerts = true;
		public int Hwnd;
		public Workbooks Workbooks = new Workbooks();
		public Workbook ActiveWorkbook { get { return Workbooks.Count == 0 ? null : Workbooks[Workbooks.Count]; } }
		public Sheets Worksheets { get { return ActiveWorkbook.Worksheets; } }
		public object ActiveSheet { get { return Worksheets[1]; } }
		public void Quit() { Workbooks.Close(); }
	}
}
