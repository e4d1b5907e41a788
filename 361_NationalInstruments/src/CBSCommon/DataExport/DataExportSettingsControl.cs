/*
 * WPF control that shows the data export settings inside a StackPanel template part named
 * PART_DataExportSetting. PopulateConfigurationTemplate and OnApplyTemplate both lead to
 * PopulateVisuals. That method fetches the command content once and caches it. It then clears the
 * panel and recreates the visuals through a VisualRecycler, using the edit site's current
 * selection context. The view model passed in becomes the DataContext.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.CBSCommon.Controls;
using NationalInstruments.Design;
using NationalInstruments.Shell;

namespace NationalInstruments.CBSCommon.DataExport
{
    /// <summary>
    /// Represents the control for data export settings
    /// </summary>
    [TemplatePart(Name = "PART_DataExportSetting", Type = typeof(StackPanel))]
    public class DataExportSettingsControl : Control, IConfigurationTemplate, IVisualRecyclerOwner
    {
        #region Fields

        /// <summary>
        /// Supplies the CommandContentManager whose selection context the recycler uses.
        /// </summary>
        private readonly DocumentEditSite _documentEditSite;
        /// <summary>
        /// Built on the first populate and reused afterwards, even if a later call passes a
        /// different context.
        /// </summary>
        private VisualLayoutCommandContent _dataExportContent;
        private StackPanel _settingsPanel;

        // The gesture location used for this configuration page.
        private const string GestureLocation = "DataExportSettings";

        #endregion

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="DataExportSettingsControl"/> class.
        /// </summary>
        /// <param name="documentEditSite">The document edit site.</param>
        /// <param name="viewModel">Data flow relevant view model.</param>
        public DataExportSettingsControl(DocumentEditSite documentEditSite, NationalInstruments.Core.ViewModelBase viewModel)
        {
            DefaultStyleKey = typeof(DataExportSettingsControl);
            _documentEditSite = documentEditSite;
            DataContext = viewModel;
        }
        #endregion

        #region Methods

        /// <inheritdoc />
        public double MinTabHeight { get; }

        /// <inheritdoc />
        public void CleanUp()
        {
            
        }

        /// <inheritdoc />
        public string TabName { get; set; } = string.Empty;

        /// <inheritdoc />
        public UIElement PopulateConfigurationTemplate(Shell.CommandVisualFactoryContext context, bool showDisabled, Func<string, string, bool> isSectionReadOnly)
        {
            PopulateVisuals(context);
            return this;
        }

        /// <inheritdoc/>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // Passes a null context. If OnApplyTemplate runs before PopulateConfigurationTemplate,
            // the cached content is built without a context.
            PopulateVisuals(null);
        }

        private void PopulateVisuals(CommandVisualFactoryContext context)
        {
            if (_dataExportContent == null)
            {
                _dataExportContent = DataExportCommandContentHelper.GetDataExportControlContent(context);
            }

            // Before the template is applied this returns null, so nothing is drawn yet; the later
            // OnApplyTemplate call fills the panel.
            _settingsPanel = GetTemplateChild("PART_DataExportSetting") as StackPanel;
            if (_settingsPanel == null)
            {
                return;
            }
            // Clearing first stops repeated calls from adding duplicate visuals.
            _settingsPanel.Children.Clear();
            PopulateVisuals(_dataExportContent, _settingsPanel);
        }

        private void PopulateVisuals(VisualLayoutCommandContent dataExportContent, StackPanel settingsPanel)
        {
            var provider = new CollectionOrderVisualCollectionProvider(settingsPanel.Children);

            // InitialCreateLabel is set, so the recycler creates labels when it first builds each
            // visual.
            var visualRecycler = new VisualRecycler(GestureLocation) { InitialCreateLabel = true };
            visualRecycler.PopulateVisuals(provider, dataExportContent.Content, _documentEditSite.CommandContentManager.SelectionContext);
        }
        #endregion

        #region IConfigurationVisual Implementation
        /// <summary>
        /// Maps the interface's MinHeight onto the control's own FrameworkElement.MinHeight.
        /// </summary>
        double IConfigurationTemplate.MinHeight { get => MinHeight; set => MinHeight = value; }
        #endregion
    }
}
