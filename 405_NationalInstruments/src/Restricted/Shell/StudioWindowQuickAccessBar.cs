/*
 * Fills two template panels with command visuals for the window's title bar and looks up command
 * sources among them. When the template is applied, the control finds its enclosing StudioWindow
 * and registers itself as a command source locator with that window's command content manager. It
 * then populates the PART_OverlayContainer and PART_CenterOverlayContainer panels, each through
 * its own VisualRecycler keyed by the root content's command id. Outside a StudioWindow nothing is
 * registered or populated, so lookups return null.
 */
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Core;
using NationalInstruments.Shell;

namespace NationalInstruments.Restricted.Shell
{
    /// <summary>
    /// The application global quick access bar.
    /// </summary>
    public class StudioWindowQuickAccessBar : Control, ICommandSourceLocator
    {
        /// <summary>
        /// Set only when the title bar content exists; otherwise it stays null and
        /// FindCommandSource skips it.
        /// </summary>
        private VisualRecycler? _visualRecycler;
        private VisualRecycler? _centerVisualRecycler;

        /// <summary>
        /// The static ctor.
        /// </summary>
        static StudioWindowQuickAccessBar()
        {
            // Overriding the default style key once for the type makes every instance pick up the
            // style keyed by this type.
            DefaultStyleKeyProperty.OverrideMetadata(
                typeof(StudioWindowQuickAccessBar),
                new FrameworkPropertyMetadata(typeof(StudioWindowQuickAccessBar)));
        }

        /// <inheritdoc />
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // Without a template there are no template parts to fill, so the whole setup is
            // skipped.
            if (Template != null)
            {
                var studioWindow = VisualTreeWalker.FindAncestorOfType<StudioWindow>(this);
                if (null != studioWindow) // We might not be inside a studio window when designed, etc.
                {
                    studioWindow.CommandContentManager.RegisterCommandSourceLocator(this);

                    var overlayContainer = GetTemplateChild("PART_OverlayContainer") as Panel;

                    var rootCommandContent = PushedViewHelpers.GetTitleBarBarContent(studioWindow.CommandContentManager);
                    if (rootCommandContent != null)
                    {
                        _visualRecycler = new VisualRecycler(rootCommandContent.Command.UniqueId);
                        // Visuals are added to the overlay panel's Children in the order of the
                        // content collection.
                        var collectionArranging = new NationalInstruments.Design.CollectionOrderVisualCollectionProvider(overlayContainer!.Children);
                        _visualRecycler.PopulateVisuals(collectionArranging, rootCommandContent.Content, studioWindow.CommandContentManager.ApplicationContext);
                    }

                    var centerOverlayContainer = GetTemplateChild("PART_CenterOverlayContainer") as Panel;

                    // The centered content is fetched and populated independently, so either panel
                    // can be filled while the other stays empty.
                    var centeredRootCommandContent = PushedViewHelpers.GetCenteredTitleBarBarContent(studioWindow.CommandContentManager);
                    if (centeredRootCommandContent != null)
                    {
                        _centerVisualRecycler = new VisualRecycler(centeredRootCommandContent.Command.UniqueId);
                        var collectionArranging = new NationalInstruments.Design.CollectionOrderVisualCollectionProvider(centerOverlayContainer!.Children);
                        _centerVisualRecycler.PopulateVisuals(collectionArranging, centeredRootCommandContent.Content, studioWindow.CommandContentManager.ApplicationContext);
                    }
                }
            }
        }

        /// <inheritdoc />
        public ICommandSourceEx? FindCommandSource(ICommandEx command, DocumentEditSite? editSite, bool show)
        {
            // The left title bar recycler is searched first, then the centered overlay recycler.
            // Returns null before any content is populated.
            return _visualRecycler?.FindCommandSource(command, show)
                ?? _centerVisualRecycler?.FindCommandSource(command, show);
        }
    }
}
