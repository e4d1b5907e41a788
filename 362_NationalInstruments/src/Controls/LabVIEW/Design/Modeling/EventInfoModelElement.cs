/*
 * Models an event info element for XAML generation by adding the Python support CLR namespace to
 * the base class's namespaces, only when the hints flag a .NET target framework.
 */
namespace NationalInstruments.Controls.LabVIEW.Design.Modeling
{
    using NationalInstruments.SourceModel.Modeling.Proxy;
    using System.Collections.Generic;
    using System.Linq;
    
    /// <summary>
    /// Defines the source model for an event info element.
    /// </summary>
    [ExportXamlElement("NationalInstruments.LabVIEW.FrontPanelRuntime.EventInfo")]
    public class EventInfoModelElement : XamlElement
    {
        /// <inheritdoc />
        public override IEnumerable<string> AdditionalXamlNamespaces(XamlGeneratingHints hints)
        {
            // Copies the base namespaces into a new list so one can be appended.
            var namespaces = base.AdditionalXamlNamespaces(hints).ToList();

            // Masks out the single flag, so it is honored whatever other hints are combined.
            if ((hints & XamlGeneratingHints.TargetFrameworkIsDotNet) != 0)
            {
                namespaces.Add(
                    "clr-namespace:NationalInstruments.LabVIEW.PythonSupport;assembly=NationalInstruments.LabVIEW.PythonSupport");
            }

            return namespaces;
        }
    }
}
