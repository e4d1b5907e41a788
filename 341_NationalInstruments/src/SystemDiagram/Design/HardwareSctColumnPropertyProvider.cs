using NationalInstruments.Controls.Tables.Model;
using NationalInstruments.Controls.Tables.View;
using NationalInstruments.Controls.Tables.ViewModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.SystemManagement;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;
using NationalInstruments.Core;
using NationalInstruments.SystemModel;
using NationalInstruments.MetaDiagram.Design;

namespace NationalInstruments.SystemDiagram.Design
{
    /// <summary>
    /// This class provides column properties for the hardware SCT 
    /// </summary>
    internal sealed class HardwareSctColumnPropertyProvider : ColumnPropertyProviderBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="HardwareSctColumnPropertyProvider"/> class
        /// </summary>
        /// <param name="behavior">The behavior.</param>
        public HardwareSctColumnPropertyProvider(SystemDocumentSctDataViewerBehavior behavior) : base(behavior)
        {
        }

        /// <summary>
        /// Gets a list of column property descriptors supported by the property provider
        /// </summary>                
        protected override IEnumerable<System.ComponentModel.PropertyDescriptor> GetColumnPropertyDescriptorsCore()
        {
            // Order here is the order the descriptors are yielded; each accessor answers only for
            // the match-state column.
            yield return CreatePropertyDescriptor<string>(MatchStateTooltip);
            yield return CreatePropertyDescriptor<ImageSource>(MatchStateIcon);
        }
        #region Property Accessors

        /// <summary>
        /// A ColumnPropertyProvider used to determine and set the text for the matchTooltip
        /// </summary>
        /// <param name="row">The row under consideration</param>
        /// <param name="columnDescriptor">The column descriptor under consideration</param>
        /// <returns>Tooltip string to be displayed</returns>
        internal string MatchStateTooltip(SctRowViewModel row, ColumnDescriptor columnDescriptor)
        {
            if (columnDescriptor.Column == HardwareSctColumnDefinitions.HardwareMatchStateColumn)
            {
                // The cast assumes every row in this table is a SystemDocumentSctRowViewModel; any
                // other row type throws InvalidCastException.
                return HardwareMatchingCommands.GetTooltipTextForMatchState(((SystemDocumentSctRowViewModel)row).Content);
            }

            // Null for every other column, so no tooltip is shown there.
            return null;
        }

        /// <summary>
        /// A ColumnPropertyProvider used to determine and set the icon for the match state
        /// </summary>
        /// <param name="row">The row under consideration</param>
        /// <param name="columnDescriptor">The column descriptor under consideration</param>
        /// <returns>Returns the expected image source used by WPF controls, or <see langword="null"/> if unknown type</returns>
        internal static ImageSource MatchStateIcon(SctRowViewModel row, ColumnDescriptor columnDescriptor)
        {
            if (columnDescriptor.Column == HardwareSctColumnDefinitions.HardwareMatchStateColumn)
            {
                // Reads the icon already held on the row rather than working it out again for each
                // query.
                return ((SystemDocumentSctRowViewModel)row).MatchStateIcon.Image;
            }

            return null;
        }

        /// <summary>
        /// This calculates the icon to display based on the HardwareMatchState of the content.
        /// </summary>
        /// <param name="content">the content to search the hardware tree</param>
        /// <returns>image to display if any, otherwise null</returns>
        internal static PlatformImage CalculateMatchStateIcon(ISystemModelContent content)
        {
            VectorSourceColorizer matchStateOverlay = null;
            // A root gets its own match-status icon; content below a root gets an icon only when
            // its root, and its nearest hardware ancestor, are partially matched.
            ISystemModelContent root = content.GetRootAncestorOrSelf();
            if (root == content)
            {
                matchStateOverlay = HardwareMatchingCommands.GetIconForMatchStatus(content);
            }
            else if (IsParentContentPartiallyMatched(content, root))
            {
                HardwareMatchStates matchState = HardwareMatchmaker.GetMatchState(content);

                //If self and parent are partially matched, we don't show an icon for child slot contents (child chasis).
                //Only the top chasis' hardware channels and slot contents match states are reported at this time.
                if (content.IsKind<SlotKind>() && matchState.IsPartiallyMatched())
                {
                    // A slot that is itself partially matched gets no icon, so only the top
                    // chassis's channels and slot contents report a state.
                    return null;
                }

                matchStateOverlay = HardwareMatchingCommands.GetIconForSlotContentMatchStatus(matchState);
            }

            // Null when no branch chose an overlay or the chosen overlay is null.
            return matchStateOverlay?.LoadToImage().Image;
        }

        private static bool IsParentContentPartiallyMatched(ISystemModelContent content, ISystemModelContent rootContent)
        {
            if (!IsPartiallyMatched(rootContent))
            {
                return false;
            }
            
            // Nearest hardware-kind ancestor; it may be null if the content has none.
            var defaultDeviceRoot = content.AncestorContent.OfKind<HardwareKind>().FirstOrDefault();
            // When the hardware ancestor is the root, its state was already checked above.
            if (defaultDeviceRoot != rootContent && !IsPartiallyMatched(defaultDeviceRoot))
            {
                return false;
            }

            return true;
        }

        private static bool IsPartiallyMatched(ISystemModelContent content)
        {
            HardwareMatchStates matchState = HardwareMatchmaker.GetMatchState(content);
            return matchState.IsPartiallyMatched();
        }

        #endregion
    }
}
