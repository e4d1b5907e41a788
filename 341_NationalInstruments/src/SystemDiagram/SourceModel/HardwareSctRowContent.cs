using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Controls.Tables.Model;
using NationalInstruments.MetaDiagram.Design;
using NationalInstruments.Restricted;
using NationalInstruments.Restricted.SystemDesigner.Resources;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;

namespace NationalInstruments.SystemDiagram.SourceModel
{
    /// <summary>This class defines row content for hardware SCT.</summary>
    public class HardwareSctRowContent : ContainerSctRowContent
    {
        private SctRowContentMatchStateHelper _matchStateHelper;
        private readonly IEnumerable<string> _matchRelevantSymbolNames;

        /// <summary>Constructor.</summary>
        /// <param name="systemModelContent">A system model content.</param>
        /// <param name="dataSource">A SCT data source.</param>
        /// <param name="path">Hierarchy path.</param>
        public HardwareSctRowContent(ISystemModelContent systemModelContent, SystemDocumentSctDataSource dataSource, PathData path)
            : base(systemModelContent, dataSource, path)
        {
            // Slot subprocesses must be collected before observers are added, since each of them
            // is observed so slot rows can react to changes.
            SlotSubprocesses = SystemDocumentSctContentUtilities.GetChildSlotRowProcesses(Content).ToList();

            var hardwareMatchComparer = SystemModelContent.QueryService<IHardwareMatchComparer>().FirstOrDefault();
            // With no match comparer available, the set of relevant names is empty and property
            // changes never trigger a match state refresh.
            _matchRelevantSymbolNames = hardwareMatchComparer?.GetRelevantSymbolsForMatching(SystemModelContent).Select(symbol => symbol.Name) ?? Enumerable.Empty<string>();

            foreach (var process in SlotSubprocesses)
            {
                process.AddObserver(this);
            }

            // This runs before the extra hardware columns are added, so root notifications are
            // wired for modules and accessories first.
            AddRootObserverIfNeeded();

            if (Content.IsKind<HardwareKind>())
            {
                AddAdditionalHardwareRowColumns();
            }
        }

        private void AddRootObserverIfNeeded()
        {
            // modules and accessories are treated as child processes above
            // we still need to listen for this additional information attached to the modules/accessories
            // and display it on the module/accessory rows instead of the hardware row
            if (!Content.IsKind<ModuleKind>() && !Content.IsKind<AccessoryKind>())
            {
                return;
            }

            var root = Content.GetRootAncestorOrSelf();
            // A root element observes itself already, so the observer is only added when the
            // content sits below a different root.
            if (Content != root)
            {
                root.AddObserver(this);
            }
        }

        private void AddAdditionalHardwareRowColumns()
        {
            // The match state helper exists only while that column is included; every later use
            // goes through a null check.
            if (DataSource.ShouldIncludeColumn(HardwareSctColumnDefinitions.HardwareMatchStateColumn))
            {
                _matchStateHelper = new SctRowContentMatchStateHelper(this, UpdateColumnsForDiscoveryContent);
            }

            if (DataSource.ShouldIncludeColumn(HardwareSctColumnDefinitions.HardwareDetectionColumn))
            {
                var hardwareDetection = DiscoveryUtilities.GetHardwareDetectionOrDefaultForKind(Content);
                UpdateCachedColumnValue(HardwareSctColumnDefinitions.HardwareDetectionColumn, hardwareDetection);
            }

            // Discovery columns are filled at construction and again whenever the helper reports a
            // match change.
            UpdateColumnsForDiscoveryContent();
        }

