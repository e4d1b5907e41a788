/*
 * Supplies the initialization service for envoys of the Html VI model definition type, handed out
 * by the factory as an HtmlVIInitializer. On finalization, the initializer gives a
 * VirtualInstrument a newly created HTML front panel. It also sets the Html VI type as the VI's
 * overriding model definition type. Item initialization always reports the VirtualInstrument model
 * definition keyword, and project initialization does nothing.
 */
using System.Collections.Generic;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.HtmlVI.SourceModel
{
    /// <summary>
    /// Factory for creating a HtmlVIInitializer
    /// </summary>
    [ExportEnvoyServiceFactory(typeof(IInitializeEnvoy))]
    [BindsToModelDefinitionType(HtmlVirtualInstrumentHelpers.HtmlVIModelDefinitionType)]
    public class HtmlVIInitializerFactory : EnvoyServiceFactory
    {
        /// <see cref="NationalInstruments.SourceModel.Envoys.EnvoyServiceFactory.CreateService"/>
        protected override EnvoyService CreateService()
        {
            return new HtmlVIInitializer();
        }
    }

    /// <summary>
    /// Initialize the front panel for Html VIs.
    /// </summary>
    public class HtmlVIInitializer : EnvoyService, IInitializeEnvoy
    {
        /// <see cref="IInitializeEnvoy.FinalizeInitialization(Envoy, bool)"/>
        public void FinalizeInitialization(Envoy envoy, bool newDefinition)
        {
            // Definitions that are not VirtualInstrument are left unchanged. The front panel is
            // replaced whether or not newDefinition is set.
            var vi = envoy.ReferenceDefinition as VirtualInstrument;
            if (vi != null)
            {
                var frontPanel = HtmlFrontPanel.Create(ElementCreateInfo.ForNew);
                vi.FrontPanel = frontPanel;
                vi.OverridingModelDefinitionType = HtmlVirtualInstrumentHelpers.HtmlVIModelDefinitionType;
            }
        }

        /// <see cref="IInitializeEnvoy.InitializeItem(Envoy, IList{BindingKeyword}, IList{BindingKeyword}, bool)"/>
        public BindingKeyword InitializeItem(Envoy envoy, IList<BindingKeyword> addKeywords,
            IList<BindingKeyword> removeKeywords, bool newDefinition)
        {        
            // The keyword lists and the newDefinition flag are ignored.
            return VirtualInstrument.ModelDefinitionTypeKeyword;            
        }

        /// <see cref="IInitializeEnvoy.InitializeProject()"/>
        public void InitializeProject() { }
    }
}
