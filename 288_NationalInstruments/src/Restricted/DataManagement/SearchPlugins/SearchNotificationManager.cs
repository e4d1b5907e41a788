using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using NationalInstruments.Core;
using NationalInstruments.DataManagement.Design;
using NationalInstruments.DataManagement.SourceModel;
using NationalInstruments.DataTypes;
using NationalInstruments.Design;
using NationalInstruments.Restricted.DataManagement.Design;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Resources;

namespace NationalInstruments.Restricted.DataManagement.SearchPlugins
{
    /// <summary>
    /// The data management search notification manager.
    /// </summary>
    public class SearchNotificationManager : IModelObserver
    {
        /// <summary>
        /// Kept so the active-project change handler can read the new project and subscribe to it.
        /// </summary>
        private readonly IDocumentManager _documentManager;

        /// <summary>
        /// Initializes a new instance of the <see cref="SearchNotificationManager"/> class.
        /// </summary>
        /// <param name="project">The project.</param>
        public SearchNotificationManager(Project project)
        {
            // The handler is attached here and never detached, so the document manager holds this
            // instance for as long as it lives.
            _documentManager = project.Host.GetSharedExportedValue<IDocumentManager>();
            _documentManager.PropertyChanged += OnProjectPropertyChanged;
            IModelNotificationManager mm = project.GetModelNotificationManager();
            if (mm != null)
            {
                // A null element registers this observer for the whole model of the project rather
                // than for one element.
                mm.AddObserver(null, this);
            }
        }

        /// <summary>
        /// Occurs when [data item added].
        /// </summary>
        public event EventHandler<DataEventArgs> DataItemAdded;

        /// <summary>
        /// Occurs when [data item removed].
        /// </summary>
        public event EventHandler<DataEventArgs> DataItemRemoved;

        /// <summary>
        /// Occurs when [data item changed].
        /// </summary>
        public event EventHandler<DataEventArgs> DataItemChanged;

        /// <summary>
        /// Occurs when [data cleared].
        /// </summary>
        public event EventHandler<DataEventArgs> DataCleared;

        /// <summary>
        ///  Gets all the output data items
        /// </summary>
        /// <param name="project">Project</param>
        public IEnumerable<DataItemInfo> AllDataItems(Project project)
        {
            List<DataItemInfo> items = new List<DataItemInfo>();
            // The envoy sequence is copied with ToList before the loop, so changes to the
            // project's envoys while the read locks are taken do not alter the enumeration. Each
            // envoy is read under its own model read lock.
            foreach (Envoy dataPaneItemEnvoy in project.GetDataPaneDataItemEnvoys().ToList())
            using (dataPaneItemEnvoy.AcquireModelReadLock())
            {
                items.Add(DataItemInfo.Create(dataPaneItemEnvoy));
            }

            // Groups come after single items, so every item entry precedes every group entry in
            // the returned list.
            foreach (Envoy dataPaneGroupItemEnvoy in project.GetDataPaneGroupItemEnvoys().ToList())
            using (dataPaneGroupItemEnvoy.AcquireModelReadLock())
            {
                items.Add(DataItemInfo.CreateFromGroup(dataPaneGroupItemEnvoy));
            }

            return items;
        }

