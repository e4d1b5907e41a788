/// <summary>
/// Stand-in for the helper that held this assembly's hidden strings. The code hides some of its strings from a reader
/// and this tree decodes none: each string comes back as the code gives it, so the places that use a hidden string
/// (names, keys and formats) see it as it stands.
/// </summary>
internal static class LiteralStrings
{
	public static string a(string text)
	{
		return text;
	}

	public static string ConditionString(string text)
	{
		return text;
	}
}
