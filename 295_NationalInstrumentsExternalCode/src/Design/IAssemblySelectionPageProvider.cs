using System.Collections.Generic;
using System.ComponentModel;
using System.Threading.Tasks;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Shell;

namespace NationalInstruments.ExternalCode.Design
{
    /// <summary>
    /// Defines the API for adding a page in the New .NET Interface wizard UI and for configuring the document
    /// once a selection has been made on an added .NET assembly selection page.
    /// </summary>
    public interface IAssemblySelectionPageProvider
    {
        /// <summary>
        /// The title of the assembly selection page to show in the navigation list and on the "next" buttons
        /// in the wizard UI.
        /// </summary>
        string PageTitle { get; }

        /// <summary>
        /// The message to show on the wizard UI of the tabbed group page
        /// to denote where the .NET assemblies will be searched when shown on the respective assembly tab.
        /// </summary>
        string AssemblySearchLocation { get; }

        /// <summary>
        /// Related to the order with which the pages will be added in the wizard UI. Smaller weights come before larger weights.
        /// </summary>
        [DefaultValue(0.5)]
        double Weight { get; }

        /// <summary>
        /// The semantic definition of the .NET assembly grouping.
        /// </summary>
        string AssemblyLocationType { get; }

        /// <summary>
        /// Provides the search results for all that will be shown in the mapped assembly selection page in the wizard UI.
        /// The provided results are filtered against the location type textbox filter in the wizard page.
        /// </summary>
        Task<IEnumerable<IFilteredTreeViewDataItem>> GetFilteredTreeViewDataItemsOfAssembliesAsync();

        /// <summary>
        /// The API that allows for a MEF component to configure the mapped .NET interface that
        /// will be shown in the LabVIEW project editor once the .NET interface URI is known.
        /// </summary>
        /// <param name="selectedItem">The selected .NET assembly to map in the UI. If null, the active document can be configured with a default qualification.</param>
        /// <param name="activeDocument">The document that is created, but not yet shown in the UI which is to be configured.</param>
        /// <returns>Returns true if the active document is configured and may be shown in the UI, otherwise false.
        /// An example of returning false for the MATLAB code interface projection is if the selection of a MATLAB file hadn't occurred and if a MATLAB function exists in the MATLAB file there is no determinism on which MATLAB functions to map so the user must make a selection.</returns>
        bool TryConfigureDotNetInterfaceDocumentWithSelectedAssembly(
            IFilteredTreeViewDataItem selectedItem, 
            Document activeDocument);
    }
}
