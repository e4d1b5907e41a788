/*
 * Binds a ribbon popup to the MediaSource property of the selected media viewers. The constructor
 * and InitializeFromElements both map each viewer to its XamlElement model. They then ask
 * RibbonGroupHelper for a data model over those models, which becomes the popup's DataContext. The
 * second path lets one group instance be reused for a new selection. When the URI editor loads,
 * its width is set to half the root visual's width.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Designer;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.Modeling.Proxy;
using NationalInstruments.SourceModel.Shell;
using NationalInstruments.Shell;
using NationalInstruments.ShellControls.Ribbon;
using NationalInstruments.Threading;

namespace NationalInstruments.Controls.LabVIEW.Design.Ribbons
{
    /// <summary>
    /// Represents configure ribbon group for LVMediaViewer.
    /// </summary>
    public partial class LVMediaViewerConfigureRibbonGroup : RibbonGroup
    {
        private static readonly PropertyIdentifier _sourceIdentifier = new PropertyIdentifier("MediaSource");

        /// <summary>
        /// ctor
        /// </summary>
        /// <param name="mediaViewers">mediaViewer instance.</param>
        public LVMediaViewerConfigureRibbonGroup(IEnumerable<LVMediaViewer> mediaViewers)
        {
            // Named elements of a WPF partial class, such as _popup, are assigned here, so this
            // call must come before the popup is used.
            InitializeComponent();      
            // The cast throws if a viewer's model is not a XamlElement.
            IEnumerable<XamlElement> models = mediaViewers.Select(av => (XamlElement)DesignerNodeHelpers.GetModelForVisual(av));

            _popup.DataContext = RibbonGroupHelper.AttemptToGetDataModel(_popup, models, _sourceIdentifier);
        }

        /// <summary>
        /// Initializes ribbon group from elements.
        /// </summary>
        /// <param name="mediaViewers">mediaViewers instance.</param>
        public void InitializeFromElements(IEnumerable<LVMediaViewer> mediaViewers)
        {
            IEnumerable<XamlElement> models = mediaViewers.Select(av => (XamlElement)DesignerNodeHelpers.GetModelForVisual(av));

            // Replaces the earlier DataContext so the popup reflects the current selection.
            _popup.DataContext = RibbonGroupHelper.AttemptToGetDataModel(_popup, models, _sourceIdentifier);
        }

        private void OnUriEditorLoaded(object sender, RoutedEventArgs e)
        {
            // Set the width to half the width of the overall view not including the execution toolbar.
            var rootVisual = Application.Current.RootVisual as FrameworkElement;
            if (rootVisual != null)
            {
                Control control = sender as Control;
                // Width is taken once at load and does not track later resizes; for example, an
                // 1800-wide root gives 900.
                control.Width = rootVisual.ActualWidth / 2;
            }
        }
    }
}
