using NationalInstruments.Restricted.SourceModel;

namespace NationalInstruments.SourceModel
{
	/// <summary>
	/// Provides a service for determining <see cref="KindInfo"/> related rules for parent replacement.
	/// This is implemented via <see cref="IKindRegistry.QueryDoubleDispatchService{T}"/> because we need access to 2 kinds.
	/// </summary>
	public interface IParentReplacementPolicyService
	{
		/// <summary>
		/// Gets the parent replacement adoption policy.
		/// </summary>
		ParentReplacementAdoptionPolicy AdoptionPolicy { get; }
	}
}
