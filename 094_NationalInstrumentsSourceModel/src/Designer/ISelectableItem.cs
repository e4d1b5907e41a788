using System.Diagnostics.CodeAnalysis;
using NationalInstruments.SourceModel.Modeling;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Documents;

namespace NationalInstruments.SourceModel.Designer
{
    /// <summary>
    /// Define an item selectable on the design surface.
    /// </summary>
    public interface ISelectableItem
    {
        /// <summary>
        /// This method gets called when the item is put in a Hard Select or a Soft Select state.
        /// </summary>
        /// <param name="hardSelect">True if the items should be hard selected or else soft selected.</param>
        /// <param name="source">Source UI element the select is originating from.</param>
        /// <param name="elementSelection">if not-null will contain all the elements in the preceding selection.</param>
        [SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "Select", Justification = "TODO")]
        void Select(bool hardSelect, FrameworkElement source, ElementSelection elementSelection);

        /// <summary>
        /// Deselects the selectable element.
        /// </summary>
        void Deselect();

        /// <summary>
        /// Should adorner show selection adorner when selected.
        /// </summary>        
        bool ShowStandardSelectionAdorner { get; }

        /// <summary>
        /// Gets the framework element represeting the visual element to which the selection adorner should be applied.
        /// </summary>
        /// <returns>The framework element that represents the visual element to which the selection adorner should be applied.</returns>
        [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate", Justification = "TODO")]
        FrameworkElement GetSelectionVisual();

        /// <summary>
        /// Gets a collection of UIElements that need to have an adorner put on them when the selectable item
        /// is soft selected. The collection cannot contain any null values.
        /// </summary>
        /// <returns>The collection of UIElements that need to be Adorned.</returns>
        [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate", Justification = "TODO")]
        Collection<Adorner> GetSoftSelectAdorners();

        /// <summary>
        /// Gets a collection of UIElements that need to have an adorner put on them when the selectable item is hard or structure selected.
        /// The collection cannot contain any null values.
        /// </summary>
        /// <returns>The collection of UIElements that need to be Adorned.</returns>
        [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate", Justification = "TODO")]
        Collection<Adorner> GetHardSelectAdorners();
    }
}
