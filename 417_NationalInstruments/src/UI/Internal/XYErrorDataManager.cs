namespace NationalInstruments.UI.Internal
{
	/// <summary>
	/// The error data of one axis of an XY plot, computed from the plot data by its error data mode (written new,
	/// the XY counterpart of ComplexErrorDataManager: declared nowhere in the tree; XYPlotElement creates one per
	/// axis).
	/// </summary>
	internal class XYErrorDataManager : CartesianErrorDataManager
	{
		public static readonly XYErrorDataMode DefaultErrorDataMode = XYErrorDataMode.CreateNoneMode();

		private XYErrorDataMode errorDataMode;

		public XYErrorDataManager(ICartesianErrorSourceDataProvider sourceDataProvider)
			: base(sourceDataProvider)
		{
			errorDataMode = DefaultErrorDataMode;
		}

		public XYErrorDataMode ErrorDataMode
		{
			get { return errorDataMode; }
			set
			{
				if (!errorDataMode.Equals(value))
				{
					errorDataMode = value;
					MakeDirty();
				}
			}
		}

		public override void CopyTo(CartesianErrorDataManager clone)
		{
			XYErrorDataManager xyClone = clone as XYErrorDataManager;
			if (xyClone != null)
			{
				xyClone.errorDataMode = errorDataMode;
			}
		}

		protected override void GetErrorData(double[] xDataCopy, double[] yDataCopy, out double[] highData, out double[] lowData)
		{
			ErrorDataMode.GetErrorData(new XYErrorDataArgs(SourceDataProvider.PrimaryDataType, xDataCopy, yDataCopy), out highData, out lowData);
		}
	}
}
