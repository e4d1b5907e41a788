using System;
using System.Globalization;
using System.Linq;
using System.Windows.Data;
using NationalInstruments.Core;
using NationalInstruments.Restricted.MetaDiagram.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;

namespace NationalInstruments.Restricted.SystemDiagram.Design
{
    /// <summary>
    /// Value converter from Content to Image.
    /// </summary>
    internal class ContentToImageConverter : IValueConverter
    {
        /// <inheritdoc/>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            VectorSourceColorizer icon = null;
            ISystemModelContent content = (value as SystemDocumentSctTableRowViewModel)?.Content;
            string iconType = parameter as string;
            if (content == null || iconType == null)
            {
                return null;
            }

            // The converter parameter chooses the icon; an unknown parameter leaves icon null, so
            // null is returned.
            if (iconType == "Detection".NotLocalized())
            {
                icon = HardwareMatchingCommands.GetIconResourceForHardwareDetection(content);
            }
            else if (iconType == "MatchState".NotLocalized())
            {
                ISystemModelContent root = content.GetRootAncestorOrSelf();
                // A root item shows its own match status; a child is decorated only while its
                // ancestors are partially matched.
                if (root == content)
                {
                    icon = HardwareMatchingCommands.GetIconForMatchStatus(content);
                }
                else
                {
                    if (IsParentContentPartiallyMatched(content, root))
                    {
                        HardwareMatchStates contentMatchState = content.GetMatchState();
                        // A partially matched slot gets no icon here, because the hardware editor
                        // draws one in that case.
                        if (content.IsKind<SlotKind>() && contentMatchState.IsPartiallyMatched())
                        {
                            // In case of slots, if the content is partially matched an Icon will be drawn in the setPart by
                            // the hardware editor. Do not decorate the content in such cases.
                            return null;
                        }
                        else
                        {
                            icon = HardwareMatchingCommands.GetIconForSlotContentMatchStatus(contentMatchState);
                        }
                    }
                }
            }

            // Loading the image happens only after an icon has been chosen; a null icon gives a
            // null image.
            return icon?.LoadToImage().Image;
        }

        ///<summary>
        ///Checks if a hardware is partially matched
        ///</summary>
        ///<param name = "content">a hardware or slot</param>
        ///<param name = "rootContent">a root content</param>
        ///<return>true if the partial match status decoration needs to be drawn for all the valid child contents of a parent</return>
        private bool IsParentContentPartiallyMatched(ISystemModelContent content, ISystemModelContent rootContent)
        {
            // Children are decorated only while the root is partially matched.
            if (!IsPartiallyMatched(rootContent))
            {
                return false;
            }

            // The nearest hardware ancestor must also be partially matched unless it is the root
            // itself, which was already checked.
            ISystemModelContent parentHardware = content.AncestorContent.OfKind<HardwareKind>().FirstOrDefault();
            if (parentHardware != rootContent && !IsPartiallyMatched(parentHardware))
            {
                return false;
            }
            return true;
        }

        private bool IsPartiallyMatched(ISystemModelContent content)
        {
            return content.GetMatchState().IsPartiallyMatched();
        }

        /// <inheritdoc/>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
