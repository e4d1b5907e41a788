using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.VI.SourceModel;
using System.ComponentModel.Composition;
using System.Collections.Generic;
using NationalInstruments.Core;
using System.ComponentModel.Composition.Primitives;
using NationalInstruments.SourceModel;

#pragma warning disable 618
namespace NationalInstruments.Restricted.VI.Design.TestPanel
{
    /// <summary>
    /// Represents a class which initializes new panels.
    /// </summary>
    [ExportEnvoyServiceFactory(typeof(IInitializeEnvoy))]
    [BindsToModelDefinitionType("TestPanelVIDocument")]
    public class TestPanelVIDocumentInitializerFactory : EnvoyServiceFactory
    {
        /// <summary>
        /// A method for creating an EnvoyService.
        /// </summary>
        protected override EnvoyService CreateService()
        {
            // Each request for the initializer service gets a new initializer; it keeps no state,
            // so sharing one would work the same.
            return new TestPanelVIDocumentInitializer();
        }
    }

    internal class TestPanelVIDocumentInitializer : EnvoyService, IInitializeEnvoy
    {
        /// <summary>
        /// Called after envoy.SourceModel.ModelDefinitionType has been set.
        /// </summary>
        public void FinalizeInitialization(Envoy envoy, bool newDefinition)
        {
            // no-op
        }

        /// <summary>
        /// Initializes the definition model object for a new item.
        /// </summary>
        public BindingKeyword InitializeItem(Envoy envoy, IList<BindingKeyword> addKeywords,
            IList<BindingKeyword> removeKeywords, bool newDefinition)
        {
            // Every new panel document is given the VirtualInstrument definition keyword, whatever
            // keywords the caller asks to add or remove and whether or not the definition is new.
            return (BindingKeyword)"NationalInstruments.LabVIEW.VI.Modeling.VirtualInstrument";
        }

        /// <summary>
        /// Initializes the source model object for a new project item.
        /// </summary>
        public void InitializeProject()
        {
            // no op
        }
    }
}
