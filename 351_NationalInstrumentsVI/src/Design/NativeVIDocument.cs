/*
 * Turns a VI's front panel settings into the window properties the shell reads when it runs the VI
 * in its own window and decides where that window first opens. Every member reads through
 * NativeFrontPanel, which is null when there is no VI, no front panel, or a panel of another type.
 * In that case each member falls back to a fixed default: false, zero, infinity, empty title, Auto
 * scroll bars, centered, Normal state or screen 0. The command override adds the configuration
 * menu only when a VI is loaded, and it always adds the windowed panel commands at the end.
 */
using System;
using System.ComponentModel.Composition;
using Windows = System.Windows;
using Foundation;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.MocCommon.Components.Design;
using NationalInstruments.MocCommon.Design;
using NationalInstruments.PanelCommon.Design;
using NationalInstruments.Restricted;
using NationalInstruments.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.ProjectExplorer.Design;
using NationalInstruments.ProjectExplorer;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.VI.Resources;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Document for a VI that supports layout.
    /// </summary>
    [Preserve(AllMembers = true)]
    [Export(typeof(NativeVIDocument))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class NativeVIDocument : VIDocument, ISupportWindowedExecution, IInitialWindowLocation
    {
        #region Properties

        /// <summary>
        /// The as cast gives null for a panel that is not a NativeFrontPanel instead of throwing,
        /// and every member below picks its default from that null.
        /// </summary>
        private NativeFrontPanel NativeFrontPanel => VirtualInstrument?.FrontPanel as NativeFrontPanel;

        #endregion

        #region Overrides

        /// <inheritdoc />
        protected override void CreateCommandContentForDocument(ICommandPresentationContext context)
        {
            // This runs before the VI check, so the base commands are present even when no VI is
            // loaded.
            base.CreateCommandContentForDocument(context);

            // Without a VI there is nothing to configure, so the configuration pane content is
            // skipped; the windowed commands after this block are still added.
            if (VirtualInstrument != null)
            {
                // Add the Configure... menu to the document type
                using (context.AddConfigurationPaneContent(PanelCommonCommands.PanelTabCommand))
                {
                    // The nested using blocks place the menu configuration commands inside the
                    // window group of the panel tab configuration pane.
                    using (context.AddGroup(WindowedPanelCommands.WindowGroupCommand))
                    {
                        VIDocumentMenuConfigurationCommands.AddCommandContent(context, Host);
                    }
                }
            }
            // This sits outside the VI check, so every document gets the windowed panel commands.
            WindowedPanelCommands.AddDocumentCommandContent(context);
        }

        #endregion

        #region ISupportWindowedExecution Members

        bool ISupportWindowedExecution.RunInWindow => NativeFrontPanel?.RunInWindow ?? false;

        /// <summary>
        /// This reports the same RunInWindow flag, so a running window can be shown exactly when
        /// the VI runs in a window.
        /// </summary>
        bool ISupportWindowedExecution.CanShowRunningWindow => NativeFrontPanel?.RunInWindow ?? false;

        bool ISupportWindowedExecution.AllowClose => NativeFrontPanel?.AllowClose ?? false;

        bool ISupportWindowedExecution.AllowMinimize => NativeFrontPanel?.AllowMinimize ?? false;

        bool ISupportWindowedExecution.AllowMaximize => NativeFrontPanel?.AllowMaximize ?? false;

        PlatformImage ISupportWindowedExecution.WindowIcon => SmallDocumentIcon;

        /// <summary>
        /// Only the Fixed size mode turns resizing off. Any other mode, and a null panel (null is
        /// not Fixed), gives a resizable window with a grip.
        /// </summary>
        Windows.ResizeMode ISupportWindowedExecution.WindowResizeMode => 
            NativeFrontPanel?.WindowSizeMode == PanelSizeMode.Fixed ? 
                Windows.ResizeMode.NoResize : 
                Windows.ResizeMode.CanResizeWithGrip;

        /// <summary>
        /// This tests one bit of PanelSizeDirections, so a value holding both Horizontal and
        /// Vertical makes this and CanResizeVertical both true.
        /// </summary>
        bool ISupportWindowedExecution.CanResizeHorizontal => 
            NativeFrontPanel != null && (NativeFrontPanel.PanelSizeDirections & SizingDirections.Horizontal) == SizingDirections.Horizontal;

        bool ISupportWindowedExecution.CanResizeVertical => 
            NativeFrontPanel != null && (NativeFrontPanel.PanelSizeDirections & SizingDirections.Vertical) == SizingDirections.Vertical;

        /// <summary>
        /// The result is 0, meaning no minimum, when there is no panel, the minimum is NaN, or
        /// enforcement is off. Otherwise a panel that cannot resize horizontally pins the minimum
        /// to its current Width. For example, with Width 400 and MinWidth 200, a fixed-width panel
        /// gets 400 and a resizable one gets 200.
        /// </summary>
        float ISupportWindowedExecution.MinWidth =>
                NativeFrontPanel == null || PlatformSupport.IsNaN(NativeFrontPanel.MinWidth) || !NativeFrontPanel.EnforceMinimumSize ? 
                    0 :
                    (((ISupportWindowedExecution) this).CanResizeHorizontal ? NativeFrontPanel.MinWidth : NativeFrontPanel.Width);

        /// <summary>
        /// The same rule applies vertically, with Height standing in for MinHeight when vertical
        /// resizing is off.
        /// </summary>
        float ISupportWindowedExecution.MinHeight =>
                        NativeFrontPanel == null || PlatformSupport.IsNaN(NativeFrontPanel.MinHeight) || !NativeFrontPanel.EnforceMinimumSize ?
                            0 :
                            (((ISupportWindowedExecution)this).CanResizeVertical ? NativeFrontPanel.MinHeight : NativeFrontPanel.Height);

        /// <summary>
        /// This mirrors MinWidth, with positive infinity meaning no limit. When horizontal resizing
        /// is off and both limits are enforced, both limits equal Width, so the width cannot
        /// change.
        /// </summary>
        float ISupportWindowedExecution.MaxWidth =>
                NativeFrontPanel == null || PlatformSupport.IsNaN(NativeFrontPanel.MaxWidth) || !NativeFrontPanel.EnforceMaximumSize ?
                    float.PositiveInfinity :
                    (((ISupportWindowedExecution)this).CanResizeHorizontal ? NativeFrontPanel.MaxWidth : NativeFrontPanel.Width);

        /// <summary>
        /// The vertical counterpart of MaxWidth, falling back to Height when vertical resizing is
        /// off.
        /// </summary>
        float ISupportWindowedExecution.MaxHeight =>
                        NativeFrontPanel == null || PlatformSupport.IsNaN(NativeFrontPanel.MaxHeight) || !NativeFrontPanel.EnforceMaximumSize ?
                            float.PositiveInfinity :
                            (((ISupportWindowedExecution)this).CanResizeVertical ? NativeFrontPanel.MaxHeight : NativeFrontPanel.Height);

        string ISupportWindowedExecution.WindowTitle
        {
            get
            {
                // A null panel makes the switch value null, which matches no case and gives an
                // empty title. Any option other than Title or Filename also gives an empty title.
                switch (NativeFrontPanel?.WindowTitleOption)
                {
                    case WindowTitleOption.Title:
                        return NativeFrontPanel.Title;
                    case WindowTitleOption.Filename:
                        // The Filename option uses the document's own name, not a value stored on
                        // the panel.
                        return DocumentName;
                    default:
                        return string.Empty;
                }
            }
        }

        #endregion

        #region IInitialWindowLocation Members

        /// <summary>
        /// Gets the horizontal scroll bar visibility.
        /// </summary>
        public Windows.Controls.ScrollBarVisibility HorizontalScrollBarVisibility =>
            ScrollBarVisibilityHelper.GetScrollBarVisibility(NativeFrontPanel?.HorizontalScrollBarVisibility ?? SMScrollBarVisibility.Auto);

        /// <summary>
        /// Gets the vertical scroll bar visibility.
        /// </summary>
        public Windows.Controls.ScrollBarVisibility VerticalScrollBarVisibility =>
            ScrollBarVisibilityHelper.GetScrollBarVisibility(NativeFrontPanel?.VerticalScrollBarVisibility ?? SMScrollBarVisibility.Auto);

        /// <summary>
        /// Gets the window startup location.
        /// </summary>
        public Windows.WindowStartupLocation StartupLocation
        {
            get
            {
                // Any value other than Manual centers the window on screen, including a missing
                // panel or a missing execution window model.
                var location = NativeFrontPanel?.PanelExecutionWindowModel?.StartupLocation;
                if (location != null && location == SMWindowStartupLocation.Manual)
                {
                    return Windows.WindowStartupLocation.Manual;
                }
                return Windows.WindowStartupLocation.CenterScreen;
            }
        }

        /// <summary>
        /// Gets the manual window position.
        /// </summary>
        public Windows.Point ManualPosition =>
            NativeFrontPanel?.PanelExecutionWindowModel?.StartupLocation == SMWindowStartupLocation.Manual ?
                new Windows.Point(NativeFrontPanel.PanelExecutionWindowModel.ManualLeft, NativeFrontPanel.PanelExecutionWindowModel.ManualTop) :
                default;

        /// <summary>
        /// Gets the initial window state.
        /// </summary>
        public Windows.WindowState State =>
                NativeFrontPanel?.PanelExecutionWindowModel?.WindowState switch
                {
                    SMWindowState.Minimized => Windows.WindowState.Minimized,
                    SMWindowState.Maximized => Windows.WindowState.Maximized,
                    _ => Windows.WindowState.Normal
                };

        /// <summary>
        /// Gets the Index of the display to open the panel window in
        /// </summary>
        public int ScreenIndex =>
            NativeFrontPanel?.PanelExecutionWindowModel?.ScreenIndex ?? 0;

        #endregion
    }
}
