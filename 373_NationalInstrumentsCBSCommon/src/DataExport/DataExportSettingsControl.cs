/*
 * WPF control that displays the data export settings. It fetches the command content from
 * DataExportCommandContentHelper and lets a VisualRecycler build visuals into the templated
 * StackPanel "PART_DataExportSetting". Visuals are built both when the configuration pane calls
 * PopulateConfigurationTemplate and when the template is applied. If the template is not applied
 * yet, the first call only caches the content and OnApplyTemplate fills the panel later. The
 * command content is fetched once and reused from then on.
 */
using System;
using System.Windows.Controls;
using NationalInstruments.CBSCommon.Controls;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Shell;

namespace NationalInstruments.CBSCommon.DataExport
{
    [System.Windows.TemplatePart(Name = "PART_DataExportSetting", Type = typeof(StackPanel))]
    public class DataExportSettingsControl : Control, IConfigurationTemplate, IVisualRecyclerOwner
    {
        private readonly DocumentEditSite _documentEditSite;
        private VisualLayoutCommandContent _dataExportContent;
        private StackPanel _settingsPanel;
        private const String _gesturelocation = "DataExportSettings";

        public double MinTabHeight { get; }

        public void CleanUp()
        { }

        public String TabName { get; set; } = string.Empty;

        public DataExportSettingsControl(DocumentEditSite documentEditSite, ViewModelBase viewModel)
        {
            DefaultStyleKey = typeof(DataExportSettingsControl);
            _documentEditSite = documentEditSite;
            DataContext = viewModel;
        }

        /// <inheritdoc cref="IConfigurationTemplate.PopulateConfigurationTemplate" />
        public System.Windows.UIElement PopulateConfigurationTemplate(
            CommandVisualFactoryContext context,
            bool showDisabled,
            Func<String, String, bool> isSectionReadOnly)
        {
            PopulateVisuals(context);
            return this;
        }

        /// <inheritdoc cref="Control.OnApplyTemplate"/>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // The context is null here, so the content comes from this call only when
            // PopulateConfigurationTemplate has not run first.
            PopulateVisuals(null);
        }

        private void PopulateVisuals(CommandVisualFactoryContext context)
        {
            // Whichever call comes first decides the context used for the content. Later contexts
            // are ignored.
            if (_dataExportContent == null)
            {
                _dataExportContent = DataExportCommandContentHelper.GetDataExportControlContent(context);
            }

            // The template part is looked up again on each call because a new template may have
            // been applied.
            _settingsPanel = GetTemplateChild("PART_DataExportSetting") as StackPanel;

            if (_settingsPanel == null)
            {
                return;
            }

            // The panel is cleared first so that repeated population does not add the same visuals
            // twice.
            _settingsPanel.Children.Clear();
            PopulateVisuals(_dataExportContent, _settingsPanel);
        }

        private void PopulateVisuals(VisualLayoutCommandContent dataExportContent, StackPanel settingsPanel)
        {
            var visualCollectionProvider = new CollectionOrderVisualCollectionProvider(settingsPanel.Children);

            // A new recycler is created on every pass, tagged with the "DataExportSettings"
            // gesture location.
            var visualRecycler = new VisualRecycler(_gesturelocation)
            {
                InitialCreateLabel = true
            };

            // Visuals are built for the edit site's current selection context.
            visualRecycler.PopulateVisuals(visualCollectionProvider, dataExportContent.Content,
                _documentEditSite.CommandContentManager.SelectionContext);
        }
    }
}
