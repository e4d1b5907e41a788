/*
 * Counts how many overflow values are nonzero and reports progress toward an expected number of
 * values. Each Datum's Overflow values go through the private Add(int), which counts an overflow,
 * raises the total and recomputes the progress percentage. It raises ProgressChanged, and at 100
 * or more also ProgressCompleted. ExpectedNumberOfValues starts at -1, which keeps progress at 0
 * until it is set.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using NationalInstruments.Restricted.LabVIEW.VI.NumericProfiling;

namespace NationalInstruments.VI.FloatToFixed
{
	/// <summary>
	/// Represents how many computed values overflowed.
	/// </summary>
	public sealed class OverflowCounts : IBitwiseSummary, INotifyProgress
	{
		private long _numberOfOverflows;
		
		public long NumberOfValues { get; private set; }
		
		public double OverflowPercentage
		{
			get
			{
				if (NumberOfValues == 0)
					return double.NaN;
				
				// For example, 3 overflows among 12 values give 25.0; with no values the result is
				// NaN instead of a division by zero.
				return _numberOfOverflows * 100.0 / NumberOfValues;
			}
		}
		
		/// <summary>
		/// Starts with no values, so nothing is counted and progress stays at 0.
		/// </summary>
		public OverflowCounts()
			: this(new int[0])
		{
		}

		public OverflowCounts(IEnumerable<int> values)
		{
			Add(values);
		}

		/// <summary>
		/// Adds data to the object, performing calculations based upon it.
		/// </summary>
		/// <param name="data">Overflow/Underflow events.</param>
		public void Add(IEnumerable<Datum> data)
		{
			data.ForEach(Add);
		}

		/// <summary>
		/// Adds data to the object, performing calculations based upon it.
		/// </summary>
		/// <param name="datum">An ovrflow event.</param>
		public void Add(Datum datum)
		{
			Add(datum.Overflow);	
		}

		private void Add(IEnumerable<int> values)
		{
			values.ForEach(Add);
		}

		private void Add(int value)
		{
			// Any nonzero value counts as exactly one overflow, whatever its sign or size.
			if(value != 0)
				_numberOfOverflows++;
			NumberOfValues++;
			
			UpdateProgress();
		}
		
		#region INotifyProgress
		
		private long _expectedNumberOfValues = -1;
		
		public long ExpectedNumberOfValues
		{
			get { return _expectedNumberOfValues; }
			set
			{
				if (_expectedNumberOfValues != value)
				{
					_expectedNumberOfValues = value;
					UpdateProgress();
				}
			}
		}
		
		public bool IsComplete
		{
			get { return _percentage >= 100; }
		}
		
		public int ProgressPercentage
		{
			get { return _percentage; }
		}
		
		public event EventHandler<ProgressChangedEventArgs> ProgressChanged;
		
		private void OnProgressChanged(ProgressChangedEventArgs e)
		{
		    if (ProgressChanged != null)
		    {
		        ProgressChanged(this, e);
		    }
		}
		
		public event EventHandler ProgressCompleted;
		
		private void OnProgressCompleted()
		{
		    if (ProgressCompleted != null)
		    {
		        ProgressCompleted(this, EventArgs.Empty);
		    }
		}
		
		#endregion
		
		#region ICalculatorProgressData
		
		public double TimeTakenInSeconds
		{
			get
			{
				// Always throws NotSupportedException.
				throw new NotSupportedException("BitwiseCounts does not support TimeTakenInSeconds.");
			}
		}
		
		#endregion
		#region Progress
		
		private int _percentage;
		
		private void UpdateProgress()
		{
			int newPercentage = 0;
			
			if (ExpectedNumberOfValues > 0)
			{
				// Integer division truncates: 1 of 3 values gives 33, and 3 of 3 gives 100.
				newPercentage = Convert.ToInt32((100 * NumberOfValues) / ExpectedNumberOfValues);
			}
			else if (ExpectedNumberOfValues == 0)
			{
				// An expected count of zero means complete right away.
				newPercentage = NumberOfValues >= 0 ? 100 : -100;
			}
			
			// Events fire only when the percentage changes, so repeated values that keep the same
			// percentage raise nothing.
			if (newPercentage != _percentage)
			{
				_percentage = newPercentage;
			    OnProgressChanged(new ProgressChangedEventArgs(newPercentage, null /* unused */));
				
				if (this.IsComplete)
				{
				    OnProgressCompleted();
				}
			}
		}
		
		#endregion
	}

}
