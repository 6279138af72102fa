// A small working replacement for Easy Save 2: values are kept in a file of plain "key=value"
// lines, at the path that ES2.path names.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

public static class ES2
{
	public static string path = "save.txt";

	static Dictionary<string, string> Read()
	{
		Dictionary<string, string> values = new Dictionary<string, string>();
		if (File.Exists(path))
		{
			foreach (string line in File.ReadAllLines(path))
			{
				int split = line.IndexOf('=');
				values[line.Substring(0, split)] = line.Substring(split + 1);
			}
		}
		return values;
	}

	public static void Save<T>(T value, string key)
	{
		Dictionary<string, string> values = Read();
		values[key] = System.Convert.ToString(value, CultureInfo.InvariantCulture);
		File.WriteAllLines(path, values.Select(pair => pair.Key + "=" + pair.Value));
	}

	public static T Load<T>(string key)
	{
		return (T)System.Convert.ChangeType(Read()[key], typeof(T), CultureInfo.InvariantCulture);
	}

	public static bool Exists(string key)
	{
		return Read().ContainsKey(key);
	}
}
