using System.Threading.Tasks;
using NationalInstruments.DataManagement.Design;
using NationalInstruments.DataManagement.SourceModel;
using NationalInstruments.DataTypes;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.DataManagement.Design
{
    /// <summary>
    /// Extensions for creating probes on VIs.
    /// </summary>
    public static class ProbeVirtualInstrumentExtensions
    {
        #region Public

        /// <summary>
        /// Create a probe control without a <see cref="IDataElement"/>.
        /// </summary>
        /// <param name="vi"><see cref="VirtualInstrument"/>.</param>
        /// <param name="type">Type.</param>
        /// <returns>Probe.</returns>
        public static async Task<VisualModel> CreateProbeControlAsync(this VirtualInstrument vi, ValriTor type)
        {
            // A null info skips type scope resolution, so the type has to be resolvable as it is.
            var model = (await vi.AddDefaultControlAsync(type, true, null));

            // The default design is applied in its own transaction. It is skipped when no control
            // with a data item was created, and then null is returned.
            model?.TransactionManager.Transact("Set theme", TransactionPurpose.Create, () =>
            {
                ((IControlDesignable)model).ControlDesignInfo = ControlColorTable.DefaultControlDesign;
            });

            return model;
        }

        /// <summary>
        /// Create a probe control.
        /// </summary>
        /// <param name="vi"><see cref="VirtualInstrument"/>.</param>
        /// <param name="info"><see cref="IDataElementInfo"/>.</param>
        /// <returns>Probe.</returns>
        public static async Task<VisualModel> CreateProbeControlAsync(this VirtualInstrument vi, IDataElementInfo info)
        {
            // The control is built as an input only probe, and the info supplies the scope used to
            // resolve a named type before building.
            var model = (await vi.AddDefaultControlAsync(info.DataType, true, info));

            model?.TransactionManager.Transact("Set theme", TransactionPurpose.Create, () =>
            {
                ((IControlDesignable)model).ControlDesignInfo = ControlColorTable.DefaultControlDesign;
            });

            return model;
        }

        #endregion
    }
}
