using NationalInstruments.Core;
using NationalInstruments.DataManagement.Design;
using NationalInstruments.DataManagement.SourceModel;
using NationalInstruments.DataTypes;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.SourceModel.Envoys;
using System.ComponentModel.Composition;
using NationalInstruments.Composition;

namespace NationalInstruments.DataManagement.SourceModel
{
    /// <summary>
    /// Interface to be implemented by items that should be displayed in the Data Pane tool.
    /// </summary>
    public interface IDataPaneItem
    {
        /// <summary>
        /// Envoy that is bound to the data store item.
        /// </summary>
        Envoy Envoy { get; }

        /// <summary>
        /// Unique key for capturing data for probe item.
        /// </summary>
        string Identifier { get; }

        /// <summary>
        /// Represents a data pane items recording state. This is only used for capture live data.
        /// </summary>
        bool IsRecording { get; }
    }

    /// <summary>
    /// Provides hooks into ctrl/c, ctrl/v, ctrl/x in the data pane.  Handles everything with no additional code required,
    /// but alternately, doing your own copy/paste job will add the polymorphism necessary to change the copy operation for data pane data
    /// in the future.  (altering drag and drop behavior, etc.)
    /// </summary>
    public interface IDataPaneItemCopyPasteService
    {
        /// <summary>
        /// Can the object cope right now?
        /// </summary>
        /// <returns><see langword="true" /> if the object can be copied; otherwise, <see langword="false" />.</returns>
        bool CanCopy();

        /// <summary>
        /// Performs the default copy action on the object.
        /// </summary>
        void OnCopy();

        /// <summary>
        /// Can the object be cut right now?
        /// </summary>
        /// <returns><see langword="true" /> if the object can be cut; otherwise, <see langword="false" />.</returns>
        bool CanCut();

        /// <summary>
        /// Performs the default cut action on the object.
        /// </summary>
        void OnCut();

        /// <summary>
        /// Can an object be pasted into this object.
        /// </summary>
        bool CanPaste();

        /// <summary>
        /// Performs the default paste operation.
        /// </summary>
        void OnPaste();
    }
}
