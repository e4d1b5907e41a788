using NationalInstruments.Design;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.VI.Design
{
	/// <summary>
	/// The view model object for <see cref="NationalInstruments.VI.SourceModel.IVIDataItem"/> elements in
	/// <see cref="NationalInstruments.VI.Design.BlockDiagramViewModel"/> that are 'unplaced'.
	/// </summary>
	public class UnplacedBlockDiagramItemViewModel : UnplacedItemViewModel
	{
		private readonly IViewElement _unplacedItem;

		/// <summary>
		/// Initializes a new <see cref="NationalInstruments.VI.Design.UnplacedBlockDiagramItemViewModel"/> with the specified values.
		/// </summary>
		/// <param name="paletteViewModel">The <see cref="UnplacedItemsPaletteViewModel"/> this view model is associated with.</param>
		/// <param name="content">The unplaced element this view model is for.</param>
		internal UnplacedBlockDiagramItemViewModel(DockedUnplacedItemsPaletteViewModel paletteViewModel, IViewElement content)
			: base(paletteViewModel, content)
		{
			_unplacedItem = content;
		}

		/// <inheritdoc/>
		public override string Name
		{
			get
			{
				// A data accessor gets its name from its data item.
				if (_unplacedItem is DataAccessor)
				{
					return ((DataAccessor)_unplacedItem).DataItemName;
				}
				// Any element that is not a data accessor is cast to Content; an element that is
				// neither throws InvalidCastException here.
				return ((Content)_unplacedItem).Documentation.Name;
			}
		}

		/// <inheritdoc/>
		internal override DataItem DataItem
		{
			get
			{
				// Only data accessors are linked to a data item; every other element reports null.
				if (_unplacedItem is DataAccessor)
				{
					return ((DataAccessor)_unplacedItem).DataItem;
				}
				return null;
			}
		}
	}
}
