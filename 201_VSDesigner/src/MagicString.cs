// Stand-in for the table of hidden strings that CviProject reads (section keys, file types, run-time settings, its
// format and patterns). The table hides its text from a reader and is not in the tree: no text is put in its place,
// and every entry is an empty string.
internal sealed class MagicString
{
	private MagicString()
	{
	}

	internal static readonly string STR0 = string.Empty;
	internal static readonly string STR1 = string.Empty;
	internal static readonly string STR2 = string.Empty;
	internal static readonly string STR16 = string.Empty;
	internal static readonly string STR19 = string.Empty;
	internal static readonly string STR22 = string.Empty;
	internal static readonly string STR23 = string.Empty;
	internal static readonly string STR25 = string.Empty;
	internal static readonly string STR28 = string.Empty;
	internal static readonly string STR33 = string.Empty;
}