        /// <summary>
        /// Highlight the given data item in the data pane window
        /// </summary>
        /// <param name="uniqueId">unique id of the data</param>
        /// <param name="project"> project</param>
        public static async Task<bool> HighlightItemAsync(string uniqueId, Project project)
        {
            // Throws InvalidStateException when no edit site is found, when no matching item is
            // found, or when a second call is made. It never returns false for those cases.
            DocumentEditSite editSite = DocumentEditSite.GuessEditSite(project.Host);

            if (editSite != null)
            {
                DataPaneView window = (DataPaneView)editSite.ShowToolWindow(StandardToolWindowIDs.DataPaneWindowID, true);

                // Wait for window to be added to visual tree before selecting item.
                await Task.Delay(5).ConfigureAwait(true);

                // Envoys whose item info is null never match, because the null-conditional makes
                // the comparison false instead of throwing.
                DataPaneItemViewModel itemToHighlight = window.Root.GetAllDataUIItems().FirstOrDefault(item => item.DataEnvoy != null && item.DataEnvoy.GetDataPaneItemInfo()?.Identifier == uniqueId);

                if (itemToHighlight != null)
                {
                    DataPaneItemViewModel viewModelItem = await window.HighlightItemAsync(itemToHighlight);
                    // Selection is set after the highlight completes, and the result reports the
                    // selection state of the item the window returned.
                    itemToHighlight.IsSelected = true;
                    return viewModelItem.IsSelected;
                }
                else
                {
                    // The window is flashed with no element so the user still gets feedback before
                    // the exception is raised.
                    window.FlashFrameworkElement(null);
                    throw new InvalidStateException("itemToHighlight is null");
                }
            }
            else
            {
                throw new InvalidStateException("editSite is null");
            }
        }

        private void OnProjectPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Any other property change on the document manager is ignored.
            if (e.PropertyName == "ActiveProject")
            {
                // The default project is not observed, but listeners are still told that the data
                // was cleared.
                if (!_documentManager.ActiveProject.IsDefault)
                {
                    _documentManager.ActiveProject.GetModelNotificationManager().AddObserver(null, this);
                }

                // Raised on every active project change, even when the new project was not
                // subscribed.
                OnDataCleared();
            }
        }

