/*
 * A document for a GLL interface envoy. The export is non-shared, so each request gets its own
 * instance. InitializeToEnvoy keeps the envoy's GllInterfaceDefinition, and
 * CreateDefaultEditControls passes that definition to the single binary component editor. The
 * document name is shown without a dirty marker.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using NationalInstruments.ComponentEditor.Resources;
using NationalInstruments.Core;
using NationalInstruments.Linking;
using NationalInstruments.MocCommon.Components.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.ComponentEditor.Design
{

    /// <summary>
    /// Document for editing Component Interface Files (.h, .cpp).
    /// </summary>
    [Export(typeof(GllInterfaceDocument))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class GllInterfaceDocument : SourceFileDocument
    {
        /// <summary>
        /// Gets the ModelDefinition used to configure this GllInterfaceDocument.
        /// </summary>
        internal GllInterfaceDefinition ModelDefinition { get; private set; }

        #region Protected Methods

        /// <summary>
        /// <see cref="FileDocument.DecorateDirtyDocumentName"/>
        /// </summary>
        protected override string DecorateDirtyDocumentName(string documentName)
        {
            // The name comes back unchanged, so unsaved edits are never marked in the title.
            return documentName;
        }

        /// <summary>
        /// <see cref="Document.InitializeToEnvoy(Envoy envoy)"/>
        /// </summary>
        public override void InitializeToEnvoy(Envoy envoy)
        {
            base.InitializeToEnvoy(envoy);

            // When the reference definition is not a GllInterfaceDefinition, ModelDefinition is
            // left as it was, which is null on a fresh instance. The editor then receives null.
            var modelDefinition = envoy.ReferenceDefinition as GllInterfaceDefinition;
            if (modelDefinition != null)
            {
                ModelDefinition = modelDefinition;
            }
        }

        /// <summary>
        /// Creates default edit controls for this document.
        /// </summary>
        protected override IEnumerable<IDocumentEditControlInfo> CreateDefaultEditControls()
        {
            // Service Interface Editor
            var serviceInterfaceEditor = new DocumentEditControlInfo<BinaryComponentEditControl>(
                "NI.ComponentEditor.BinaryComponentEditor",
                this,
                ModelDefinition,
                LocalizedStrings.BinaryComponentDocument_DisplayName,
                string.Empty,
                string.Empty,
                string.Empty);
            // This is the only edit control the document offers. It is bound to ModelDefinition,
            // so InitializeToEnvoy must run before the controls are created.
            yield return serviceInterfaceEditor;
        }
        #endregion
    }
}
