/*
 * Exposes a native VI's front panel settings to the windowed execution host and adds window and
 * menu configuration commands to the document's configuration pane. Each ISupportWindowedExecution
 * member reads the NativeFrontPanel behind FrontPanel. The flag members fall back to false when
 * there is no VI or its panel isn't native. The resize, minimum size and title members dereference
 * the panel directly, so they expect one to exist.
 */
using System.Windows;

using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.VI;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.VI.SourceModel.Execution;
using NationalInstruments.VI.DocumentTemplates;
using NationalInstruments.VI.Design.Properties;

using Export = System.ComponentModel.Composition.ExportAttribute;
using PartCreationPolicy = System.ComponentModel.Composition.PartCreationPolicyAttribute;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Exported through MEF as NativeVIDocument with the NonShared creation policy, so each import
    /// gets its own instance.
    /// </summary>
    [Foundation.PreserveAttribute(AllMembers = true)]
    [Export(typeof(NativeVIDocument))]
    [PartCreationPolicy(System.ComponentModel.Composition.CreationPolicy.NonShared)]
    /// <summary>
    /// <see cref="NativeVIDocument"/> is a VI Document associated with native LabVIEW VIs
    /// </summary>
    public class NativeVIDocument : VIDocument, ISupportWindowedExecution
    {
        /// <summary>
        /// Null when there is no VirtualInstrument or when its front panel is not a
        /// NativeFrontPanel; the as cast returns null for other panel types instead of throwing.
        /// </summary>
        private NativeFrontPanel FrontPanel
        {
            get { return VirtualInstrument?.FrontPanel as NativeFrontPanel; }
        }

        #region Commands

        protected override void CreateCommandContentForDocument(ICommandPresentationContext context)
        {
            base.CreateCommandContentForDocument(context);

            // The panel tab and window group commands are added only when a VI is loaded, while
            // the document-level windowed panel commands after this block are added either way.
            if (VirtualInstrument != null)
            {
                using (context.AddConfigurationPaneContent(NationalInstruments.PanelCommon.Design.PanelCommonCommands.PanelTabCommand))
                using (context.AddGroup(WindowedPanelCommands.WindowGroupCommand))
                {
                    VIDocumentMenuConfigurationCommands.AddCommandContent(context, Host);
                }
            }
            WindowedPanelCommands.AddDocumentCommandContent(context);
        }

        #endregion Commands
        #region ISupportWindowedExecution Members

        bool ISupportWindowedExecution.RunInWindow
        {
            get { return FrontPanel?.RunInWindow ?? false; }
        }

        /// <summary>
        /// Follows the same RunInWindow setting, so a running window can be shown exactly when the
        /// VI runs in a window.
        /// </summary>
        bool ISupportWindowedExecution.CanShowRunningWindow
        {
            get { return FrontPanel?.RunInWindow ?? false; }
        }

        bool ISupportWindowedExecution.AllowClose
        {
            get { return FrontPanel?.AllowClose ?? false; }
        }

        bool ISupportWindowedExecution.AllowMinimize
        {
            get { return FrontPanel?.AllowMinimize ?? false; }
        }

        PlatformImage ISupportWindowedExecution.WindowIcon => SmallDocumentIcon;

        System.Windows.ResizeMode ISupportWindowedExecution.WindowResizeMode
        {
            get
            {
                // A fixed panel cannot be resized; every other size mode can be resized with a grip
                return FrontPanel.WindowSizeMode == PanelSizeMode.Fixed ? ResizeMode.NoResize : ResizeMode.CanResizeWithGrip;
            }
        }

        bool ISupportWindowedExecution.CanResizeHorizontal
        {
            // Horizontal resizing is allowed when the panel's size directions include the
            // HandlerActions.SourceTop bit; masking with that bit tests it whatever other bits are
            // set.
            get { return (FrontPanel.PanelSizeDirections & HandlerActions.SourceTop) == HandlerActions.SourceTop; }
        }

        bool ISupportWindowedExecution.CanResizeVertical
        {
            get { return (FrontPanel.PanelSizeDirections & HandlerActions.SourceLeft) == HandlerActions.SourceLeft; }
        }

        float ISupportWindowedExecution.MinWidth
        {
            get
            {
                // When the width can't change, the minimum equals the current width, which pins
                // the window. Otherwise an unset NaN minimum becomes 0: a MinWidth of NaN gives 0,
                // while 200 stays 200.
                if (!((ISupportWindowedExecution)this).CanResizeHorizontal)
                {
                    return VirtualInstrument.FrontPanel.Width;
                }

                return PlatformSupport.IsNaN(VirtualInstrument.FrontPanel.MinWidth)
                    ? 0
                    : VirtualInstrument.FrontPanel.MinWidth;
            }
        }

        float ISupportWindowedExecution.MinHeight
        {
            get
            {
                // Same rule as MinWidth: a fixed height pins the minimum to the current height,
                // and a NaN minimum becomes 0.
                if (!((ISupportWindowedExecution)this).CanResizeVertical)
                {
                    return VirtualInstrument.FrontPanel.Height;
                }

                return PlatformSupport.IsNaN(VirtualInstrument.FrontPanel.MinHeight)
                    ? 0
                    : VirtualInstrument.FrontPanel.MinHeight;
            }
        }

        /// <summary>
        /// Tells if the window title of the running VI should be the name of the Title for the
        /// windowed running UI or the short document name
        /// </summary>
        string ISupportWindowedExecution.WindowTitle
        {
            get
            {
                // Title picks the panel's title and FileName the document name; any other option
                // yields an empty window title.
                switch (FrontPanel.WindowTitleOption)
                {
                    case WindowTitleOption.Title:
                        return FrontPanel.Title;
                    case WindowTitleOption.FileName:
                        return DocumentName;
                    default:
                        return string.Empty;
                }
            }
        }

        #endregion
    }
}
