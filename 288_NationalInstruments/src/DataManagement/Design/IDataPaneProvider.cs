using NationalInstruments.Core;
using NationalInstruments.DataManagement.SourceModel;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Composition;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using NationalInstruments.Design;

namespace NationalInstruments.DataManagement.Design
{
    /// <summary>
    /// A data pane provider is parametrized by the type of configuration and the type of attributes it requires.
    /// The attributes are primarily used to perform validation and check capture constraints and
    /// the configuration is used to actually build the necessary task and GObject network.
    /// 
    /// Different data pane providers can place different constraints on what type of attributes,
    /// can be used to build the acquisition task.
    /// </summary>
    public interface IDataPaneProvider
    {
        /// <summary>
        /// Composition host.
        /// </summary>
        ICompositionHost Host { get; }

        /// <summary>
        /// Check if the passed envoy is a valid data pane item.
        /// </summary>
        /// <param name="envoy">Passed envoy.</param>
        /// <returns>True if passed envoy is a valid data pane item.</returns>
        bool IsDataPaneItemEnvoy(Envoy envoy);

        /// <summary>
        /// Get display name of the passed envoy.
        /// </summary>
        /// <param name="envoy">Envoy to get the display name of.</param>
        /// <returns>Name of the envoy that should be used in the UI.</returns>
        string GetDisplayName(Envoy envoy);

        /// <summary>
        /// Start recording data to the characteristic file using
        /// the supplied recording source and filepath.
        /// </summary>
        /// <param name="project">Project to use for capturing the document items.</param>
        /// <param name="recordingProvider">The recording source to connect to the data capture task before capture.</param>
        /// <param name="fileName">The filepath to connect to the data capture task before capture.</param>
        /// <returns>The captured data item.</returns>
        Task<Envoy> StartRecordingAsync(Project project, IDataRecordingProvider recordingProvider, string fileName);

        /// <summary>
        /// Capture data for the supplied data element envoys.
        /// </summary>
        /// <param name="project">Project to use for capturing the document items.</param>
        /// <param name="dataElements">The data elements to capture.</param>
        /// <returns>The captured data item.</returns>
        Task<Envoy> CaptureDataElementsAsync(Project project, IEnumerable<IDataElement> dataElements);

        /// <summary>
        /// Creates an data tool view model
        /// </summary>
        /// <param name="dataHelper">The data helper to use for capturing and persisting data</param>
        /// <returns>The data tool view model to be hosted in the data pane</returns>
        IDesignerToolViewModel CreateEditTimeDataToolViewModel(IDataToolHelper dataHelper);

        /// <summary>
        /// Creates an runtime data helper
        /// </summary>
        /// <param name="dataHelper">The data helper to use for capturing and persisting data</param>
        /// <returns>The runtime data tool view model to be hosted in the data pane</returns>
        IDesignerToolViewModel CreateRunTimeDataToolViewModel(IDataToolHelper dataHelper);

        /// <summary>
        /// Given a project, retrieve all data elements of the specified data type from all data pane items.
        /// </summary>
        /// <param name="project">The project to search through for data pane items.  If the project is not open,
        /// the search will not produce any results because this function does not open the project for you.</param>
        /// <param name="dataType">The type that should be exposed by each data element in the result.</param>
        /// <returns>All data elements from all data pane items that expose the specified data type.</returns>
        IEnumerable<IDataElement> GetDataElementsOfType(Project project, ValriTor dataType);

        /// <summary>
        /// Given a project, retrieve all data elements of the specified data types from all data pane items.
        /// </summary>
        /// <param name="project">The project to search through for data pane items.  If the project is not open,
        /// the search will not produce any results because this function does not open the project for you.</param>
        /// <param name="dataTypes">The list of types that should be exposed by each data element in the result.</param>
        /// <returns>All data elements from all data pane items that expose any of the specified data types.</returns>
        IEnumerable<IDataElement> GetDataElementsOfType(Project project, IEnumerable<ValriTor> dataTypes);

        /// <summary>
        /// Gets the name of the data pane item that is specific to this data type.
        /// </summary>
        /// <param name="envoy">The data capture item envoy</param>
        /// <returns>The type-specific name for this data item.</returns>
        string GetDataElementDisplayName(Envoy envoy);
        
        /// <summary>
        /// Returns the editor's viewer class based on the view mode.
        /// </summary>
        /// <param name="viewerId">The view mode.</param>
        /// <returns>The viewer class.</returns>
        Type GetViewerType(string viewerId);
    }
}
