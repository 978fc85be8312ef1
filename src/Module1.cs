/*
 * Transforms strings by XOR, either with one integer key or with a repeating string key, so
 * running the same key over the output again restores the input.
 */
using System;
using System.Linq;
using System.Text;
using System.Runtime;
internal partial class Module1
{
	public static string SERT(string text, int key)
	{
		// Returns null unless the caller's assembly has the same full name as this assembly.
		if (!System.Reflection.Assembly.GetExecutingAssembly().FullName.Equals(System.Reflection.Assembly.GetCallingAssembly().FullName))
		{
			return null;
		}
		var x = new StringBuilder();
		string source = text;
		for (int index = 0; index < source.Length; index++)
		{
			char current = source[index];
			// The XOR result is cast to char, so only the low 16 bits of key affect the output.
			x.Append((char) (current ^ key));
		}
		return x.ToString();
	}
	public static string XorWithKey(string text, string key)
	{
		var e = new StringBuilder();
		for (int n = 0; n < text.Length; n++)
		{
			char qf = text[n];
			// Key characters repeat by position: with a three-character key, text index 4 uses
			// key[1].
			int x = n % key.Length;
			uint @as = key[x];
			char cf = (char) (qf ^ @as);
			e.Append(cf);
		}
		return e.ToString();
	}

	public static string XorWithKeyAlt(string text, string key)
	{
		var e = new StringBuilder();
		for (int n = 0; n < text.Length; n++)
		{
			char qf = text[n];
			int x = n % key.Length;
			uint @as = key[x];
			char cf = (char) (qf ^ @as);
			e.Append(cf);
		}
		return e.ToString();
	}
}
