/*
 * Declares two contracts: one produces a control's XAML asynchronously from a target type
 * serializer and a runtime panel ID generator, and builds its proxy type information. The other
 * extends a remote panel connection so it can be opened for debugging.
 */
using System.Threading.Tasks;

using NationalInstruments.CommonModel;
using NationalInstruments.Dfir;
using NationalInstruments.DataTypes;


namespace NationalInstruments.VI.Common
{
    public interface IControlXamlGenerator
    {
        bool IsValid { get; }
        SemanticRevisionId RevisionId { get; }
        ExecutionFramework.CompilableDefinitionName TargetName { get; }
        BuildSpec BuildSpec { get; }
        ControlReferencePropertyInfo ValuePropertyInfo { get; }

        /// <summary>
        /// The caller supplies both the type serializer and the ID generator, so one implementation
        /// can emit XAML for different targets.
        /// </summary>
        Task<string> GenerateXamlAsync(ITargetTypeSerializer typeSerializer, PanelIdGeneratorForRuntime idGeneratorForRuntime);
        Task<ControlReferenceProxyTypeInformation> CreateProxyTypeInformationAsync();
    }

    public interface IDebuggableRemotePanelConnection : PanelRuntime.IRemotePanelConnection
    {
        Task OpenForDebuggingAsync();
    }
}
