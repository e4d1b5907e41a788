using System;
using System.ComponentModel;
using NationalInstruments.DataManagement.Design;
using NationalInstruments.DataTypes;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.MocCommon.Execution;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using System.Threading.Tasks;

namespace NationalInstruments.MocCommon.Design
{
    /// <summary>
    /// Defines the members to be implemented by debug item view models used with <see cref="IDebuggingPane"/>.
    /// </summary>
    public interface IDebugItemViewModel : INotifyPropertyChanged
    {
        #region Callback Routines

        /// <summary>
        /// Gets a data type for the debug item.
        /// </summary>
        ValriTor DataType { get; }

        /// <summary>
        /// Gets the DataView for this debug item. If this returns null, the item will not
        /// be displayed.
        /// </summary>
        /// <remarks>
        /// <para> This DataView may use <see cref="NationalInstruments.DataManagement.Design.DataViewMediator"/>,
        /// but it is not required to. If a custom DataView is used, it should call
        /// <see cref="NationalInstruments.DataManagement.Design.IDataView.SendContentUpdated"/>,
        /// <see cref="NationalInstruments.DataManagement.Design.IDataView.SendDataTypeChanging"/>,
        /// and <see cref="NationalInstruments.DataManagement.Design.IDataView.SendDataTypeChanged"/>
        /// when appropriate. </para>
        /// </remarks>
        IDataView DataView { get; }

        /// <summary>
        /// Specifies the name or key for the DataView in the DataViewManager of this instance.
        /// </summary>
        string DataViewIdentifier { get; set; }

        /// <summary>
        /// Gets the visual for the dataview, which may be lazily created.
        /// Null if the <see cref="DataView"/> is null.
        /// </summary>
        System.Windows.FrameworkElement DataViewVisual { get; }

        /// <summary>
        /// Gets the underlying entity.
        /// </summary>
        object DebugItem { get; }

        /// <summary>
        /// Gets the element to select.
        /// </summary>
        /// <remarks>May be null.</remarks>
        Element AssociatedElement { get; }

        /// <summary>
        /// Gets or sets whether this item is enabled for debugging.
        /// </summary>
        /// <remarks>
        /// If this returns false, it means this debug item should not have a value.
        /// </remarks>
        bool Enabled { get; set; }

        /// <summary>
        /// Gets the clone path.
        /// </summary>
        ClonePath ClonePath { get; set; }

        /// <summary>
        /// Gets the envoy.
        /// </summary>
        Envoy Envoy { get; }

        /// <summary>
        /// Gets the debug name of the container, if the location is <see cref="DebugItemGroupLocation.SubItem"/>.
        /// Otherwise, this is the same as <see cref="Location"/>.
        /// </summary>
        string ParentContainerDisplayName { get; }

        /// <summary>
        /// Gets a value indicating where this item belongs in the group.
        /// </summary>
        /// <seealso cref="DebugItemGroupLocation"/>
        DebugItemGroupLocation GroupLocation { get; }

        /// <summary>
        /// Gets the index within the parent.
        /// </summary>
        int Index { get; }

        /// <summary>
        /// Gets a value indicating whether this item can have a reported value.
        /// </summary>
        bool CanHaveValue { get; }

        /// <summary>
        /// Gets a value indicating whether this item does have a reported value.
        /// </summary>
        bool HasValue { get; set; }

        /// <summary>
        /// Gets the brush of the probe, if any, on this wire. Otherwise, null.
        /// </summary>
        ProbeBrush ProbeBrush { get; }

        /// <summary>
        /// Gets the last updated time text.
        /// </summary>
        string LastUpdateTimeText { get; }

        /// <summary>
        /// Gets the location.
        /// </summary>
        string Location { get; }

        /// <summary>
        /// Gets the name.
        /// </summary>
        string Name { get; }

        /// <summary>
        /// Gets a value indicating whether this debug item targets the definition of a parent envoy (rather than the usage).
        /// </summary>
        bool TargetsDefinition { get; }

        /// <summary>
        /// Gets a formatted text data type.
        /// </summary>
        string TextDataType { get; }

        /// <summary>
        /// Gets an image source based on the data type.
        /// </summary>
        System.Windows.Media.ImageSource TypeIcon { get; }

        /// <summary>
        /// Gets the text value.
        /// </summary>
        string TextValue { get; }

        /// <summary>
        /// Gets the probes that come and go under this item while it runs, or null when it has none.
        /// </summary>
        System.Collections.ObjectModel.ObservableCollection<IDebugItemViewModel> DynamicSubProbes { get; }

        #endregion

        #region Callback Methods

        /// <summary>
        /// Deletes this debug item.
        /// </summary>
        void Delete();

        /// <summary>
        /// Highlights the item in the specified presentation.
        /// </summary>
        /// <param name="editSite">The edit site.</param>
        /// <returns>A task whose completion indicates the highlighting is complete.</returns>
        Task HighlightLocationAsync(DocumentEditSite editSite);

        /// <summary>
        /// Returns a value indicating whether a breakpoint can be created on this debug item.
        /// </summary>
        bool CanCreateBreakpoint();

        /// <summary>
        /// Creates a breakpoint on this debug item.
        /// </summary>
        void CreateBreakpoint();

        /// <summary>
        /// Returns a value indicating whether a probe can be created on this debug item.
        /// </summary>
        bool CanCreateProbe();

        /// <summary>
        /// Creates a probe on this debug item.
        /// </summary>
        void CreateProbe();

        #endregion
    }
}
