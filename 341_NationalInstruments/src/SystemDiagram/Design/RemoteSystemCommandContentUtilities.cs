using NationalInstruments.Composition;
using NationalInstruments.MetaDiagram.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.SystemManagement;

namespace NationalInstruments.SystemDiagram.Design
{
  /// <summary>
  /// Utilities for registering general purpose management of remote systems within SDS
  /// </summary>
  public static class RemoteSystemCommandContentUtilities
  {
    /// <summary>
    /// Registers services for the management of a remote system
    /// </summary>
    /// <param name="host">The composition host.</param>
    /// <param name="helper">The helper used to register services by kind.</param>
    public static void RegisterRemoteSystemManagementServices<TRootKind, TSystemControllerKind>(ICompositionHost host,
      IProcessServiceBuilderHelper helper)
      where TRootKind: ProcessKind
      where TSystemControllerKind: ProcessKind
    {
      helper.RegisterService<CommandContentService, TRootKind>(new RemoteSystemCommandContentService());
      helper.RegisterService<ILockStatusProvider, TRootKind>(new RemoteSystemOperationLockStatusProvider());
      // The host is passed in so the access information service can reach composed parts.
      helper.RegisterService<IRemoteSystemAccessInformationService, TSystemControllerKind>(new RemoteSystemAccessInformationService(host));
    }
  }
}
