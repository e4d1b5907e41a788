/*
 * Supplies the referenced-file service for envoys with the "BinaryComponentDefinition" keyword, at
 * weight 1.0, but not for embedded definition reference envoys. The service derives from
 * ReferencedFileService and overrides it to return no stream and no storage helper. It also
 * accepts refresh observers without keeping them, so none of them is ever notified.
 */
using NationalInstruments.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.ComponentEditor.SourceModel;
using NationalInstruments.Composition;
using NationalInstruments.MocCommon.Components.SourceModel;
using System.ComponentModel.Composition;
using NationalInstruments.Linking;
using System.IO;
using Foundation;

namespace NationalInstruments.ComponentEditor.Design
{
    [Preserve(AllMembers = true)]
    [ExportEnvoyServiceFactory(typeof(IReferencedFileService))]
    [BindsToKeyword("BinaryComponentDefinition")]
    [Weight(1.0)]
    public class GllFileServiceFactory : EnvoyServiceFactory
    {
        /// <summary>
        /// <see cref="EnvoyServiceFactory.CreateService"/>
        /// </summary>
        protected override EnvoyService CreateService()
        {
            // The service is created through Host so that composition fills in its imports.
            return Host.CreateInstance<GllFileService>();
        }

        /// <summary>
        /// <see cref="NationalInstruments.SourceModel.Envoys.EnvoyServiceFactory.VerifyBinding"/>
        /// </summary>
        protected override bool VerifyBinding(Envoy envoy)
        {
            // Embedded reference envoys are turned away before the base check runs, so the base
            // binding only ever judges non-embedded envoys.
            if (envoy.IsEmbeddedDefinitionReferenceEnvoy())
            {
                return false;
            }

            return base.VerifyBinding(envoy);
        }
    }

    /// <summary>
    /// <see cref="IReferencedFileService"/>
    /// </summary>
    public class GllFileService : ReferencedFileService
    {
        #region Overrides

        /// <summary>
        /// <see cref="IReferencedFileService.SaveReferencedFileToStream"/>
        /// </summary>
        public override Stream SaveReferencedFileToStream()
        {
            // Callers receive null rather than a stream.
            return null;
        }
        #endregion

        #region Protected methods

        /// <summary>
        /// <see cref="ReferencedFileService.CreateFileStorageHelper"/>
        /// </summary>
        protected override DefaultReferencedFileStorageHelper CreateFileStorageHelper()
        {
            // No storage helper is created; the base class gets null here.
            return null;
        }

        /// <summary>
        /// <see cref="IReferencedFileService.AddRefreshObserver"/>
        /// </summary>
        /// <param name="observer">not used.</param>
        public override void AddRefreshObserver(IReferencedFileRefreshedObserver observer)
        {
            // do nothing
        }

        /// <summary>
        /// <see cref="IReferencedFileService.RemoveRefreshObserver"/>
        /// </summary>
        /// <param name="observer">not used.</param>
        public override void RemoveRefreshObserver(IReferencedFileRefreshedObserver observer)
        {
            // do nothing
        }
        #endregion
    }
}
