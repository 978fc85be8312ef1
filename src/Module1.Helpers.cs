/*
 * Static helpers: a character XOR that only answers callers from its own assembly, a file reader
 * that returns "" for a missing file, and a folder-plus-file path resolver.
 */
using System;
using System.IO;
using System.Reflection;
using System.Text;

internal partial class Module1
{
	public static string XorDecode(string text, int key)
	{
		// A call from any other assembly gets null instead of the decoded text.
		bool flag = !Assembly.GetExecutingAssembly().FullName.Equals(Assembly.GetCallingAssembly().FullName);
		string result;
		if (flag)
		{
			result = null;
		}
		else
		{
			StringBuilder stringBuilder = new StringBuilder();
			int num = 0;
			while (num < text.Length)
			{
				char value = text[num];
				// Only the low 16 bits of key count, and the same key reverses the change, e.g.
				// 'A' (65) with key 1 gives '@' (64).
				stringBuilder.Append((char)(value ^ key));
				num++;
			}
			result = stringBuilder.ToString();
		}
		return result;
	}

	/// <summary>The file's text, or "" when it is missing.</summary>
	public static string OpenFile(string file)
	{
		return File.Exists(file) ? File.ReadAllText(file) : "";
	}

	public static string FullPath(string folder, string file)
	{
		// A rooted file replaces folder, and relative results resolve against the current
		// directory.
		return Path.GetFullPath(Path.Combine(folder, file));
	}
}
