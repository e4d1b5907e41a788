using System.Collections.Generic;
using System.Linq;
using NationalInstruments.SourceModel;

namespace NationalInstruments.SystemDiagram.SourceModel
{
    /// <summary>
    /// A UserFacingSystemModelListProperty for publicly exposed D-SMC List Properties.
    /// </summary>
    public class UserFacingSystemModelListProperty : UserFacingSystemModelProperty, IUserFacingListProperty<ISystemModelContent>
    {
        private readonly List<object> _selectableItems;

        /// <summary>
        /// Initializes a new instance of the <see cref="UserFacingSystemModelListProperty"/> class.
        /// </summary>
        /// <param name="symbol">Indicates the symbol that is communicating with the content.</param>
        /// <param name="selectableItems">The items to display in the list selector.</param>
        public UserFacingSystemModelListProperty(DynamicPropertySymbol symbol, IEnumerable<object> selectableItems) : base(symbol)
        {
            // Copies the items once so later changes to the source sequence are not seen. A null
            // argument stays null rather than becoming an empty list.
            _selectableItems = selectableItems != null ? selectableItems.ToList() : null;
        }

        /// <summary>
        /// Gets the selectable items for the list selector.
        /// </summary>
        /// <param name="content">The element to display.</param>
        /// <returns>The selectable list items of this property for for <paramref name="content"/>.</returns>
        public IEnumerable<object> GetListItems(ISystemModelContent content)
        {
            // The same list is returned whatever the content, so the content argument is ignored.
            return _selectableItems;
        }
    }
}
