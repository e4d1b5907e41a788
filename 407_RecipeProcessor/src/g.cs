/// <summary>
/// Names the recipe code looks for. Declared nowhere in the tree; chosen from their callers: seq is the attribute that
/// marks a template whose statements CodeDomRewriter copies into the run method instead of calling it, stp the
/// System.DateTime method that reads back the text of a date value.
/// </summary>
internal static class g
{
	public const string seq = "Inline";
	public const string stp = "Parse";
}
