using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using NationalInstruments.Core;
using NationalInstruments.DataManagement.SourceModel;
using NationalInstruments.DataTypes;
using NationalInstruments.Design;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.DataManagement.Design
{
    /// <summary>
    /// Provides the commands and operations of the data pane.
    /// </summary>
    public interface IDataPaneProvider
    {
        /// <summary>
        /// Gets the command that captures data from a document.
        /// </summary>
        ICommandEx CaptureFromDocumentCommand { get; }

        /// <summary>
        /// Gets the command that captures data from a recording.
        /// </summary>
        ICommandEx CaptureFromRecordingCommand { get; }

        /// <summary>
        /// Gets the command that captures data from a dependency object.
        /// </summary>
        ICommandEx CaptureFromDependencyObjectCommand { get; }

        /// <summary>
        /// Gets the command that captures data from the visual tree.
        /// </summary>
        ICommandEx CaptureFromVisualTreeCommand { get; }

        /// <summary>
        /// Gets the command that starts a recording.
        /// </summary>
        ICommandEx RecordCommand { get; }

        /// <summary>
        /// Gets the command that starts a continuous recording.
        /// </summary>
        ICommandEx ContinuousRecordCommand { get; }

        /// <summary>
        /// Gets the command that starts a timed recording.
        /// </summary>
        ICommandEx TimedRecordCommand { get; }

        /// <summary>
        /// Gets the command that stops a recording.
        /// </summary>
        ICommandEx StopRecordCommand { get; }

        /// <summary>
        /// Indicates whether the envoy is a data item of the data depot.
        /// </summary>
        /// <param name="envoy">The envoy to check.</param>
        /// <returns><c>true</c> if the envoy is a data depot data item; otherwise, <c>false</c>.</returns>
        bool IsDataDepotDataItemEnvoy(Envoy envoy);

        /// <summary>
        /// Gets the display name of the envoy.
        /// </summary>
        /// <param name="envoy">The envoy.</param>
        /// <returns>The display name.</returns>
        string GetDisplayName(Envoy envoy);

        /// <summary>
        /// Adds data elements to the data pane of a project.
        /// </summary>
        /// <param name="project">The project to add the items to.</param>
        /// <param name="dataElements">The data elements to add.</param>
        /// <param name="timestamp">The optional timestamp of the data.</param>
        /// <returns>A task producing the envoys of the added items.</returns>
        Task<IEnumerable<Envoy>> AddDataPaneItemsAsync(Project project, IEnumerable<IDataElement> dataElements, PrecisionDateTime? timestamp);

        /// <summary>
        /// Creates the view model of the data tool.
        /// </summary>
        /// <param name="dataHelper">The data tool helper.</param>
        /// <param name="editTime">Whether the tool is used at edit time.</param>
        /// <param name="projectToCaptureTo">The project captured data is added to.</param>
        /// <returns>The data tool view model.</returns>
        IDesignerToolViewModel CreateDataToolViewModel(IDataToolHelper dataHelper, bool editTime, Project projectToCaptureTo);

        /// <summary>
        /// Gets the data elements of a project that have the given type.
        /// </summary>
        /// <param name="project">The project to search.</param>
        /// <param name="dataType">The data type.</param>
        /// <returns>The matching data element loaders.</returns>
        IEnumerable<IDataElementLoader> GetDataElementsOfType(Project project, ValriTor dataType);

        /// <summary>
        /// Gets the data elements of a project that have any of the given types.
        /// </summary>
        /// <param name="project">The project to search.</param>
        /// <param name="dataTypes">The data types.</param>
        /// <returns>The matching data element loaders.</returns>
        IEnumerable<IDataElementLoader> GetDataElementsOfType(Project project, IEnumerable<ValriTor> dataTypes);

        /// <summary>
        /// Gets the display name of the data element backed by the envoy.
        /// </summary>
        /// <param name="envoy">The envoy.</param>
        /// <returns>The display name.</returns>
        string GetDataElementDisplayName(Envoy envoy);

        /// <summary>
        /// Gets the type of the viewer with the given identifier.
        /// </summary>
        /// <param name="viewerId">The viewer identifier.</param>
        /// <returns>The viewer type.</returns>
        Type GetViewerType(string viewerId);
    }
}
