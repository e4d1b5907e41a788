using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.ContextualHelp.View;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Restricted.SystemDesigner.Resources;
using NationalInstruments.Restricted.SystemDiagram.Design;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.SystemManagement;

namespace NationalInstruments.SystemDiagram.Design
{
    /// <summary>
    /// Written new from its callers (the live system document, the system diagram commands and helpers, the table
    /// view, the operation progress banners): the document of a system diagram definition. Its editor is a split view
    /// whose first half is the diagram's edit control; banners of a system's operations are alerts of that control.
    /// While open it hears its definition's hardware matchmaker tell of changed matches (HandleMatchesChanged).
    /// Its toolbar's export drop-down (CreateExportDropDownCommandContent) joins the export helpers of this folder: the
    /// table's hardware report (HardwareReportFilePromptHelper) and a controller's configuration file (HardwareExporter).
    /// </summary>
    public abstract class SystemDiagramDocument : DefinitionDocument, IProvideOverlayHelp
    {
        /// <summary>The prefix of the overlay help ids of the system diagram's panes.</summary>
        public const string OverlayHelpSystemDiagramDomain = "SystemDesigner.";

        private readonly Dictionary<Guid, string> _operationProgressAlerts = new Dictionary<Guid, string>();
        private IHardwareMatchmaker _matchmaker;

        /// <summary>The diagram's definition.</summary>
        public SystemDiagramDefinition Model => (SystemDiagramDefinition)Definition;

        /// <summary>The split editor holding the diagram.</summary>
        public SplitEditControl SplitEditControl => Editors.OfType<SplitEditControl>().FirstOrDefault();

        /// <summary>The diagram's edit control.</summary>
        public SystemDiagramEditControl SystemDiagramEditControl =>
            Editors.OfType<SystemDiagramEditControl>().FirstOrDefault()
            ?? SplitEditControl?.ContainedEditControls.OfType<SystemDiagramEditControl>().FirstOrDefault();

        /// <summary>The edit site of the diagram's edit control, or null while the document shows none.</summary>
        public DocumentEditSite EditSite => SystemDiagramEditControl?.EditSite;

        /// <inheritdoc />
        public override void InitializeToEnvoy(Envoy envoy)
        {
            base.InitializeToEnvoy(envoy);
            _matchmaker = Model?.Matchmaker;
            if (_matchmaker != null)
            {
                _matchmaker.MatchesChanged += HandleMatchesChanged;
            }
        }

        /// <inheritdoc />
        public override void FinalizeClose()
        {
            if (_matchmaker != null)
            {
                _matchmaker.MatchesChanged -= HandleMatchesChanged;
                _matchmaker = null;
            }
            base.FinalizeClose();
        }

        /// <summary>Called when the hardware matches of the document's definition change.</summary>
        /// <param name="sender">The matchmaker.</param>
        /// <param name="args">The changed matches.</param>
        protected virtual void HandleMatchesChanged(object sender, MatchesChangedEventArgs args)
        {
        }

        /// <summary>Gets the help callouts of the document's areas; the derived documents add theirs.</summary>
        /// <returns>The callouts.</returns>
        public virtual IEnumerable<DocumentOverlayHelpContent> GetOverlayHelpContent()
        {
            return Enumerable.Empty<DocumentOverlayHelpContent>();
        }

        internal virtual string PaletteIdentifier => null;

        protected virtual string ClipboardDataFormat => null;

        public virtual bool CanPasteItem => true;

        /// <summary>The split view editor info whose first editor is the diagram edit control of type <typeparamref name="T"/>
        /// and whose second is the document's table.</summary>
        protected IDocumentEditControlInfo CreateSplitViewEditorInfoWithDiagramEditControlType<T>(string uniqueId)
            where T : SystemDiagramEditControl, new()
        {
            var diagramInfo = new DocumentEditControlInfo<T>(uniqueId, this, Definition, null, PaletteIdentifier, null, null)
            {
                ClipboardDataFormat = ClipboardDataFormat
            };
            var tableInfo = new DocumentEditControlInfo<NationalInstruments.Restricted.SystemDiagram.Design.SystemDocumentSctEditControl>(uniqueId + ".Table", this, Definition, null, null, null, null);
            return new SplitEditControlInfo(uniqueId + ".Split", this, Definition, null, diagramInfo, tableInfo);
        }

