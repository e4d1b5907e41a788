using System.Windows;
using System.Windows.Controls;
using System.Windows.Automation.Peers;
using System.Windows.Automation;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// Hyperlink control based on the HyperlinkButton that does not throw on navigation errors.
    /// </summary>
    public class NIHyperlink : HyperlinkButton
    {
        /// <summary>
        /// Default constructor
        /// </summary>
        public NIHyperlink()
        {
            // This is a workaround for inheriting complex default styles, which are not inherited by default
            base.DefaultStyleKey = typeof(NIHyperlink);
        }

        /// <summary>
        /// Performs the HyperlinkButton click handling and suppresses any exception raised while navigating.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "LabVIEW doesn't want us to throw on navigation errors")]
        protected override void OnClick()
        {
            // Any exception from the base click handling, navigation included, is swallowed. A
            // failing link therefore does nothing rather than propagating the error.
            try
            {
                base.OnClick();
            }
            catch
            {
                // LabVIEW will get upset if we throw errors on navigation errors
            } 
        }
    }
}
