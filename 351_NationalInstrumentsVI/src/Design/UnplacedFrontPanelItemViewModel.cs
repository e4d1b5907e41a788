/*
 * Wraps a front panel visual model for the unplaced-items palette, taking its label and data item
 * from the first binding the VI's binding manager holds for that control. Both properties query
 * the bindings on every read, so they follow binding changes without cached state; a control with
 * no binding shows its base control name, or an empty string, and has no data item.
 */
using System.Linq;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.Dfir;
using DataItem = NationalInstruments.MocCommon.SourceModel.DataItem;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Class to represent an unplaced item on the cutomize control design view.
    /// </summary>
    public class UnplacedFrontPanelItemViewModel : UnplacedItemViewModel
    {
        private readonly VisualModel _visualModel;
        private readonly VirtualInstrument _virtualInstrument;

        internal UnplacedFrontPanelItemViewModel(VirtualInstrument vi, DockedUnplacedItemsPaletteViewModel paletteViewModel, VisualModel visualModel)
            : base(paletteViewModel, visualModel)
        {
            _visualModel = visualModel;
            _virtualInstrument = vi;
        }

        /// <inheritdoc />
        public override string Name
        {
            get
            {
                var panelBindable = _visualModel.ToBindable();
                var binding = _virtualInstrument.BindingManager.GetBindings(panelBindable).FirstOrDefault();
                // When a binding exists, its data item name is used even if the control has its
                // own base name, and any further bindings are ignored.
                return binding != null ? binding.DataItem.Name : _visualModel.ControlBaseName() ?? string.Empty;
            }
        }

        /// <inheritdoc/>
        internal override DataItem DataItem
        {
            get
            {
                var panelBindable = _visualModel.ToBindable();
                var binding = _virtualInstrument.BindingManager.GetBindings(panelBindable).FirstOrDefault();
                return binding?.DataItem;
            }
        }
    }
}
