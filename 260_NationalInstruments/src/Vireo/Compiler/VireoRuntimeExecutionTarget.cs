using NationalInstruments.Composition;
using NationalInstruments.DataTypes;
using NationalInstruments.ExecutionFramework;

namespace NationalInstruments.Vireo.Compiler
{
  // Add a Runtime Execution Target for execution tests
  internal class VireoRuntimeExecutionTarget : IRuntimeExecutionTarget, IProvideTargetTypeSerializer, IProvideApplicationReference
  {
    /// <summary>
    /// Any access to Host throws, so callers must not reach the composition host through this
    /// target.
    /// </summary>
    public ICompositionHost Host => throw new System.NotImplementedException();

    public void Uninitialize()
    {
      // Do nothing
    }

    public ITargetTypeSerializer TargetTypeSerializer => null;

    public IApplicationReferenceProvider ApplicationReferenceProvider => null;
  }
}
