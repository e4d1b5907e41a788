/*
 * Supplies name-control behavior for shared variable references in the Variable namespace. It
 * reports ten supported classes, a glyph chosen by icon size, and an empty resource list. The
 * exported envoy service factory below binds to the in-process native desktop target keyword and
 * creates a new provider on each CreateService call. Unlike the network stream factory, it is
 * internal and sealed.
 */
using System.Collections.Generic;
using NationalInstruments.Core;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.VI.SourceModel;
using System.Linq;
using System.Threading.Tasks;

namespace NationalInstruments.Restricted.DataComms.VI.Design
{
    /// <summary>
    /// INameControlProvider for the Shared Variable references.
    /// </summary>
    [UdrNamespace("Variable")]
    internal class SharedVariableNameControlProvider : EditorNameControlProviderBase
    {
        /// <inheritdoc />
        public override IEnumerable<string> SupportedUdrClasses
        {
            get
            {
                // The ten classes are VariableObject plus the plain, PSP and IO forms of variable,
                // container and engine. They match the Variable registrations in
                // DataCommsControlFactory one for one.
                yield return "VariableObject";
                yield return "Variable";
                yield return "PSPVariable";
                yield return "IOVariable";
                yield return "VariableContainer";
                yield return "PSPVariableContainer";
                yield return "IOVariableContainer";
                yield return "VariableEngine";
                yield return "PSPVariableEngine";
                yield return "IOVariableEngine";
            }
        }

        /// <inheritdoc />
        public override IEnumerable<string> SupportedUdrNamespaces
        {
            get
            {
                yield return "Variable";
            }
        }

        /// <inheritdoc />
        public override NineGridData GetIcon(InstanceDataDictionary instanceData, string selectedResource, NameControlIconSize iconSize,
            INameControlTarget target)
        {
            // A Size16x16 request gets the constant glyph, and any other size gets the 24x24
            // control glyph.
            return NineGridData.FromUri(ResourceHelpers.MakeResourceUri(typeof(SharedVariableNameControlProvider), iconSize == NameControlIconSize.Size16x16 ? "VI/Design/Resources/SharedVariable/SharedVariableConstantGlyph_16x16.xml" : "VI/Design/Resources/SharedVariable/SharedVariableControlGlyph_24x24.xml"));
        }

        /// <inheritdoc />
        public override Task<IEnumerable<IONameControlResource>> GetResourcesAsync(InstanceDataDictionary instanceData,
            INameControlTarget target)
        {
            // GetResources returns an empty sequence, so the task is already complete and holds no
            // resources.
            return Task.FromResult(GetResources());
        }

        private static IEnumerable<IONameControlResource> GetResources()
        {
            return Enumerable.Empty<IONameControlResource>();
        }

        /// <inheritdoc />
        public override bool HaveResourcesChanged(InstanceDataDictionary instanceData, INameControlTarget target)
        {
            // We don't have resources
            return false;
        }
    }

    /// <summary>
    /// Provider factory for <see cref="SharedVariableNameControlProvider"/>.
    /// </summary>
    [BindsToKeyword("InProcessNativeDesktopTarget", "")]
    [ExportEnvoyServiceFactory(typeof(INameControlProvider))]
    internal sealed class SharedVariableNameControlProviderFactory : EnvoyServiceFactory
    {
        /// <inheritdoc />
        protected override EnvoyService CreateService()
        {
            // Each call builds a separate provider. Providers hold no fields, so any instance
            // behaves the same as any other.
            return new SharedVariableNameControlProvider();
        }
    }
}
