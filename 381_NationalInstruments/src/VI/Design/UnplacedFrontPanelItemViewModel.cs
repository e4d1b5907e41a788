using System.Linq;
using NationalInstruments.Controls;
using NationalInstruments.Design;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.VI.Design
{
	/// <summary>
	/// The view model object for <see cref="NationalInstruments.VI.SourceModel.VirtualInstrument"/> VisualModel objects in
	/// <see cref="NationalInstruments.VI.Design.FrontPanelViewModel"/> that are 'unplaced'.
	/// </summary>
	public class UnplacedFrontPanelItemViewModel : UnplacedItemViewModel
	{
		private readonly VisualModel _visualModel;
		private readonly VirtualInstrument _virtualInstrument;

		/// <summary>
		/// Initializes a new <see cref="NationalInstruments.VI.Design.UnplacedFrontPanelItemViewModel"/> with the specified values.
		/// </summary>
		/// <param name="vi">The VirtualInstrument for this visual model.</param>
		/// <param name="paletteViewModel">The <see cref="UnplacedItemsPaletteViewModel"/> this view model is associated with.</param>
		/// <param name="visualModel">The unplaced element this view model is for.  This element must be unplaced and
		/// in the associated front panel.</param>
		internal UnplacedFrontPanelItemViewModel(VirtualInstrument vi, DockedUnplacedItemsPaletteViewModel paletteViewModel, VisualModel visualModel)
			: base(paletteViewModel, visualModel)
		{
			_visualModel = visualModel;
			_virtualInstrument = vi;
		}

		/// <inheritdoc/>
		public override string Name
		{
			get
			{
				// Only the first binding of the control is used; a control bound to several data
				// items shows the first one's name.
				var bindableControl = _visualModel.ToBindable();
				var dataItem = _virtualInstrument.BindingManager.GetBindings(bindableControl).FirstOrDefault();
				if (dataItem != null)
				{
					return dataItem.DataItem.Name;
				}
				// Without a binding, the control's base name is used. A null base name becomes an
				// empty string, so Name never returns null.
				return _visualModel.ControlBaseName() ?? string.Empty;
			}
		}

		/// <inheritdoc/>
		internal override DataItem DataItem
		{
			// Repeats the binding lookup from Name, so both members resolve to the same first
			// binding. The binding is fetched again on each access, not cached.
			get
			{
				var bindableControl = _visualModel.ToBindable();
				var dataItem = _virtualInstrument.BindingManager.GetBindings(bindableControl).FirstOrDefault();
				if (dataItem != null)
				{
					return dataItem.DataItem;
				}
				// An unbound control has no data item.
				return null;
			}
		}
	}
}