        private void UpdateColumnsForDiscoveryContent()
        {
            // Unrooted or non-hardware content is left untouched, because there is no discovery
            // match to read from.
            if (!Content.IsRooted() ||
                !Content.IsKind<HardwareKind>())
            {
                return;
            }
            // A missing helper gives null discovery content, so values fall back to the content
            // itself and then to defaults.
            var discoveryContent = _matchStateHelper?.GetMatchingDiscoveryContent();

            UpdateProductFamilyColumn(discoveryContent);

            var hardwareIdentifier = HardwareIdentifierMetadata.GetFrom(Content.GetMetadata())?.HardwareIdentifier;
            UpdateColumnUsingDiscoveryContent(SystemModel.Symbols.ModelName, discoveryContent, () => GetDefaultModelName(hardwareIdentifier));
            UpdateColumnUsingDiscoveryContent(DiscoverySymbols.VendorName, discoveryContent, () => GetDefaultVendorName(hardwareIdentifier));
            UpdateHardwareAliasColumn(discoveryContent);
            UpdateColumnUsingDiscoveryContent(DiscoverySymbols.SerialNumber, discoveryContent, () => string.Empty);
        }

        private string GetDefaultModelName(HardwareIdentifier identifier)
        {
            var modelName = identifier?.ModelName;
            if (string.IsNullOrEmpty(modelName))
            {
                // fallback to alias name
                return SystemDocumentContentUtilities.GetModelName(Content);
            }

            return modelName;
        }

        private string GetDefaultVendorName(HardwareIdentifier identifier)
        {
            var vendorName = identifier?.VendorName;
            if (!string.IsNullOrEmpty(vendorName))
            {
                return vendorName;
            }

            // Vendor names are taken from the identifier first. Only the native vendor ids on the USB (0x3923)
            // and PCI/PXI (0x1093) buses map to a fixed name (as IdentityCommands.GetVendorFromMetadata), and anything else gives an empty string.
            if (identifier?.BusType == HardwareIdentifier.UsbBusType && identifier.VendorId == HardwareIdentifier.GaltaVoVendorNumber)
            {
                return "National Instruments";
            }

            if (identifier?.BusType == HardwareIdentifier.PciPxiBusType && identifier.VendorId == HardwareIdentifier.GaldaLorBlockVendorNumber)
            {
                return "National Instruments";
            }

            return string.Empty;
        }

        private void UpdateProductFamilyColumn(ISystemModelContent discoveryContent)
        {
            if (DataSource.ShouldIncludeColumn(HardwareSctColumnDefinitions.HardwareProductFamilyColumn))
            {
                // The family name comes from the discovered alias, then the catalog alias, and
                // finally an empty string.
                var familyName = GetValueOrNull(discoveryContent, SystemModel.Symbols.AliasName) ??
                                 new AliasNameInfo(Content).CatalogValue ?? string.Empty;
                UpdateCachedColumnValue(HardwareSctColumnDefinitions.HardwareProductFamilyColumn, familyName);
            }
        }

        private void UpdateColumnUsingDiscoveryContent(DynamicPropertySymbol<string> symbol, ISystemModelContent discoveryContent, System.Func<string> defaultValueSelector)
        {
            // Discovered values win over the content's own value, and the default is computed only
            // when both are null.
            var value = GetValueOrNull(discoveryContent, symbol) ?? GetValueOrNull(Content, symbol);

            var symbolColumn = DataSource.ColumnManager.GetColumn(symbol);
            UpdateCachedColumnValue(symbolColumn, value ?? defaultValueSelector());
        }

        private string GetValueOrNull(ISystemModelContent content, DynamicPropertySymbol<string> symbol)
        {
            string value = null;
            content?.TryGetValue(symbol, out value);
            return value;
        }

        private void UpdateHardwareAliasColumn(ISystemModelContent discoveryContent)
        {
            // The device name is refreshed from discovery only when the driver is missing or the
            // alias is read-only. Otherwise the user-editable alias is left as it is.
            if (DiagramDiscoveryUtilities.IsDiscoveryContentDriverNotInstalled(Content) ||
                DiscoveryUtilities.IsHardwareAliasReadOnly(Content))
            {
                UpdateColumnUsingDiscoveryContent(DiscoverySymbols.HardwareAlias, discoveryContent, () => string.Empty);
            }
        }

        private bool IsRoot => Content.Parent == null;

