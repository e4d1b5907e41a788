using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.HtmlControls.Resources;
using NationalInstruments.PanelCommon.Design;
using NationalInstruments.SourceModel;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.HtmlControls.Design
{
    /// <summary>
    /// Manages the presentation and layout of the Flexible Layout cCntainer.
    /// </summary>
    public class HtmlFlexibleLayoutViewModel : PanelLayoutControlViewModel
    {
        /// <summary>
        /// Initializes an instance of a HtmlFlexibleLayoutViewModel.
        /// </summary>
        /// <param name="model">The ModelElement for this ViewModel.</param>
        public HtmlFlexibleLayoutViewModel(Element model)
            : base(model)
        {
        }

        /// <inheritdoc/>
        public override bool FavorChildSelection
        {
            // Selection is directed to the children rather than to this container.
            get { return true; }
        }

        /// <summary>
        /// <para type="description">Gets the position offset to apply to this VM when pasting a copy of this VM.</para>
        /// A plain member, as the designer parents of 309 and 259 hold it: nothing in this generation reads it.
        /// </summary>
        public SMPoint PastePositionOffset
        {
            get
            {
                // A pasted copy lands at the same position as the original, with no offset.
                return SMPoint.Empty;
            }
        }

        /// <summary>
        /// Overriding this to return null as we don't want anything to be displayed when this View Model is not within a Flexible Layout container.
        /// </summary>
        public override object CreateView()
        {
            // Creates no visual for this element, so it draws nothing of its own.
            return null;
        }

        /// <summary>
        /// Overriding this to return false as we don't want this FP element to be a valid target for re-parenting.
        /// </summary>
        public override bool CanAddChildren(IEnumerable<ReparentingInformation> infos)
        {
            // Never accepts children, so it is never a drop target for reparenting.
            return false;
        }

        /// <summary>
        /// Make this unselectable by Mouse. Primary's children are still selectable if we are in FLC.
        /// </summary>
        public override bool IsSelectable(PlatformVisual source)
        {
            return false;
        }

        /// <inheritdoc />
        public override ReparentingStyle ReparentingStyle
        {
            get
            {
                // Reparenting goes through the custom path and not the default move behavior.
                return ReparentingStyle.Custom;
            }
        }

        /// <summary>
        /// Adds the default configuration panel header content.
        /// </summary>
        /// <param name="context">The command presentation context to add the command parameters to.</param>
        public override void AddConfigurationPanelHeaderContent(ICommandPresentationContext context)
        {
            // The header shows only the icon and the type name command, and passes null for the
            // second argument.
            context.AddConfigurationHeaderContent(IconCommand, null, PanelCommonCommands.HeaderTypeNameCommand);
        }
    }
}
