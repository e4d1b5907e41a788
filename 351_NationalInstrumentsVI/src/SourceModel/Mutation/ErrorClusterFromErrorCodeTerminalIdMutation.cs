/*
 * Renames three terminal ids for the one VI file named in its table: L4 to L3, R4 to R3 and T2 to
 * T1. It relies on VirtualInstrumentTerminalIdMutation to apply them.
 */
using System;
using System.Collections.Generic;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel.Mutation;

namespace NationalInstruments.VI.SourceModel.Mutation
{
	/// <summary>
	/// Mutation for "Error Cluster From Error Code.gvi". 
	/// See <see cref="VirtualInstrumentTerminalIdMutation"/> for an explanation of how this works.
	/// </summary>
	internal class ErrorClusterFromErrorCodeTerminalIdMutation : VirtualInstrumentTerminalIdMutation
	{
		/// <summary>
		/// The file-name key has a backslash before each space and before the dot; keep that form
		/// when editing it.
		/// </summary>
		private static readonly Dictionary<string, IEnumerable<TerminalRenameMutationInfo>> _mutationInfo = new Dictionary<string, IEnumerable<TerminalRenameMutationInfo>>
		{
			{"Error\\ Cluster\\ From\\ Error\\ Code\\.gvi", new []
			{
				new TerminalRenameMutationInfo("L4", "L3"),
				new TerminalRenameMutationInfo("R4", "R3"),
				new TerminalRenameMutationInfo("T2", "T1")
			}}
		};

		/// <summary>
		/// Unlike the other mutations here, this one fixes its version and date inside the
		/// constructor instead of taking them as arguments.
		/// </summary>
		public ErrorClusterFromErrorCodeTerminalIdMutation()
			: base(
				_mutationInfo,
				VersionExtensions.Parse("4.0.0d14"),
				new DateTime(2015, 10, 14),
				MutationAttributes.DoesNotSupportSourceFileSaving)
		{
		}
	}
}