        /// <summary>
        /// Manages subscribed events unloads.
        /// </summary>
        protected override void RemoveObservers()
        {
            // The root observer is removed even when it was never added; the root can be the
            // content itself.
            var root = Content?.GetRootAncestorOrSelf() as Element;
            root?.RemoveObserver(this);

            foreach (var process in SlotSubprocesses.Cast<Element>())
            {
                process.RemoveObserver(this);
            }

            _matchStateHelper?.RemoveObservers();
            _matchStateHelper = null;

            base.RemoveObservers();
        }

        /// <summary>
        /// Occurs when a model element has been detached from the system.
        /// </summary>
        /// <param name="modelElement">Model element that was detached.</param>
        public override bool ModelDetached(Element modelElement)
        {
            // if this was the macth state helper content, remove observer
            if (modelElement == Content)
            {
                // Detaching the content drops the helper, so later notifications become no-ops.
                _matchStateHelper?.RemoveObservers();
                _matchStateHelper = null;
            }
            return base.ModelDetached(modelElement);
        }

        /// <summary>
        /// Occurs when model property is changed.
        /// </summary>
        /// <param name="modelElement">Model notification owner.</param>
        /// <param name="propertyName">Name of property that was changed.</param>
        /// <param name="transactionItem">TransactionItem that contains this change.</param>
        public override void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            // since dynamic property symbols map onto model properties, can pass this on
            if (_matchRelevantSymbolNames.Contains(propertyName))
            {
                _matchStateHelper?.NotifyMatchStateChanged();
            }

            base.ModelPropertyChanged(modelElement, propertyName, transactionItem);
        }

        internal IReadOnlyList<IProcess> SlotSubprocesses { get; }

        /// <summary>
        /// Occurs when the current element (or a descendant of the current element) is removed from its owner.
        /// </summary>
        /// <param name="owner">Owner of the removed element.</param>
        /// <param name="oldComponent">The previous connection between owner and its component.</param>
        /// <param name="transactionItem">TransactionItem that contains this change.</param>
        public override void ComponentRemoved(Element owner, Element oldComponent, TransactionItem transactionItem)
        {
            // if a slot (which is added here as a subprocess) is removed from its parent,
            // then the owner is not equal to `Content` the first time
            // keep the #slot# row
            if (owner != Content)
            {
                ReplaceRemovedRowWithEmptySlot(owner as IProcess, oldComponent as IProcess);
            }
            _matchStateHelper?.NotifyMatchStateChanged();
        }

        /// <summary>
        /// Occurs when the current element (or a descendant of the current element) is added from its owner.
        /// </summary>
        /// <param name="owner">Owner of the added element.</param>
        /// <param name="newComponent">The new connection between owner and its component.</param>
        /// <param name="insertedAtIndex">An integer that represents the index where the new connection has been inserted within owner.</param>
        /// <param name="transactionItem">TransactionItem that contains this change.</param>
        public override void ComponentAdded(Element owner, Element newComponent, int insertedAtIndex, TransactionItem transactionItem)
        {
            base.ComponentAdded(owner, newComponent, insertedAtIndex, transactionItem);
            _matchStateHelper?.NotifyMatchStateChanged();
        }

        private void ReplaceRemovedRowWithEmptySlot(IProcess slotProcess, IProcess removedContent)
        {
            // A slot row is only created when the slot belongs to this row and the removed element
            // had a row of its own.
            if (slotProcess != null &&
                removedContent != null &&
                SlotSubprocesses.Contains(slotProcess) &&
                SystemDocumentSctContentUtilities.HasSctRowContent(removedContent))
            {
                CreateEmptySlot(slotProcess);
            }
        }

        private void CreateEmptySlot(IProcess slotProcess)
        {
            var rows = DataSource.GetService(slotProcess.Kind).CreateRowContents(slotProcess, DataSource);
            if (rows.Any())
            {
                DataSource.AddItems(rows);
            }
        }
    }
}
