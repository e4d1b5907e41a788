using System.Globalization;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.VI.Design
{

    /// <summary>
    /// Options used when finding items in a VI.
    /// </summary>
    public class VIFindOptions
    {
        /// <summary>
        /// Indicates whether to make the frame associated with the search result items the visible frame
        /// </summary>
        public bool SwitchToFrame
        {
            get; set;
        }
    }

    /// <summary>
    /// Commands that set the size of the front panel of a VI document.
    /// </summary>
    public static class VIDocumentCommands
    {
        #region Class Data

        /// <summary>
        /// Set the width of the front panel.
        /// </summary>
        public static readonly ICommandEx WidthCommand = new ShellRelayCommand(OnSetPanelWidth, UpdatePanelWidth)
        {
            UniqueId = VIDocument.VICommandsUniqueIdPrefix + "WidthCommand",
            LabelTitle = LabVIEW.VI.Resources.LocalizedStrings.FrontPanelCommands_WidthCommandName,
            UIType = "textBox",
        };

        /// <summary>
        /// Set the height of the front panel.
        /// </summary>
        public static readonly ICommandEx HeightCommand = new ShellRelayCommand(OnSetPanelHeight, UpdatePanelHeight)
        {
            UniqueId = VIDocument.VICommandsUniqueIdPrefix + "HeightCommand",
            LabelTitle = LabVIEW.VI.Resources.LocalizedStrings.FrontPanelCommands_HeightCommandName,
            UIType = "textBox",
        };

        #endregion Class Data

        #region Class Methods

        /// <summary>
        /// Action handler for the width palette command.
        /// </summary>
        /// <param name="parameter">Serialized command argument.</param>
        /// <param name="host">The catalog host.</param>
        /// <param name="site">The document site.</param>
        private static void OnSetPanelWidth(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            // A null parameter text leaves the panel unchanged; the command does nothing rather
            // than resetting the width.
            string width = TextCommandParameter.GetText(parameter);
            FrontPanel panel = GetFrontPanelFromSite(site);
            if (width != null && panel != null)
            {
                float widthTarget = 0.0f;
                // Parsing uses the current culture, which matches the culture used when the value
                // is written back into the text box by UpdatePanelWidth. Text that fails to parse
                // is ignored silently, with no transaction opened.
                if (float.TryParse(width, out widthTarget))
                {
                    // The width change goes through a user transaction so it can be undone as a
                    // single step; if Commit is not reached, disposing the transaction leaves it
                    // uncommitted.
                    using (IActiveTransaction trans = panel.TransactionManager.BeginTransaction("Set Width", TransactionPurpose.User))
                    {
                        panel.Width = widthTarget;
                        trans.Commit();
                    }
                }
            }
        }

        /// <summary>
        /// CanExecute handler for the width palette command.
        /// </summary>
        /// <param name="parameter">Serialized command argument.</param>
        /// <param name="host">The catalog host.</param>
        /// <param name="site">The document site.</param>
        /// <returns>True if the command can execute; otherwise, false.</returns>
        private static bool UpdatePanelWidth(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            FrontPanel panel = GetFrontPanelFromSite(site);
            if (panel != null)
            {
                // This runs as the CanExecute handler, so it also refreshes the text box with the
                // current panel width, formatted in the current culture so it can round-trip
                // through the parse in OnSetPanelWidth.
                TextCommandParameter.SetText(parameter, panel.Width.ToString(CultureInfo.CurrentCulture));
            }
            // The result depends only on read-only state, even when there is no front panel. The
            // site is dereferenced here without a null check, unlike GetFrontPanelFromSite.
            return !site.EditControl.IsReadOnly;
        }

        /// <summary>
        /// Action handler for the height palette command.
        /// </summary>
        /// <param name="parameter">Serialized command argument.</param>
        /// <param name="host">The catalog host.</param>
        /// <param name="site">The document site.</param>
        private static void OnSetPanelHeight(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            string height = TextCommandParameter.GetText(parameter);
            FrontPanel panel = GetFrontPanelFromSite(site);
            if (height != null && panel != null)
            {
                float heightTarget = 0.0f;
                // Same culture-sensitive parse as the width command; unparsable text leaves the
                // height unchanged.
                if (float.TryParse(height, out heightTarget))
                {
                    // Wrapped in a user transaction so the height change is a single undoable
                    // step.
                    using (IActiveTransaction trans = panel.TransactionManager.BeginTransaction("Set Height", TransactionPurpose.User))
                    {
                        panel.Height = heightTarget;
                        trans.Commit();
                    }
                }
            }
        }

        /// <summary>
        /// CanExecute handler for the height palette command.
        /// </summary>
        /// <param name="parameter">Serialized command argument.</param>
        /// <param name="host">The catalog host.</param>
        /// <param name="site">The document site.</param>
        /// <returns>True if the command can execute; otherwise, false.</returns>
        private static bool UpdatePanelHeight(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            FrontPanel panel = GetFrontPanelFromSite(site);
            if (panel != null)
            {
                // Pushes the current height back into the text box each time CanExecute is
                // queried.
                TextCommandParameter.SetText(parameter, panel.Height.ToString(CultureInfo.CurrentCulture));
            }
            return !site.EditControl.IsReadOnly;
        }

        /// <summary>
        /// Accesses the Front Panel from the selected document.
        /// </summary>
        /// <param name="site">The document site.</param>
        /// <returns>The Front Panel.</returns>
        private static FrontPanel GetFrontPanelFromSite(DocumentEditSite site)
        {
            // Returns null when the site is null, when the active document is not a VIDocument, or
            // when it has no VirtualInstrument; callers treat null as "nothing to do".
            VIDocument doc = site?.ActiveDocument as VIDocument;
            return doc?.VirtualInstrument?.FrontPanel;
        }

        #endregion Class Methods
    }

    /// <summary>
    /// VI Document unique ID's for commands
    /// </summary>
    public static class VIDocumentCommandUniqueIds
    {
        /// <summary>
        /// UniqueId for Overload Command
        /// </summary>
        public static string OverloadGroupCommandUniqueId { get { return VIDocument.VICommandsUniqueIdPrefix + "OverloadGroup"; } }
    }
}
