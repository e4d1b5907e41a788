using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.Compiler
{
	/// <summary>
	/// This struct should hold light-weight members and thus should not be directly serialized.
	/// If non-serializable, content needs to be added, modify the members and provide serialization and NIDeepCloneable implementations.
	/// </summary>
	[SuppressMessage("Microsoft.Quality", "CA1201", Justification = "Accessors are exposed via ISemanticAnalysisCustomizationTransforms.")]
	internal struct SemanticAnalysisCustomizationTransforms
	{
		/// <summary>
		/// Any of these may be null, meaning that phase has no custom transform.
		/// </summary>
		private readonly IDfirTransform _preBuildTransform;
		private readonly IDfirTransform _preSemanticAnalysisTransform;
		private readonly IDfirTransform _postSemanticAnalysisTransform;

		/// <summary>
		/// Constructs a new instance of the <see cref="SemanticAnalysisCustomizationTransforms"/> struct.
		/// </summary>
		/// <param name="preBuildTransform">A transform setting to be executed prior to the build phase of compilation.</param>
		/// <param name="preSemanticAnalysisTransform">A transform setting to be executed prior to the semantic analysis phase of compilation.</param>
		/// <param name="postSemanticAnalysisTransform">A transform setting to be executed after the semantic analysis phase of compilation has completed.</param>
		internal SemanticAnalysisCustomizationTransforms(IDfirTransform preBuildTransform, IDfirTransform preSemanticAnalysisTransform, IDfirTransform postSemanticAnalysisTransform)
		{
			_preBuildTransform = preBuildTransform;
			_preSemanticAnalysisTransform = preSemanticAnalysisTransform;
			_postSemanticAnalysisTransform = postSemanticAnalysisTransform;
		}

		/// <summary>
		/// Gets the transform to be called prior to build.
		/// </summary>
		public IDfirTransform PreBuildTransform => _preBuildTransform;

		/// <summary>
		/// Gets the transform to be called prior to semantic analysis.
		/// </summary>
		public IDfirTransform PreSemanticAnalysisTransform => _preSemanticAnalysisTransform;

		/// <summary>
		/// Gets the transform to be called after semantic analysis.
		/// </summary>
		public IDfirTransform PostSemanticAnalysisTransform => _postSemanticAnalysisTransform;

		/// <summary>
		/// Gets a value indicating whether or not this object is the default (all members are null).
		/// </summary>
		public bool IsDefault => _preBuildTransform == null && _preSemanticAnalysisTransform == null && _postSemanticAnalysisTransform == null;
	}
}
