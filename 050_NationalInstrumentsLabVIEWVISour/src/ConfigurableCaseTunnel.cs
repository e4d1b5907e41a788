using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.DataTypes;

namespace NationalInstruments.LabVIEW.VI.SourceModel
{
    /// <summary>
    /// Case tunnel with additional case related properties.
    /// </summary>
    public class ConfigurableCaseTunnel : CaseTunnel
    {
        /// <summary>
        /// Default constructor
        /// </summary>
        public ConfigurableCaseTunnel()
            : base()
        {
            // case tunnels on configurable case structs are always vertically oriented
            this.Docking = BorderNodeDocking.Right;
            // The tunnel is 30 by 63 on configurable case structures; Docking is fixed to the
            // right side in the constructor.
            this.Width = 30;
            this.Height = 63;
        }
        #region ModelProperties

        /// <summary>
        /// Gets the parent of this tunnel.
        /// </summary>
        public ConfigurableCaseStructure ConfigurableCaseStructure
        {
            // Returns null when the parent is not a configurable case structure.
            get { return this.Structure as ConfigurableCaseStructure; }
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
			// The base is CaseTunnel, whose own visit runs inside the base call, so in either
			// order VisitCaseTunnel is also called.
			var vivisitor = visitor as IVirtualInstrumentVisitor;

			if (vivisitor != null)
			{
				if (vivisitor.BaseCalling == ElementVisitorBaseCalling.VisitBefore)
				{
					base.AcceptVisitor(vivisitor);
				}

				vivisitor.VisitConfigurableCaseTunnel(this);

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
