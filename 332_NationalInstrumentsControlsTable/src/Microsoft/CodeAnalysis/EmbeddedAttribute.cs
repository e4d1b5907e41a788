namespace Microsoft.CodeAnalysis
{
	// <summary>Handles the vendored copy of the CodeAnalysis embedded attribute</summary>
	[global::System.AttributeUsage(
		global::System.AttributeTargets.Assembly |
		global::System.AttributeTargets.Class |
		global::System.AttributeTargets.Delegate |
		global::System.AttributeTargets.Enum |
		global::System.AttributeTargets.Interface |
		global::System.AttributeTargets.Struct,
		AllowMultiple = false)]
	internal sealed class EmbeddedAttribute : global::System.Attribute
	{
	}
}