        /// <summary>
        /// Observes a model transaction change
        /// </summary>
        /// <param name="modelElement">Model element that was changed</param>
        /// <param name="propertyName">The name of the property that was changed</param>
        /// <param name="transactionItem">Transaction item associated with change</param>
        public void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            // Only three property names are handled. ItemInfo arrives on the envoy itself, while
            // DataName and GroupName arrive on the definition and are reported through the envoy
            // that references it.
            if (propertyName == "ItemInfo")
            {
                Envoy envoy = modelElement as Envoy;
                if (envoy != null && envoy.IsDataPaneItem())
                {
                    OnDataItemChanged(envoy);
                }
            }
            else if (propertyName == "DataName")
            {
                Definition definition = modelElement as Definition;
                Envoy envoy = definition?.ReferencingEnvoy;
                // DataName changes only count for single data items, and GroupName changes only
                // count for groups.
                if (definition != null && envoy.IsDataPaneItem())
                {
                    OnDataItemChanged(envoy);
                }
            }
            else if (propertyName == "GroupName")
            {
                Definition definition = modelElement as Definition;
                Envoy envoy = definition?.ReferencingEnvoy;
                if (definition != null && envoy.IsDataPaneGroupItem())
                {
                    OnDataItemChanged(envoy);
                }
            }
        }

        /// <summary>
        /// Called when [data item added].
        /// </summary>
        /// <param name="envoy">The envoy.</param>
        protected virtual void OnDataItemAdded(Envoy envoy)
        {
            if (DataItemAdded != null)
            {
                DataItemAdded(this, DataEventArgs.CreateDataEventArgs(envoy));
            }
        }

        /// <summary>
        /// Called when [data item changed].
        /// </summary>
        /// <param name="envoy">The envoy.</param>
        protected virtual void OnDataItemChanged(Envoy envoy)
        {
            if (DataItemChanged != null)
            {
                DataItemChanged(this, DataEventArgs.CreateDataEventArgs(envoy));
            }
        }

        /// <summary>
        /// Called when [data item removed].
        /// </summary>
        /// <param name="envoy">The envoy.</param>
        protected virtual void OnDataItemRemoved(Envoy envoy)
        {
            if (DataItemRemoved != null)
            {
                // The accessor is looked up before the envoy null check below, so a null envoy
                // fails here. Only the identifier is sent, because the removed item may no longer
                // give full display details.
                IDataPaneItemAccessor dpiElement = envoy.QueryService<IDataPaneItemAccessor>().FirstOrDefault();
                DataEventArgs dataEventArgs = new DataEventArgs();
                if (envoy != null)
                {
                    dataEventArgs.ItemInfo = new DataItemInfo { UniqueIdentifier = dpiElement.Identifier };
                }

                DataItemRemoved(this, dataEventArgs);
            }
        }

        /// <summary>
        /// Called when [data cleared].
        /// </summary>
        protected virtual void OnDataCleared()
        {
            if (DataCleared != null)
            {
                // A null envoy gives arguments whose ItemInfo is null, which marks a clear of all
                // data instead of a single item.
                DataCleared(this, DataEventArgs.CreateDataEventArgs(null));
            }
        }

        /// <summary>
        /// Called when a component is added
        /// </summary>
        /// <param name="owner">Model owner</param>
        /// <param name="newComponent">Newly added model component</param>
        /// <param name="insertedAtIndex">Position in collection where component was added</param>
        /// <param name="transactionItem">Transaction item associated with change</param>
        public void ComponentAdded(Element owner, Element newComponent, int insertedAtIndex, TransactionItem transactionItem)
        {
            // Components that are not envoys, or envoys that are neither data items nor groups,
            // raise no event.
            Envoy envoy = newComponent as Envoy;
            if (envoy != null)
            {
                if (envoy.IsDataPaneItem() || envoy.IsDataPaneGroupItem())
                {
                    OnDataItemAdded(envoy);
                }
            }
        }

        /// <summary>
        /// Called when a component is removed. The model object that is removed can later be retrieved from TransactionItem.GetOriginalValue.
        /// </summary>
        /// <param name="owner">Model owner</param>
        /// <param name="oldComponent">Model component that was removed</param>
        /// <param name="transactionItem">Transaction item associated with change</param>
        public void ComponentRemoved(Element owner, Element oldComponent, TransactionItem transactionItem)
        {
            Envoy envoy = oldComponent as Envoy;
            if (envoy != null)
            {
                if (envoy.IsDataPaneItem() || envoy.IsDataPaneGroupItem())
                {
                    OnDataItemRemoved(envoy);
                }
            }
        }

        /// <summary>
        /// Called when a model element is detached from its document.
        /// </summary>
        /// <param name="modelElement">Model element that is being detached</param>
        /// <returns>Returns true to continue receiving notification, and false to de-register</returns>
        public bool ModelDetached(Element modelElement)
        {
            // Always returns true, so this observer never unregisters itself when elements are
            // detached.
            return true;
        }

        /// <summary>
        /// Data item information that is consumed in the Find in Project window for item selection
        /// </summary>
        public class DataItemInfo
        {
            /// <summary>
            /// Gets or sets the name of the display.
            /// </summary>
            /// <value>
            /// The name of the display.
            /// </value>
            public string DisplayName { get; set; }

            /// <summary>
            /// Gets or sets the name of the item.
            /// </summary>
            /// <value>
            /// The name of the item.
            /// </value>
            public string ItemName { get; set; }

            /// <summary>
            /// Gets or sets the long date.
            /// </summary>
            /// <value>
            /// The long date.
            /// </value>
            public string LongDate { get; set; }

            /// <summary>
            /// Gets or sets the unique identifier.
            /// </summary>
            /// <value>
            /// The unique identifier.
            /// </value>
            public string UniqueIdentifier { get; set; }

            /// <summary>
            /// Gets or sets the icon URI.
            /// </summary>
            /// <value>
            /// The icon URI.
            /// </value>
            public Uri IconUri { get; set; }

            /// <summary>
            /// Gets or sets the data envoy.
            /// </summary>
            /// <value>
            /// The data envoy.
            /// </value>
            public Envoy DataEnvoy { get; set; }

            /// <summary>
            /// Creates the specified envoy.
            /// </summary>
            /// <param name="envoy">The envoy.</param>
            /// <returns>a data item info</returns>
            public static DataItemInfo Create(Envoy envoy)
            {
                DisplayInfo details;
                DisplayInfo group;
                // This assumes the envoy exposes an IDataPaneItemAccessor. With none,
                // FirstOrDefault returns null and the member access throws.
                DisplayInfo.GetDisplayInfo(envoy.QueryService<IDataPaneItemAccessor>().FirstOrDefault().DataElement, out details, out group);
                string localizedTooltip;
                string name = DisplayInfo.GetDisplayNameForList(details, group, out localizedTooltip);
                DataItemInfo dataItemInfo = new DataItemInfo
                {
                    DisplayName = name,
                    ItemName = group.ShortName,
                    LongDate = details.LongName
                };
                IDataPaneItemAccessor dpiElement = envoy.QueryService<IDataPaneItemAccessor>().FirstOrDefault();
                dataItemInfo.UniqueIdentifier = dpiElement.Identifier;
                dataItemInfo.DataEnvoy = envoy;
                // If the resource name is not an absolute URI, TryCreate leaves the icon null
                // instead of throwing.
                string smallWideImageResourceName = StockDiagramUIResources.GetSmallWideImage(((IDataElementInfo)dpiElement.DataElement).DataType).ToString();
                Uri uriResult;
                Uri.TryCreate(smallWideImageResourceName, UriKind.Absolute, out uriResult);
                dataItemInfo.IconUri = uriResult;
                return dataItemInfo;
            }

            /// <summary>
            /// Creates from group.
            /// </summary>
            /// <param name="envoy">The envoy.</param>
            /// <returns>a data item</returns>
            public static DataItemInfo CreateFromGroup(Envoy envoy)
            {
                DisplayInfo details;
                DisplayInfo group;
                DisplayInfo.GetDisplayInfoForGroup(envoy.GetDataPaneItemInfo(), out details, out group);
                string localizedTooltip;
                DataItemInfo dataItemInfo = new DataItemInfo
                {
                    DisplayName = DisplayInfo.GetDisplayNameForList(details, group, out localizedTooltip),
                    ItemName = group.ShortName,
                    LongDate = details.LongName
                };
                IDataPaneItemAccessor dpiElement = envoy.QueryService<IDataPaneItemAccessor>().FirstOrDefault();
                dataItemInfo.UniqueIdentifier = dpiElement.Identifier;
                dataItemInfo.DataEnvoy = envoy;
                // Groups with no data element get the disabled icon.
                string smallWideImageResourceName = dpiElement.DataElement != null ? LocalizationHelpers.NotLocalized("Resources/DataPane_16x16.png") : LocalizationHelpers.NotLocalized("Resources/DisabledDataPane_16x16.png");
                dataItemInfo.IconUri = ResourceHelpers.LoadBitmapImage(typeof(TDMSGroupProjectItemInfo), smallWideImageResourceName).UriSource;
                return dataItemInfo;
            }
        }

        /// <summary>
        /// Event args for a data event so that consumers can identify the envoy that has changed
        /// </summary>
        public class DataEventArgs : EventArgs
        {
            /// <summary>
            /// Create a new instace of DataEventArgs from an Project Envoy.
            /// </summary>
            public static DataEventArgs CreateDataEventArgs(Envoy envoy)
            {
                DataEventArgs dateEventArgs = new DataEventArgs();
                // Envoys that are neither data items nor groups leave ItemInfo null.
                if (envoy != null && envoy.IsDataPaneItem())
                {
                    dateEventArgs.ItemInfo = DataItemInfo.Create(envoy);
                }
                else if (envoy != null && envoy.IsDataPaneGroupItem())
                {
                    dateEventArgs.ItemInfo = DataItemInfo.CreateFromGroup(envoy);
                }

                return dateEventArgs;
            }

            /// <summary>
            /// Gets the item info.
            /// </summary>
            /// <value>
            /// The item information associated with the event
            /// </value>
            public DataItemInfo ItemInfo { get; internal set; }
        }
    }
}
