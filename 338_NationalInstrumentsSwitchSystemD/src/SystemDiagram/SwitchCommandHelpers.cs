using System.Windows;
using NationalInstruments.ContextualHelp;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.SystemDiagram.Design;

namespace NationalInstruments.Switch.SystemDesign.SystemDiagram
{
    internal static class SwitchCommandHelpers
    {

        public const double SwitchHealthCenterWeight = 0.30000000000000004;

        public const double SwitchExecutiveWeight = 0.7;

        public static void SetInfoTip(ICommandParameter parameter, string title, string helpId)
        {
            if (parameter.AssociatedVisual is FrameworkElement fe)
            {
                InfoTipFramework.SetupInfoTip(fe, title, helpId);
            }
        }

        /// <summary>
        /// Adds a command to configure the Switch Executive to the top group of the configuration pane.
        /// </summary>
        /// <param name="context">The context to bind commands to.</param>
        public static void AddSwitchExecutiveCommand(ICommandPresentationContext context)
        {
            using (context.AddConfigurationPaneContent())
            using (context.AddTopPanelGroup())
            {
                context.Add(SwitchCommands.SwitchExecutive);
            }
        }
    }
}
