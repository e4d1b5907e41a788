/// <summary>
/// The tags that CodeDomAnnotations stores on CodeDOM objects for the C++ generator. Their values stand nowhere in the
/// tree; the annotations only store and hand on what their callers give.
/// </summary>
internal partial class CodeDomAnnotations
{
	public enum TypeReferenceTag
	{
	}

	public enum CastTag
	{
	}

	public enum NoArgInvokeTag
	{
	}
}
