/*
 * Shows one data element from a data pane item and offers the viewer edit controls, capture
 * commands and info fields for it. CreateDefaultEditControls asks the registered view factories
 * how well they support the element's type and turns the chosen ones into edit-control infos. The
 * capture members pass through to the active DataViewerView's view model when that model
 * implements IDataCaptureSource, and otherwise fall back to the document's own data element. The
 * configuration pane fields are filled from inside their can-execute handlers. The name field
 * writes back through an asynchronous rename. ModelPropertyChanged refreshes the document title
 * when the item's display name changes.
 */
using NationalInstruments.Composition;
using System;

using NationalInstruments.Controls.Shell;
using System.ComponentModel.Composition;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.Design;
using NationalInstruments.Core;
using NationalInstruments.DataManagement.Resources;
using NationalInstruments.DataManagement.SourceModel;
using NationalInstruments.Restricted;
using System.Globalization;
using NationalInstruments.Common;

namespace NationalInstruments.DataManagement.Design
{
    /// <summary>
    /// Document used when opening a data element. 
    /// This can support metadata documents, as well as wired document, depending on what value is passed in
    /// </summary>
    [Export(typeof(DataViewerDocument))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class DataViewerDocument : DefinitionDocument, IDataCaptureSource
    {
        /// <summary>
        /// Assigned only by CreateDefaultEditControls, so it stays null until that method has run.
        /// </summary>
        internal IList<IDocumentEditControlInfo> AllEditorInfos { get; private set; }

        /// <summary>
        /// Picks the views in two passes over the factories. Each factory whose support includes
        /// Default adds one Default info right away. Each factory whose support includes Strong
        /// adds an info that is held back. Example: factory A reports Default|Strong and factory B
        /// reports only Basic, which gives [A Default, A Strong] and leaves B out. If only B is
        /// present, the result is [B Basic].
        /// </summary>
        protected override IEnumerable<IDocumentEditControlInfo> CreateDefaultEditControls()
        {
            var infos = new List<IDocumentEditControlInfo>();

            var dataPaneItem = DataPaneItem;
            // With no data pane item, an empty list is both stored and returned.
            if (dataPaneItem != null)
            {
                // Materialized because the list is walked a second time in the Basic fallback
                // pass.
                var factories = DataViewHelpers.FindFactoriesForType(Host, DataElement.DataType, DataElement, (BindingKeyword)"DataDepotViewer").ToList();
                var tempInfos = new List<IDocumentEditControlInfo>();
                foreach (var factory in factories)
                {
                    // A flag test: it passes only when every bit of Default is set in the
                    // factory's reported support.
                    if ((factory.SupportsType(DataElement.DataType, DataElement) & DataViewSupportLevel.Default) == DataViewSupportLevel.Default)
                    {
                        string name = factory.GetName(DataElement.DataType, DataElement);
                        // A factory may give no name, so the data element's own name is used as
                        // the label.
                        if (string.IsNullOrEmpty(name))
                        {
                            name = DataElement.Name;
                        }

                        var info = new DataViewerDocumentEditControlInfo<DataViewerView>(
                            DataViewerView.UniqueIdPrefix,
                            this,
                            dataPaneItem,
                            name,
                            factory,
                            DataViewSupportLevel.Default);
                        infos.Add(info);
                    }

                    // Strong infos are kept apart in tempInfos and are used only when at least one
                    // Default info exists.
                    if ((factory.SupportsType(DataElement.DataType, DataElement) & DataViewSupportLevel.Strong) == DataViewSupportLevel.Strong)
                    {
                        string name = factory.GetName(DataElement.DataType, DataElement);
                        if (string.IsNullOrEmpty(name))
                        {
                            name = DataElement.Name;
                        }

                        var info = new DataViewerDocumentEditControlInfo<DataViewerView>(
                            DataViewerView.UniqueIdPrefix,
                            this,
                            dataPaneItem,
                            name,
                            factory,
                            DataViewSupportLevel.Strong);
                        tempInfos.Add(info);
                    }
                }

                // When none of the factories support the data at a level higher than basic
                // show the basic visualization for the chosen type
                if (infos.IsEmpty())
                {
                    // Basic fallback pass. Unlike the passes above, it has no fallback for an
                    // empty factory name.
                    foreach (var factory in factories)
                    {
                        if ((factory.SupportsType(DataElement.DataType, DataElement) & DataViewSupportLevel.Basic) == DataViewSupportLevel.Basic)
                        {
                            var info = new DataViewerDocumentEditControlInfo<DataViewerView>(
                                DataViewerView.UniqueIdPrefix,
                                this,
                                dataPaneItem,
                                factory.GetName(DataElement.DataType, DataElement),
                                factory,
                                DataViewSupportLevel.Basic);
                            infos.Add(info);
                        }
                    }
                }
                else // show at least one of the strong visualizations
                {
                    // Strong views are appended after all Default views, so the Default ones come
                    // first in the list.
                    infos.AddRange(tempInfos);
                }
            }

            AllEditorInfos = infos;
            return AllEditorInfos;
        }

        /// <summary>
        /// Creates the tool bar view model for the document
        /// </summary>
        public override DocumentToolBarViewModel CreateToolBarViewModel()
        {
            // Hides the target selector and shows the zoom control for data viewing.
            return new DocumentToolBarViewModel() { ShowTargetSelector = false, ShowZoomControl = true };
        }

        /// <summary>Gets the wire data associated with this document</summary>
        public IDataElement? DataElement => Envoy.QueryService<IDataPaneItemAccessor>().FirstOrDefault()?.DataElement;

        /// <summary>Gets the data pane item associated with this document</summary>
        TDMSBaseProjectItemInfo? DataPaneItem => Envoy.GetDataPaneItemInfo();

        /// <summary>
        /// Gets or sets the active view
        /// </summary>
        public IDocumentEditControlInfo? ActiveViewer
        {
            get => ActiveEditorInfo;
            set
            {
                // A null assignment is ignored, so the active editor can't be cleared through this
                // setter.
                if (value is not null)
                {
                    ActiveEditorInfo = value;
                    // If no edit site can be found for the host, the active info still changes,
                    // but no editor switch is requested.
                    DocumentEditSite.GuessEditSite(Host)?.SwitchToEditor(value);
                }
            }
        }

        /// <summary>
        /// Add data commands in addition to just configuration commands
        /// </summary>
        protected override void CreateCommandContentForDocument(ICommandPresentationContext context)
        {
            {
                // Each braced block scopes its context, so one section's context is disposed
                // before the next section is opened.
                using var toolbarContext = ShellCommands.AddDocumentToolBarContent(context);
                using (context.AddGroup(ShellToolBar.LeftGroupCommand))
                {
                    // CaptureCommand is read when the commands are built, so it reflects the view
                    // that is active at that moment.
                    context.Add(CaptureCommand);
                }
            }

            {
                using var configurationContext = context.AddConfigurationPaneContent();
                using (context.AddGroup(ConfigurationPaneCommands.DefaultGroupCommand))
                {
                    // Execute applies the typed name as a rename, and CanExecuteName keeps the
                    // text box showing the current document name.
                    context.Add(new ShellRelayCommand(Execute, CanExecuteName) { UniqueId = DataViewerDocumentCommands.DataCommandsUniqueIdPrefix + "DataNameCommand", LabelTitle = LocalizedStrings.DataViewerDocumentRR_Name, Weight = .1 },
                        new TextBoxFactory());
                }
                // Groups the read-only info fields (source, time, data type) under a labelled
                // heading.
                using (context.AddGroup(new ShellRelayCommand() { LabelTitle = LocalizedStrings.DataViewerDocumentRR_Info, UniqueId = DataViewerDocumentCommands.DataCommandsUniqueIdPrefix + "DataViewDocumentRR" }))
                {
                    context.Add(new ShellRelayCommand(Execute, CanExecuteSource) { UniqueId = DataViewerDocumentCommands.DataCommandsUniqueIdPrefix + "DataSourceCommand", LabelTitle = LocalizedStrings.DataViewerDocumentRR_Source },
                        new TextBoxFactory() { IsReadOnly = true });
                    context.Add(new ShellRelayCommand(Execute, CanExecuteTimestamp) { UniqueId = DataViewerDocumentCommands.DataCommandsUniqueIdPrefix + "TimestampCommand", LabelTitle = LocalizedStrings.DataViewerDocumentRR_Time },
                        new TextBoxFactory() { IsReadOnly = true });
                    context.Add(new ShellRelayCommand(Execute, CanExecuteDatatype) { UniqueId = DataViewerDocumentCommands.DataCommandsUniqueIdPrefix + "DatatypeCommand", LabelTitle = LocalizedStrings.DataViewerDocumentRR_DataType },
                        new TextBoxFactory() { IsReadOnly = true });
                }
            }

            {
                using var viewContext = ShellCommands.AddMenuContent(context);
                context.Add(MenuPathCommands.DataMenu);
                // Copies the capture command without images so the menu entry shows no icon.
                var captureCommand = new ShellCommandInstance(CaptureCommand) { LargeImageSource = null, SmallImageSource = null };
                // Wraps the image-less copy again to give it a weight and place it under the Data
                // menu.
                context.Add(new ShellCommandInstance(captureCommand) { Weight = 0.1, MenuParent = MenuPathCommands.DataMenu });
            }
        }

        /// <summary>
        /// Returns null when the active control isn't a DataViewerView or when its view model
        /// doesn't implement IDataCaptureSource.
        /// </summary>
        IDataCaptureSource? GetCaptureProviderFromViewModel() => (ActiveEditControl as DataViewerView)?.DataViewModel as IDataCaptureSource;

        private void Execute(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            // The rename task isn't awaited here, so Execute returns before the rename finishes.
            OnRenameAsync(parameter, site).IgnoreAwait();
        }

        /// <summary>
        /// While a rename is pending, this flag stops CanExecuteName from writing the old name back
        /// into the text box.
        /// </summary>
        private bool _isRenaming = false;
        private async Task OnRenameAsync(ICommandParameter parameter, DocumentEditSite site)
        {
            // Renames the data pane item of the site's active document, not necessarily this
            // document.
            var doc = site.ActiveDocument;
            if (doc is not null)
            {
                _isRenaming = true;
                var item = doc.Envoy.GetDataPaneItemInfo();
                try
                {
                    await item.OnRenameAsync(TextCommandParameter.GetText(parameter));
                }
                finally
                {
                    // Cleared in finally so that a failed rename doesn't leave name refreshing
                    // switched off.
                    _isRenaming = false;
                }
            }
        }

        private bool CanExecuteName(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            if (parameter is ITextCommandParameter textParameter && !_isRenaming)
            {
                textParameter.Text = DocumentName;
            }

            // Always returns true, so the command stays enabled. Its only side effect is
            // refreshing the displayed name.
            return true;
        }

        private bool CanExecuteSource(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            // When the element has no source metadata, the field keeps whatever text it already
            // had.
            var sourceMetadata = DataElement.QueryService<ISourceMetadata>().FirstOrDefault();
            if (sourceMetadata is not null)
            {
                ((ITextCommandParameter)parameter).Text = sourceMetadata.Source;
            }

            return true;
        }

        private bool CanExecuteTimestamp(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            // The timestamp is shown in local time, formatted for the current UI culture.
            var timingMetadata = DataElement.QueryService<ITimingMetadata>().FirstOrDefault();
            if (timingMetadata is not null)
            {
                ((ITextCommandParameter)parameter).Text = timingMetadata.Timestamp.ToLocalTime().ToString(CultureInfo.CurrentCulture);
            }

            return true;
        }

        private bool CanExecuteDatatype(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            // The data-type text comes from the shared diagram type assets rather than from the
            // raw type name.
            var resources = host.GetSharedExportedValue<StockDiagramUIResources>();
            var typeAssets = resources.GetTypeAssets(DataElement.DataType);
            ((ITextCommandParameter)parameter).Text = typeAssets.DescribeType(DataElement.DataType);
            return true;
        }

        #region ID Data Source

        /// <summary>
        /// Returns if the data can be captured
        /// </summary>
        public virtual bool CanCapture => GetCaptureProviderFromViewModel()?.CanCapture ?? DataElement.IsValidValue;

        /// <summary>
        /// Gets the data element that will be captured
        /// </summary>
        public IEnumerable<IDataElement> DataElementsForCapture
        {
            // Without a capture-capable view model, the capture covers just this document's own
            // data element.
            get
            {
                var sourceProvider = GetCaptureProviderFromViewModel();
                if (sourceProvider is not null)
                {
                    return sourceProvider.DataElementsForCapture;
                }
                else
                {
                    return new List<IDataElement>() { DataElement };
                }
            }
        }

        /// <summary>
        /// Command for capturing data
        /// </summary>
        public ICommandEx CaptureCommand
        {
            get
            {
                // Prefers the active view model's capture command when it offers one.
                var captureCommand = GetCaptureProviderFromViewModel()?.CaptureCommand;
                if (captureCommand is null)
                {
                    // Falls back to the generic copy-from-document command.
                    captureCommand = RecordingDataCommands.CopyFromDocumentCommand;
                }

                return captureCommand;
            }
        }
        #endregion


        /// <summary>
        /// IDocument.DocumentName implementation.
        /// gets the name of the document
        /// </summary>
        public override string DocumentName => Envoy.GetDataPaneItemInfo().DisplayName;

        ///<inheritdoc/>
        public override void ModelPropertyChanged(NationalInstruments.SourceModel.Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            // The base handling runs first, and then the display-name check is applied.
            base.ModelPropertyChanged(modelElement, propertyName, transactionItem);

            // Only a change to the item definition's display-name property updates the document's
            // displayed name. Other property changes are left to the base class.
            if (modelElement is ITDMSProjectItemDefinition itemDefinition &&
                propertyName == itemDefinition.DisplayNamePropertyName)
            {
                OnDocumentDisplayNameChanged();
            }
        }
    }
}
