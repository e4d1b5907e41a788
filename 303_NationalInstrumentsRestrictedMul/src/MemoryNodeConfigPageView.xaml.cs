using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Controls;
using NationalInstruments.Core;
using NationalInstruments.Restricted.MultirateDiagram.Nodes.Memory.Resources;
using NationalInstruments.ContextualHelp;
using NationalInstruments.Restricted.MultirateDiagram.Base.Core;

namespace NationalInstruments.Restricted.MultirateDiagram.Nodes.Memory
{
    /// <summary>
    /// Interaction logic for MemoryNodeConfigPageView.xaml
    /// </summary>
    public partial class MemoryNodeConfigPageView : UserControl
    {
        /// <summary>
        /// Constructs the config page view
        /// </summary>
        public MemoryNodeConfigPageView()
        {
            // Needed to wire up event handlers defined in the XAML
            InitializeComponent();
            // The named controls exist only after InitializeComponent, so all the setup below must
            // follow it. Each info tip takes its title from the label's Content, which is a plain
            // string in the XAML; a non-string Content would give a null title.
            ExecutionOrderControl.Text = LocalizedStrings.MemoryNodeConfigPageView_DefaultExecutionOrder;
            // Add the infotips
            InfoTipProvider.SetupInfoTipForDialogElement(NumberOfElementsControl, NumberOfElementsLabel.Content as string,
                GeneralUtilities.GenerateUniqueCommandId(_commandPrefix, "NumberOfElements"));
            InfoTipProvider.SetupInfoTipForDialogElement(WritesPerIterationControl, WritesPerIterationLabel.Content as string,
                GeneralUtilities.GenerateUniqueCommandId(_commandPrefix, "WritesPerIteration"));
            InfoTipProvider.SetupInfoTipForDialogElement(ReadsPerIterationControl, ReadsPerIterationLabel.Content as string,
                GeneralUtilities.GenerateUniqueCommandId(_commandPrefix, "ReadsPerIteration"));
            InfoTipProvider.SetupInfoTipForDialogElement(ExecutionOrderControl, ExecutionOrderLabel.Content as string,
                GeneralUtilities.GenerateUniqueCommandId(_commandPrefix, "ExecutionOrder"));
        }

        #region Automation accessible control names

        /// <summary>
        /// The prefix is not localized because it only builds the info-tip command ids, which must
        /// not change with the UI language. The same holds for the automation ids below, which the
        /// XAML reads through x:Static.
        /// </summary>
        private static readonly string _commandPrefix = LocalizationHelpers.NotLocalized("Memory.ConfigDialog");

        /// <summary>
        /// Numer of elements control name accessible from automation
        /// </summary>
        public static readonly string NumberOfElementsControlName =
            LocalizationHelpers.NotLocalized("NumberOfElementsControl");

        /// <summary>
        /// Number of writes per iteration control name accessible from automation
        /// </summary>
        public static readonly string WritesPerIterationControlName =
            LocalizationHelpers.NotLocalized("WritesPerIterationControl");

        /// <summary>
        /// Number of reads per iteration control name accessible from automation
        /// </summary>
        public static readonly string ReadsPerIterationControlName =
            LocalizationHelpers.NotLocalized("ReadsPerIterationControl");

        /// <summary>
        /// Execution order control name accessible from automation
        /// </summary>
        public static readonly string ExecutionOrderControlName =
            LocalizationHelpers.NotLocalized("ExecutionOrderControl");
        #endregion
    }
}
