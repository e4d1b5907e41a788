/// <summary>
/// The language a recipe is generated for: RecipeConverter.GenerateCompileUnit's language 0, 1 and 2. Tokenizer keeps
/// a template library's "#if" section for the language whose name it gives.
/// </summary>
internal enum ParseCallback
{
	CSharp,
	CVI,
	VB
}
