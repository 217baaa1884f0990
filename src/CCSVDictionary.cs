using System.Collections.Generic;

namespace csvdictionary
{
	/// <summary>
	/// The language table: key,value.
	/// </summary>
	public static class CCSVDictionary
	{
		static Dictionary<string, string> dic = new Dictionary<string, string>();

		public static void load_csv(string text)
		{
			csv.CCSVReader reader = new csv.CCSVReader();
			reader.load_csv(text);
			dic.Clear();
			for (int i = 0; i < reader.num_row(); i++) {
				dic[reader.value(i, "key")] = reader.value(i, "value");
			}
		}

		/// <summary>
		/// string.Empty for a missing key.
		/// </summary>
		public static string value(string key)
		{
			string v;
			return dic.TryGetValue(key, out v) ? v : string.Empty;
		}
	}
}
