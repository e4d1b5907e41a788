namespace NationalInstruments.UI.Internal
{
	/// <summary>A data provider that returns empty data.</summary>
	internal class EmptyXYDataProvider : IXYDataProvider
	{
		#region Constructor
		/// <summary>Creates an empty XY data provider.</summary>
		public EmptyXYDataProvider()
		{}
		#endregion

		#region IXYDataProvider Members

		/// <summary>Returns null.</summary>
		public double[] XData
		{
			// Consumers get null rather than empty arrays and must check for it.
			get { return null; }
		}

		/// <summary>Returns zero.</summary>
		public int HistoryCount
		{
			get { return 0; }
		}

		/// <summary>Returns zero.</summary>
		public int HistoryCapacity
		{
			get { return 0; }
		}

		/// <summary>Returns null.</summary>
		public double[] YData
		{
			get { return null;}
		}

		/// <summary>
		/// Subscriptions are dropped on purpose: the provider never changes, so there is nothing to
		/// raise.
		/// </summary>
		public event System.EventHandler PlotDataLoaded
		{ add{} remove{} }

		public event PlotDataChangedEventHandler PlotDataChanged
		{ add{} remove{} }

		public event CapacityChangedEventHandler CapacityChanged
		{ add{} remove{} }
		#endregion
	}
}
