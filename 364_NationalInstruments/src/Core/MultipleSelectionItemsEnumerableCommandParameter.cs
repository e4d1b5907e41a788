using System.Globalization;
using NationalInstruments.Core.Resources;

namespace NationalInstruments.Core
{
    /// <summary>
    /// Command parameter for the multiple selection copyable combo box.
    /// </summary>
    public class MultipleSelectionItemsEnumerableCommandParameter : ItemsEnumerableCommandParameter, IMultipleSelectionItemsEnumerableCommandParameter
    {
        private int _numberOfSelectedItems;

        /// <summary>
        /// Constructs an <see cref="MultipleSelectionItemsEnumerableCommandParameter"/>.
        /// </summary>
        public MultipleSelectionItemsEnumerableCommandParameter()
        {
        }

        /// <summary>
        /// Constructs an <see cref="MultipleSelectionItemsEnumerableCommandParameter"/>.
        /// </summary>
        /// <param name="baseCommand">The base command to initialize the command parameter object from.</param>
        public MultipleSelectionItemsEnumerableCommandParameter(ICommandEx baseCommand)
            : base(baseCommand)
        {
        }

        /// <summary>
        /// Gets or sets the number of selected items for an instance of <see cref="MultipleSelectionItemsEnumerableCommandParameter"/>.
        /// </summary>
        public int NumberOfSelectedItems
        {
            get { return _numberOfSelectedItems; }
            set
            {
                // Notifies on every assignment, even an unchanged value, and also raises Caption
                // because it is derived from this count.
                _numberOfSelectedItems = value;
                OnPropertyChanged(nameof(NumberOfSelectedItems));
                OnPropertyChanged(nameof(Caption));
            }
        }

        /// <summary>
        /// Gets the caption to be displayed by the combo box.
        /// </summary>
        public string Caption
        {
            get
            {
                // Zero or a negative count shows just LabelTitle; for example 3 selected fills the
                // localized caption with LabelTitle and 3.
                return NumberOfSelectedItems > 0 ? string.Format(CultureInfo.CurrentCulture, LocalizedStrings.CommandParameter_MultipleSelectionCaption, LabelTitle, NumberOfSelectedItems) : LabelTitle;
            }
        }

        /// <summary>
        /// Clears the selection.
        /// </summary>
        public void ClearSelection()
        {
            NumberOfSelectedItems = 0;
        }

        /// <summary>
        /// Initializes the command parameter from an existing command parameter.
        /// </summary>
        /// <param name="commandParameter">The command parameter to initialize this command parameter from.</param>
        protected override void Initialize(ICommandParameter commandParameter)
        {
            base.Initialize(commandParameter);

            if (commandParameter is IMultipleSelectionItemsEnumerableCommandParameter multipleSelectionItemsEnumerableCommandParameter)
            {
                NumberOfSelectedItems = multipleSelectionItemsEnumerableCommandParameter.NumberOfSelectedItems;
            }
        }

        /// <summary>
        /// Resets the command parameter to its default.
        /// </summary>
        public override void Reset()
        {
            // The count is cleared before the base reset, so Caption is recomputed while
            // LabelTitle still holds its old value.
            NumberOfSelectedItems = 0;
            base.Reset();
        }
    }
}
