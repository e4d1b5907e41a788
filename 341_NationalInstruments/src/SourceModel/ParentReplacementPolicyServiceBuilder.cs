using System.ComponentModel.Composition;

namespace NationalInstruments.SourceModel
{
  /// <summary>
  /// Exports the IParentReplacementService with settings for ParentReplacementAdoptionPolicy.AlwaysReparent.
  /// </summary>
  [ProcessServiceBuilder("http://www.ni.com/SystemDesigner/SystemModelCore")]
  [PartCreationPolicy(CreationPolicy.Shared)]
  internal sealed class ParentReplacementPolicyServiceBuilder : IProcessServiceBuilder
  {
    /// <summary>
    /// Builds IParentReplacementService service .
    /// </summary>
    /// <param name="helper">Helper to construct and export services.</param>
    public void Build(IProcessServiceBuilderHelper helper)
    {
      // Registers the AlwaysReparent policy for processes of the SystemModelCore namespace named
      // in the attribute.
      helper.RegisterService<IParentReplacementPolicyService, ProcessKind>(new ParentReplacementPolicyService(ParentReplacementAdoptionPolicy.AlwaysReparent));
    }
  }
}
