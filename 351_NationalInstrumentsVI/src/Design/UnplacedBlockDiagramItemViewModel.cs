/*
 * Wraps a view element for the unplaced-items palette and derives its label and data item from
 * that element. A DataAccessor supplies its data item's name and the data item itself; any other
 * element is labelled by its documentation name and has no data item.
 */
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Dfir;
using DataAccessor = NationalInstruments.MocCommon.SourceModel.DataAccessor;
using DataItem = NationalInstruments.MocCommon.SourceModel.DataItem;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Class to represent an unplaced item on the cutomize control design view.
    /// </summary>
    public class UnplacedBlockDiagramItemViewModel : UnplacedItemViewModel
    {
        private readonly IViewElement _unplacedItem;

        internal UnplacedBlockDiagramItemViewModel(DockedUnplacedItemsPaletteViewModel paletteViewModel, IViewElement content)
            : base(paletteViewModel, content)
        {
            _unplacedItem = content;
        }

        /// <inheritdoc />
        public override string Name
        {
            get
            {
                // An element that is not a DataAccessor is cast to Content and then to Element, so
                // an element of any other type throws InvalidCastException here.
                return _unplacedItem is DataAccessor dataAccessor ?
                    dataAccessor.DataItemName :
                    ((Element)((Content)_unplacedItem!)).Documentation.Name;
            }
        }

        /// <inheritdoc/>
        internal override DataItem DataItem => _unplacedItem is DataAccessor dataAccessor ? dataAccessor.DataItem : null;
    }
}