        private static readonly ICommandEx ExportGroupCommand = new ShellRelayCommand
        {
            LabelTitle = LocalizedStrings.ToolbarCommands_ExportGroup,
            UniqueId = ContextHelpHelper.CreateCommandHelpId(nameof(ToolbarCommands), "ExportGroup")
        };

        /// <summary>Adds the toolbar's export drop-down: the hardware report of the document's table and, for each system
        /// controller of the diagram that <paramref name="canExportConfiguration"/> accepts, its hardware configuration file.</summary>
        protected void CreateExportDropDownCommandContent(ICommandPresentationContext context, SystemDesignerViewSelection viewSelection, Func<ISystemModelContent, bool> canExportConfiguration)
        {
            using (context.AddGroup(ExportGroupCommand, NationalInstruments.Design.DropDownButtonLayoutFactory.ForToolBarWithoutImageMask))
            {
                context.Add(new ShellRelayCommand((parameter, host, site) => ExportHardwareReport(viewSelection))
                {
                    LabelTitle = LocalizedStrings.ToolbarCommands_ExportHardwareReport,
                    UniqueId = ContextHelpHelper.CreateCommandHelpId(nameof(ToolbarCommands), "ExportHardwareReport")
                });
                foreach (var controller in Model.SystemModelFacade.RootTree.Roots.Where(canExportConfiguration))
                {
                    context.Add(new ShellRelayCommand((parameter, host, site) => ExportHardwareConfigurationAsync(controller, site).IgnoreAwait())
                    {
                        LabelTitle = string.Format(System.Globalization.CultureInfo.CurrentCulture, LocalizedStrings.ToolbarCommands_ExportHardwareConfigurationFormat, controller.AliasName),
                        SmallImageSource = SystemDiagramCommandImages.ExportConfigurationSmall.Value,
                        UniqueId = ContextHelpHelper.CreateCommandHelpId(nameof(ToolbarCommands), "ExportHardwareConfiguration")
                    });
                }
            }
        }

        private void ExportHardwareReport(SystemDesignerViewSelection viewSelection)
        {
            var table = SplitEditControl?.FindSctEditControl()?.SctTableViewModel;
            if (table == null)
            {
                return;
            }
            using (var prompt = new HardwareReportFilePromptHelper(Envoy.Project, viewSelection))
            {
                if (prompt.PromptForFilePath())
                {
                    table.CreateHardwareReport(prompt.SelectedFileStream, viewSelection);
                }
            }
        }

        private async Task ExportHardwareConfigurationAsync(ISystemModelContent controller, DocumentEditSite site)
        {
            var exporter = new HardwareExporter(Host, site, controller);
            var items = (await exporter.PromptForHardwareToExportAsync()).ToList();
            using (var prompt = new HardwareConfigurationFilePromptHelper(Envoy.Project, controller))
            {
                if (items.Count == 0 || !prompt.PromptForFilePath())
                {
                    return;
                }
                var error = await exporter.CreateConfigurationFileAsync(items, prompt.SelectedFilePath, true);
                if (!string.IsNullOrEmpty(error))
                {
                    NIMessageBox.Show(error);
                }
            }
        }

        /// <summary>Shows a banner of an operation running on a system; returns its id, or an empty id when no diagram is shown.</summary>
        internal Guid AddOperationProgressAlert(string systemId, string message, string tooltip)
        {
            var editControl = SystemDiagramEditControl;
            if (editControl == null)
            {
                return Guid.Empty;
            }
            var alertId = Guid.NewGuid();
            editControl.AddAlert(null, AlertCategory.Status, message, alertId, systemId);
            _operationProgressAlerts[alertId] = systemId;
            return alertId;
        }

        /// <summary>Removes an operation's banner.</summary>
        internal void RemoveOperationProgressAlert(string systemId, Guid alertId)
        {
            if (_operationProgressAlerts.TryGetValue(alertId, out var id) && id == systemId)
            {
                _operationProgressAlerts.Remove(alertId);
                SystemDiagramEditControl?.RemoveAlert(alertId);
            }
        }
    }
}
