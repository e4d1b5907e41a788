/*
 * Computes high and low error data for complex plots by combining the x and y data copies into
 * complex values and passing them to the current error data mode, tagged by the source provider's
 * primary data type. Assigning a different mode marks the manager dirty, and CopyTo carries the
 * mode into another instance of this type.
 */
namespace NationalInstruments.UI.Internal
{
	internal class ComplexErrorDataManager : CartesianErrorDataManager
    {
		private ComplexErrorDataMode complexErrorDataMode;
        /// <summary>
        /// The default error data mode.
        /// </summary>
        public static readonly ComplexErrorDataMode DefaultErrorDataMode = ComplexErrorDataMode.CreateNoneMode();

		public ComplexErrorDataManager(ICartesianErrorSourceDataProvider sourceDataProvider) : base(sourceDataProvider)
		{
			this.complexErrorDataMode = DefaultErrorDataMode;
		}
		
		/// <summary>
		/// Get or set the current error data mode that calculates error data.
		/// </summary>
		public ComplexErrorDataMode ErrorDataMode
		{
			get
			{
				return complexErrorDataMode;
			}
			set
			{
				// Assigning an equal mode does nothing, so MakeDirty runs only on a real change.
				if (!complexErrorDataMode.Equals(value))
				{
					complexErrorDataMode = value;
					MakeDirty();
				}
			}
		}

		public override void CopyTo(CartesianErrorDataManager clone)
		{
			ComplexErrorDataManager complexclone = clone as ComplexErrorDataManager;
			// Only the mode is copied, and only when the clone is of this type.
			if (complexclone != null)
			{
				complexclone.complexErrorDataMode = complexErrorDataMode;
			}
		}

		protected override void GetErrorData(double[] xDataCopy, double[] yDataCopy, out double[] highData, out double[] lowData)
		{
			//converting real to complex number
			ComplexDataType type;
			switch (SourceDataProvider.PrimaryDataType)
			{
				case XYDataType.XData:
					type = ComplexDataType.RealData;
					break;
				case XYDataType.YData:
					type = ComplexDataType.ImaginaryData;
					break;
				// Any other primary data type is passed on as the cast value -1.
				default:
					type = (ComplexDataType)(-1);
					break;
			}
			ComplexDouble[] composedData = ComplexDouble.ComposeArray(xDataCopy, yDataCopy);
			ComplexErrorDataArgs args = new ComplexErrorDataArgs(type, composedData);
			ErrorDataMode.GetErrorData(args, out highData, out lowData);
		}
	}
}
