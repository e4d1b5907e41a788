using NationalInstruments.Core;
using NationalInstruments.DataManagement;
using NationalInstruments.Shell;
using System.Collections.Generic;
using System.Threading;

namespace NationalInstruments.CBSCommon.DataExport
{
	/// <summary>
	/// Adaptor interface to export data into a DM tdms file
	/// </summary>
	internal interface IExportAdaptor
	{
		/// <summary>
		/// This method is to export resampled data into a DM tdms file
		/// </summary>
		/// <param name="timestamps">resampled timestamps for one channel</param>
		/// <param name="rows">resampled data to export</param>
		/// <param name="token">cancellation token</param>
		void ExportElement(PrecisionDateTime[] timestamps, IList<IList<double>> rows, CancellationToken token);

		/// <summary>
		/// This method is to close the tdms file
		/// </summary>
		/// <seealso cref="IProgressReportService"/>
		void Close();
	}
}
