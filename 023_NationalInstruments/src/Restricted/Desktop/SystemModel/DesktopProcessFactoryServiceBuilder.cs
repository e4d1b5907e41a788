/*
 * Registers a process factory service for DesktopKind, configured with the DesktopModuleKind
 * obtained from the helper at build time.
 */
using System.ComponentModel.Composition;
using NationalInstruments.Desktop.SystemModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.Desktop.SystemModel
{
    /// <summary>
    /// ProcessServiceBuilder for Desktop-specific services.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ProcessServiceBuilder("http://www.ni.com/SystemDesigner/Desktop/SystemModel")]
    class DesktopProcessFactoryServiceBuilder : IProcessServiceBuilder
    {
        /// <inheritdoc/>
        public void Build(IProcessServiceBuilderHelper helper)
        {
            helper.RegisterService<IProcessFactoryService, DesktopKind>(new ProcessFactoryService(helper.GetKind<DesktopModuleKind>()));
        }
    }
}
