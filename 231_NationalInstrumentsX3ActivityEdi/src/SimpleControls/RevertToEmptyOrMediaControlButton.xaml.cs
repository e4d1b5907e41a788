/*
 * A button that swaps the simple control it sits in for a fresh "Media" or "Empty" simple control.
 * On first load it unhooks its own Loaded handler and fills its MEF imports from the host edit
 * site's composition container, but only when it is hosted in a real edit site. The click handler
 * uses the imported helper to fetch the replacement by name, choosing it from the current data
 * context. Without the import, as in unit tests, clicking does nothing.
 */
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.X3.ActivityEditor;
using NationalInstruments.GuidedHelpFramework.Model;
using NationalInstruments.GuidedHelpFramework.Model.SimpleData;
using NationalInstruments.GuidedHelpFramework.ViewModel;
using NationalInstruments.GuidedHelpFramework.Interfaces;
using NationalInstruments.SourceModel.Shell;

namespace NationalInstruments.X3.ActivityEditor.Design.View.SimpleControls
{
    public partial class RevertToEmptyOrMediaControlButton : UserControl
    {
        #region Public Properties

        [Import]
        public MEFAndSerializationHelper MEFAndSerializationHelper { get; set; }

        #endregion

        public RevertToEmptyOrMediaControlButton()
        {
            InitializeComponent();

            // Loaded can fire again each time the control re-enters the visual tree, so the
            // handler removes itself to compose imports only once.
            this.Loaded += new RoutedEventHandler(RevertToEmptyOrMediaControlButton_FirstLoaded);
        }

       void RevertToEmptyOrMediaControlButton_FirstLoaded(object sender, RoutedEventArgs e)
        {
            // A new delegate over the same instance and method compares equal to the one added in
            // the constructor, so this unsubscribes it.
            this.Loaded -= new RoutedEventHandler(RevertToEmptyOrMediaControlButton_FirstLoaded);

            // Exit out early if we aren't being hosted inside of an actual DocumentEditSite (important for the GHF Message Bubble).
            if (DocumentEditSite.DoNotUseMe(this)) return;

            System.ComponentModel.Composition.AttributedModelServices.SatisfyImportsOnce(DocumentEditSite.GetEditSite(this).Host.CompositionContainer, this);
        }

        private void Close_Click(object sender, RoutedEventArgs e)
        {
            // MEF import on View will be null during unit test
            if (MEFAndSerializationHelper != null)
            {
                // Only media data created by a media control reverts to a Media control; every
                // other data context, media or not, reverts to Empty.
                if (this.DataContext is IMediaSimpleData && ((IMediaSimpleData)this.DataContext).CreatedByMediaControl)
                {
                    AbstractSimpleData simpleData = MEFAndSerializationHelper.GetMEFObject<AbstractSimpleData>("Media");
                    // The replacement is resolved by its name, so these two names must match
                    // exported simple data parts.
                    GuidedHelpViewModel.ReplaceSimpleControl(this, simpleData);
                }
                else
                {
                    AbstractSimpleData simpleData = MEFAndSerializationHelper.GetMEFObject<AbstractSimpleData>("Empty");
                    GuidedHelpViewModel.ReplaceSimpleControl(this, simpleData);
                }
            }
        }
    }
}
