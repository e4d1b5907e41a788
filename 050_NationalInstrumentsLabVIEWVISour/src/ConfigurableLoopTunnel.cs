using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.DataTypes;

namespace NationalInstruments.LabVIEW.VI.SourceModel
{
    /// <summary>
    /// Configurable loop tunnel.
    /// </summary>
    public class ConfigurableLoopTunnel : LoopTunnel
    {
        /// <summary>
        /// Default constructor.
        /// </summary>
        public ConfigurableLoopTunnel() : base()
        {
            // loop tunnels on configurable loops are always verticallize
            this.Docking = BorderNodeDocking.Right;
            // The tunnel is 30 by 63 on configurable loops; Docking is fixed to the right side in
            // the constructor.
            this.Width = 30;
            this.Height = 63;
        }
        #region ModelProperties

        /// <summary>
        /// Gets the parent of this tunnel.
        /// </summary>
        public ConfigurableWhileLoop ConfigurableWhileLoop
        {
            // Returns null when the tunnel is not on a configurable while loop.
            get { return this.Structure as ConfigurableWhileLoop; }
        }

        #endregion
		#region Visitor

		/// <summary>
		/// Allows hierarchical operations on the Model.
		/// </summary>
		/// <param name="visitor">An IElementVisitor, typically an instance of
		/// IVirtualInstrumentVisitor.</param>
        public override void AcceptVisitor(IElementVisitor visitor)
		{
			// The base is LoopTunnel, so VisitLoopTunnel is also called inside the base visit.
			var vivisitor = visitor as IVirtualInstrumentVisitor;

			if (vivisitor != null)
			{
				if (vivisitor.BaseCalling == ElementVisitorBaseCalling.VisitBefore)
				{
					base.AcceptVisitor(vivisitor);
				}

				vivisitor.VisitConfigurableLoopTunnel(this);

				if (vivisitor.BaseCalling == ElementVisitorBaseCalling.VisitAfter)
				{
					base.AcceptVisitor(vivisitor);
				}
			}
			else
			{
				base.AcceptVisitor(visitor);
			}
		}
		#endregion
    }
}
