using System;
using System.Collections.Generic;
using NationalInstruments.SystemApi;

namespace NationalInstruments.Config.ObjectModel
{
	public class OperationCompleteEventArgs : EventArgs
	{
		public OperationCompleteEventArgs(mxSysErrorCode result)
			: this(result, string.Empty)
		{ }

		/// <summary>
		/// A single code becomes a one-entry result list with no tag.
		/// </summary>
		public OperationCompleteEventArgs(mxSysErrorCode result, string detailedMessage)
			: this(new List<OperationResult>(), null)
		{
			Results.Add(new OperationResult() { Code = result, DetailedMessage = detailedMessage });
		}

		/// <summary>
		/// Keeps the given list itself, so later changes to it show through Results.
		/// </summary>
		internal OperationCompleteEventArgs(List<OperationResult> results, object tag)
		{
			Results = results;
			Tag = tag;
		}

		public List<OperationResult> Results { get; private set; }

		public object Tag { get; private set; }

		/// <summary>
		/// A negative code (error) is returned at once. Otherwise the first positive code (warning)
		/// is returned, and if neither is found, a new empty OperationResult.
		/// </summary>
		public OperationResult FirstErrorOrWarning
		{
			get
			{
				OperationResult result = new OperationResult();

				foreach (OperationResult r in Results)
				{
					if (r.Code < 0)
					{
						// Error. Let's send that first
						return r;
					}
					else if (r.Code > 0 && result.Code == 0)
					{
						// Warning. Remember it though to send

						// We still want to find an error before sending
						// back a warning
						result = r;
					}
				}

				return result;
			}
		}
	}
}
