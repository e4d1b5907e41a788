/*
 * Builds the offset null calibration toolbar through one lazily created shared instance. Building
 * opens a calibration toolbar section, fills a left group with a label, the offset null button and
 * a status item, and fills a right group with a close button. No property triggers a refresh and
 * refreshing does nothing, so the content stays as first built.
 */
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Lumberjack.Core;
using NationalInstruments.Lumberjack.Core.CalibrationToolbar;
using NationalInstruments.CBSCommon.Controls.Factories;
using NationalInstruments.Lumberjack.Core.ChannelSpecification;
using NationalInstruments.Lumberjack.Core.Controls;
using NationalInstruments.Lumberjack.Providers.DAQmx.Resources;
using NationalInstruments.Shell;
using System;
using System.Collections.Generic;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal
{
    /// <summary>
    /// ICommandStrategy for the offset null calibration toolbar.
    /// </summary>
    internal sealed class OffsetNullCalibrationToolBarCommandStrategy
        : ICalibrationToolBarCommandStrategy
    {
        /// <summary>
        /// A private constructor means only the lazy field below creates an instance.
        /// </summary>
        private OffsetNullCalibrationToolBarCommandStrategy() { }

        /// <summary>
        /// Instance of the ICommandStrategy
        /// </summary>
        public static OffsetNullCalibrationToolBarCommandStrategy Instance
        {
            // The first read runs the factory once; the default Lazy mode is thread-safe, so
            // concurrent callers share one instance.
            get { return _instance.Value; }
        }

        private static readonly Lazy<OffsetNullCalibrationToolBarCommandStrategy> _instance =
            new Lazy<OffsetNullCalibrationToolBarCommandStrategy>
                (() => new OffsetNullCalibrationToolBarCommandStrategy());

        /// <inheritdoc/>
        public void CreateCommandContentForCalibrationToolBar(ICommandPresentationContext context,
            Composition.ICompositionHost host)
        {
            // Disposing this scope ends the section, so both groups must be added inside it.
            using (context.AddCalibrationToolBarContent())
            {
                using (context.AddGroup(ShellToolBar.LeftGroupCommand))
                {
                    // The label's text is the localized null offset string.
                    context.Add(new CalibrationToolBarLabelCommand(), CalibrationToolBarLabelCommand.GetVisualFactory(LocalizedStrings.NullOffset_ToolbarLabel));
                    context.Add(new CalibrationToolBarOffsetNullCommand(), ToolBarTextButtonFactory.ForToolBar);
                    // Only the status command receives the composition host.
                    context.Add(new CalibrationStatusCommand(host), ImageAndTextVisualFactory.ForToolBar);
                }

                using (context.AddGroup(ShellToolBar.RightGroupCommand))
                {
                    // The close command is added without a visual factory, unlike the left-group
                    // items.
                    context.Add(new CloseCalibrationToolBarCommand());
                }
            }
        }

        /// <inheritdoc/>
        public IReadOnlyCollection<string> PropertiesCausingRefresh { get { return Array.Empty<string>(); } }

        /// <inheritdoc/>
        public void RefreshCommandContent() { }
    }
}
