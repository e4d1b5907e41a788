using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using System.Threading.Tasks;

namespace NationalInstruments.Restricted.SystemManagement
{
  /// <summary>
  /// Provides an API for deploying property value updates of a SystemModelContent to its backing hardware.
  /// </summary>
  internal interface ISystemModelContentUpdateDeployer
  {
    /// <summary>
    /// Asynchronously writes a new property value to the given content's remote target. Currently the only
    /// way to write a value to a hardware's remote target is to use deployment framework. This framework
    /// requires a SymbolValueUpdate in order to write a value to the remote. This is a concrete example of
    /// how to use this framework.
    /// </summary>
    /// <typeparam name="T">The type of the SystemModelContent's property symbol.</typeparam>
    /// <param name="content">The SystemModelContent to write a new property value to on the remote device.</param>
    /// <param name="symbol">The DynamicPropertySymbol to write.</param>
    /// <param name="value">The value that should be written.</param>
    /// <returns>The result of the deployment.</returns>
    Task<DeploymentResult> DeploySymbolValueUpdateAsync<T>(ISystemModelContent content, DynamicPropertySymbol<T> symbol, T value);
  }
}
