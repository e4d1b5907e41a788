/*
 * Hosts a test panel beside a preview of the node it configures. The constructor takes the first
 * registered test panel provider and the first preview provider from the service provider. It also
 * builds a view model from the same edit site, node, service provider and launch settings, and
 * sets it as the DataContext. When the template is applied, the named parts are looked up and the
 * two providers' visuals are placed into the panel and preview hosts.
 */
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.Shell;
using NationalInstruments.TestPanel.Design;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace NationalInstruments.Restricted.TestPanel.Design
{
    /// <summary>
    /// Control that hosts a test panel together with the preview of the configured node.
    /// </summary>
    [TemplatePart(Name = PanelPartName, Type = typeof(ContentControl))]
    [TemplatePart(Name = PreviewPartName, Type = typeof(ContentControl))]
    [TemplatePart(Name = ApplyButtonPartName, Type = typeof(Button))]
    [TemplatePart(Name = CopyButtonPartName, Type = typeof(Button))]
    public class TestPanelContainerControl : ContentControl
    {
        #region Template Parts

        /// <summary>
        /// These names must match the parts in the control template, because GetTemplateChild finds
        /// parts by name.
        /// </summary>
        private const string PanelPartName = "PART_Panel";
        private const string PreviewPartName = "PART_Preview";
        private const string ApplyButtonPartName = "PART_ApplyButton";
        private const string CopyButtonPartName = "PART_CancelButton";

        #endregion
        #region Member Variables

        private TestPanelContainerViewModel _viewModel;
        private ITestPanelProvider _testPanelProvider;
        private ITestPanelDiagramPreviewProvider _previewProvider;

        #endregion

        #region Properties

        internal ContentControl Panel { get; private set; }

        internal ContentControl Preview { get; private set; }

        internal Button ApplyButton { get; private set; }

        internal Button CancelButton { get; private set; }

        #endregion
        #region Construction & Initialization

        /// <summary>
        /// Constructor
        /// </summary>
        public TestPanelContainerControl(DocumentEditSite testPanelDocumentEditSite, NodeViewModel targetNodeViewModel,
            IQueryService serviceProvider, TestPanelLaunchSettings launchSettings)
        {
            // Makes WPF pick the default style for this type, which supplies the template holding
            // the named parts.
            DefaultStyleKey = typeof(TestPanelContainerControl);
            // First() throws if no provider is registered; the view model queries the same
            // services again on its own.
            _testPanelProvider = serviceProvider.QueryService<ITestPanelProvider>().First();
            _previewProvider = serviceProvider.QueryService<ITestPanelDiagramPreviewProvider>().First();
            _viewModel = new TestPanelContainerViewModel(testPanelDocumentEditSite, targetNodeViewModel,
                serviceProvider, launchSettings);
            DataContext = _viewModel;
        }

        /// <inheritdoc />
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // The as casts give null when a part is missing or has another type.
            Panel = GetTemplateChild(PanelPartName) as ContentControl;
            Preview = GetTemplateChild(PreviewPartName) as ContentControl;
            ApplyButton = GetTemplateChild(ApplyButtonPartName) as Button;
            CancelButton = GetTemplateChild(CopyButtonPartName) as Button;
            // The visuals are assigned only when both hosts exist; if either is missing, neither
            // gets content. The buttons are only stored here.
            if (Panel != null && Preview != null)
            {
                Panel.Content = _testPanelProvider.Visual.AsFrameworkElement;
                Preview.Content = _previewProvider.Visual.AsFrameworkElement;
            }
        }
        #endregion
    }
}
