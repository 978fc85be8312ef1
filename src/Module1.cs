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
		var builder = new StringBuilder();
		for (int index = 0; index < text.Length; index++)
		{
			char current = text[index];
			// The XOR result is cast to char, so only the low 16 bits of key affect the output.
			builder.Append((char) (current ^ key));
		}
		return builder.ToString();
	}
	public static string XorWithKey(string text, string key)
	{
		var builder = new StringBuilder();
		for (int n = 0; n < text.Length; n++)
		{
			char current = text[n];
			// Key characters repeat by position: with a three-character key, text index 4 uses
			// key[1].
			int keyIndex = n % key.Length;
			uint keyChar = key[keyIndex];
			char xored = (char) (current ^ keyChar);
			builder.Append(xored);
		}
		return builder.ToString();
	}

	public static string XorWithKeyAlt(string text, string key)
	{
		var builder = new StringBuilder();
		for (int n = 0; n < text.Length; n++)
		{
			char current = text[n];
			int keyIndex = n % key.Length;
			uint keyChar = key[keyIndex];
			char xored = (char) (current ^ keyChar);
			builder.Append(xored);
		}
		return builder.ToString();
	}
}
