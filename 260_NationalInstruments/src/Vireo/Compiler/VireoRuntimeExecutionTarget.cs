using System;
using System.Collections.Generic;
using System.Linq;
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

    /// <summary>
    /// This runtime target holds no executables, so it has no clones.
    /// </summary>
    public IEnumerable<ITopLevelExecutable> GetCloneExecutables(string executableName, string compiledComponentName) => Enumerable.Empty<ITopLevelExecutable>();

    /// <summary>
    /// This runtime target holds no executables, so none matches.
    /// </summary>
    public IEnumerable<ITopLevelExecutable> FindExecutable(Func<ITopLevelExecutable, bool> predicate) => Enumerable.Empty<ITopLevelExecutable>();
  }
}
