/*
 * A combo box that, once its template is applied, gets a fresh empty tooltip and an info tip with
 * a fixed resource title and a fixed help identifier.
 */
using System.Windows.Controls;
using NationalInstruments.Analysis.Design.TestPanel.Resources;
using NationalInstruments.ContextualHelp;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;

namespace NationalInstruments.Restricted.Analysis.Design
{
    internal class InputSignalRing : ShellComboBox
    {
        private static readonly string _fullHelpId = "NI.LabVIEW.Data:InputSignalRing";

        private static readonly string _infoTipTitle =
            TPStrings.TP_InputSignalRingInfoTipTitle;

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            ToolTip = new ToolTip(); // fixes a bug in the FullPanel not displaying tooltips with clear disabled

            // The help identifier is supplied through a lambda that returns the static string each
            // time it is called.
            InfoTipFramework.SetupInfoTip(this, _infoTipTitle, () => _fullHelpId);
        }
    }
}
