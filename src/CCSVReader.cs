using System.Collections.Generic;

namespace csv
{
	/// <summary>
	/// A CSV table: a header row, then comma-separated rows. The last column takes the rest of
	/// the line.
	/// </summary>
	public class CCSVReader
	{
		List<string> header = new List<string>();
		List<string[]> rows = new List<string[]>();

		public void load_csv(string text)
		{
			header.Clear();
			rows.Clear();
			foreach (string l in text.Split('\n')) {
				string line = l.TrimEnd('\r');
				if (line == string.Empty) {
					continue;
				}
				if (header.Count == 0) {
					header.AddRange(line.Split(','));
				}
				else {
					rows.Add(line.Split(',', header.Count));
				}
			}
		}

		public int num_row()
		{
			return rows.Count;
		}

		/// <summary>
		/// string.Empty for a column the table or the row does not have.
		/// </summary>
		public string value(int row, string column)
		{
			int i = header.IndexOf(column);
			return (i < 0 || rows[row].Length <= i) ? string.Empty : rows[row][i];
		}

		public int int_value(int row, string column)
		{
			return int.Parse(value(row, column));
		}
	}
}
