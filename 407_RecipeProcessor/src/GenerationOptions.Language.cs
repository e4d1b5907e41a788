internal partial class GenerationOptions
{
	/// <summary>
	/// Holds which of CSharp, CVI or VB the recipe is generated for.
	/// </summary>
	private ParseCallback language;
}
