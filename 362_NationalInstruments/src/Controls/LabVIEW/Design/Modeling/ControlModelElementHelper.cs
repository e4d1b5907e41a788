/*
 * Passes the imported adaptable controls registry to each ControlModelElement it initializes,
 * which CreateModerator needs: while Registry is null it returns no moderator.
 */
using System.ComponentModel.Composition;

using NationalInstruments.LabVIEW.VI.SourceModel;
using NationalInstruments.LabVIEW.Editor.Interfaces;
using NationalInstruments.SourceModel.Modeling.Proxy;
using NationalInstruments.Core;

namespace NationalInstruments.Controls.LabVIEW.Design.Modeling
{
    [Export(typeof(IXamlElementInitializer))]
    [ExportMetadata("InitializedType", typeof(ControlModelElement))]
    public class ControlModelElementHelper : FrontPanelModelElementHelper
    {
        [Import]
        public IAdaptableControlsRegistry Registry{ get; set; }
        
        public override void Initialize(XamlElement xamlElement)
        {
            // Base initialization runs before the registry is assigned.
            base.Initialize(xamlElement);

            // The "as" cast makes the method skip elements of other types instead of throwing.
            ControlModelElement controlModelElement = xamlElement as ControlModelElement;
            if (controlModelElement != null)
            {
                controlModelElement.Registry = Registry;
            }
        }
    }
}
