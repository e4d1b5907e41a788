using System;
using NationalInstruments.Core;

namespace NationalInstruments.Restricted.RemoteNativeTarget.Design
{
	/// <summary>
	/// Contains the process name and id for a running Windows process.
	/// </summary>
	public struct RunningApplication : IEquatable<RunningApplication>
	{
		/// <summary>
		/// Initializes an instance of the <see cref="RunningApplication"/> struct.
		/// </summary>
		/// <param name="processName">The name of the Windows process</param>
		/// <param name="processId">The id of the Windows process</param>
		public RunningApplication(string processName, int processId)
		{
			ProcessName = processName;
			ProcessId = processId;
		}

		/// <summary>
		/// Gets the name of the Windows process.
		/// </summary>
		public string ProcessName { get; }

		/// <summary>
		/// The id of the Windows process.
		/// </summary>
		public int ProcessId { get; }

		/// <inheritdoc/>
		public bool Equals(RunningApplication other)
		{
			// Ordinal string comparison; two null names with the same id are equal.
			return ProcessName == other.ProcessName && ProcessId == other.ProcessId;
		}

		/// <inheritdoc/>
		public override int GetHashCode()
		{
			// A null name still hashes, so equal instances with null names hash the same.
			return HashCodeHelper.CombineHashCodes(ProcessName?.GetHashCode(), ProcessId.GetHashCode());
		}

		/// <inheritdoc/>
		public override bool Equals(object obj)
		{
			// RunningApplication will never be the base type of anything,
			// so we didn't account for the base class being GetType().
			return obj is RunningApplication && Equals((RunningApplication)obj);
		}

		/// <summary>
		/// Implements the == operator for this struct.
		/// </summary>
		public static bool operator ==(RunningApplication x, RunningApplication y)
		{
			return x.Equals(y);
		}

		/// <summary>
		/// Implements the != operator for this struct.
		/// </summary>
		public static bool operator !=(RunningApplication x, RunningApplication y)
		{
			return !x.Equals(y);
		}
	}
}
