using System.Collections.Generic;
using System.Text.RegularExpressions;

/// <summary>
/// Licence key: five groups of five of A-Z and 0-9 joined by '-', verified by the native library.
/// </summary>
public class CLicenseKey
{
	Regex format;

	public void init()
	{
		format = new Regex("^[A-Z0-9]{5}(-[A-Z0-9]{5}){4}$");
	}

	public bool is_correct_format(string key)
	{
		return format.IsMatch(key);
	}

	public List<string> split(string key)
	{
		return new List<string>(key.Split('-'));
	}

	public bool verify(string key)
	{
		return is_correct_format(key) && CRLDGeneratorDll.verify_ibkey(key) == 1;
	}
}
