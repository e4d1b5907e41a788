/*
 * View model for a menu separator: it shows a RuntimeMenuSeparator and rejects every attempt to
 * add or remove children.
 */
using NationalInstruments.Controls;
using NationalInstruments.Design;
using NationalInstruments.SourceModel;
using System.Collections.Generic;

namespace NationalInstruments.PanelCommon.Design
{
    /// <summary>
    /// The ViewModel for MenuSeparator
    /// </summary>
    public class MenuSeparatorViewModel : MenuItemViewModel
    {
        /// <inheritdoc />
        public MenuSeparatorViewModel(Element model)
            : base(model)
        {
        }

        /// <inheritdoc />
        public override object CreateView()
        {
            // A new view object is created on each call.
            return new RuntimeMenuSeparator();
        }

        /// <inheritdoc />
        public override bool CanAddChildren(IEnumerable<ReparentingInformation> infos)
        {
            // Returns false whatever is offered, so nothing can be placed inside a separator.
            return false;
        }

        /// <inheritdoc />
        public override bool CanRemoveChildren(IEnumerable<ReparentingInformation> infos)
        {
            // Likewise always false, whatever the request.
            return false;
        }
    }
}
