/*
 * Registers an envoy binding keyword service for HostTargetKind with two keywords. One is built
 * from InProcessNativeDesktopTarget with an empty namespace string, and the other is NativeTarget.
 */
using System.ComponentModel.Composition;
using NationalInstruments.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.Desktop.SystemModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SystemModel.Envoys;

namespace NationalInstruments.Restricted.Desktop.SystemModel.Envoys
{
    /// <summary>
    /// Registers service extensions for the envoy model. 
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ProcessServiceBuilder("http://www.ni.com/SystemDesigner/Desktop/SystemModel")]
    internal class EnvoyCreationServiceBuilder : IProcessServiceBuilder
    {
        #region Methods
        /// <inheritdoc/>
        public void Build(IProcessServiceBuilderHelper helper)
        {
            // These are two of the three keywords that DevSystem envoys receive on creation.
            // AnyTarget, the third, is not part of this service.
            helper.RegisterEnvoyBindingKeywordService<HostTargetKind>(new EnvoyBindingKeywordService(new BindingKeyword(NationalInstruments.MocCommon.SourceModel.MocCommonConstants.InProcessNativeDesktopTarget, ""),
                NationalInstruments.MocCommon.SourceModel.MocCommonConstants.NativeTarget));
        }
        #endregion
    }
}
