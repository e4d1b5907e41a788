/*
 * Supplies name-control behavior for network stream references in the DataExchange namespace. It
 * reports one supported class, picks a 16x16 or 24x24 glyph by icon size, and offers no resources.
 * The exported envoy service factory below binds to the in-process native desktop target keyword
 * and returns a new provider on each CreateService call.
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
    /// <see cref="INameControlProvider"/> for the network stream references.
    /// </summary>
    [UdrNamespace("DataExchange")]
    internal class NetworkStreamsNameControlProvider : EditorNameControlProviderBase
    {
        /// <inheritdoc />
        public override IEnumerable<string> SupportedUdrClasses
        {
            get
            {
                // This must agree with the NetworkStream class that DataCommsControlFactory
                // registers under DataExchange.
                yield return "NetworkStream";
            }
        }

        /// <inheritdoc />
        public override IEnumerable<string> SupportedUdrNamespaces
        {
            get
            {
                yield return "DataExchange";
            }
        }

        /// <inheritdoc />
        public override NineGridData GetIcon(InstanceDataDictionary instanceData, string selectedResource, NameControlIconSize iconSize,
            INameControlTarget target)
        {
            // Only Size16x16 gets the constant glyph; every other size, including any larger than
            // 24x24, gets the 24x24 control glyph.
            return NineGridData.FromUri(ResourceHelpers.MakeResourceUri(typeof(NetworkStreamsNameControlProvider), iconSize == NameControlIconSize.Size16x16 ? "VI/Design/Resources/NetworkStreams/NetworkStreamConstantGlyph_16x16.xml" : "VI/Design/Resources/NetworkStreams/NetworkStreamControlGlyph_24x24.xml"));
        }

        /// <inheritdoc />
        public override Task<IEnumerable<IONameControlResource>> GetResourcesAsync(InstanceDataDictionary instanceData,
            INameControlTarget target)
        {
            // Completes synchronously with an empty sequence, so callers that await it always
            // receive no resources.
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
    /// Provider factory for <see cref="NetworkStreamsNameControlProvider"/>.
    /// </summary>
    [BindsToKeyword("InProcessNativeDesktopTarget", "")]
    [ExportEnvoyServiceFactory(typeof(INameControlProvider))]
    public class NetworkStreamsNameControlProviderFactory : EnvoyServiceFactory
    {
        /// <inheritdoc />
        protected override EnvoyService CreateService()
        {
            return new NetworkStreamsNameControlProvider();
        }
    }
}
