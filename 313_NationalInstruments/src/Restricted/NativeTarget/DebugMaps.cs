/*
 * Answers debugger queries that go between the string identifiers of block diagram objects, their
 * integer uids, and the DebugIndex and SignalIndex values of compiled code, using five read-only
 * dictionaries handed to NativeDebugMaps. An identifier is first resolved to a uid by matching
 * parsed names against the uid-to-identifier map. GetBlockDiagramObjectType then classifies that
 * uid as a node or a signal. Each public query checks that classification before doing its
 * lookups, so a query resolves its identifier more than once. Reverse lookups are linear scans
 * that take the first match.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using NationalInstruments.Common;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.Linking;
using NationalInstruments.NativeTarget.Runtime;
using System.Diagnostics;

namespace NationalInstruments.Restricted.NativeTarget
{
	/// <summary>
	/// Wraps a non-negative integer uid; equality, hashing and the operators all compare only the
	/// wrapped integer.
	/// </summary>
	[DebuggerDisplay("Uid = {_uid}")]
	public struct Uid : IEquatable<Uid>
	{
		private readonly int _uid;

		public Uid(int uid)
		{
			// Negative values go to the lambda, which throws ArgumentOutOfRangeException naming
			// the parameter. default(Uid) skips this constructor and holds 0.
			Verifier.Verify(uid, uid >= 0, paramName => { throw new ArgumentOutOfRangeException(paramName); }, nameof(uid));
			_uid = uid;
		}

		internal int Value => _uid;

		public override int GetHashCode()
		{
			return _uid;
		}

		public override bool Equals(object obj)
		{
			if (obj is Uid)
			{
				return Equals((Uid)obj);
			}
			else
			{
				return false;
			}
		}

		public bool Equals(Uid other)
		{
			return Value == other.Value;
		}

		public static bool operator ==(Uid uid1, Uid uid2)
		{
			return uid1.Equals(uid2);
		}

		public static bool operator !=(Uid uid1, Uid uid2)
		{
			return !uid1.Equals(uid2);
		}
	}

	/// <summary>
	/// Pairs a source terminal uid with a DebugIndex; two values are equal only when both parts
	/// match.
	/// </summary>
	public struct SignalInfo : IEquatable<SignalInfo>
	{
		private readonly Uid _sourceTerminalUid;
		private readonly DebugIndex _afterDebugIndex;

		public SignalInfo(Uid sourceTerminalUid, DebugIndex afterDebugIndex)
		{
			_sourceTerminalUid = sourceTerminalUid;
			_afterDebugIndex = afterDebugIndex;
		}

		internal Uid SourceTerminalUid => _sourceTerminalUid;

		internal DebugIndex AfterDebugIndex => _afterDebugIndex;

		public override int GetHashCode()
		{
			// Equal values always give equal hashes because each part hashes the same way.
			return SourceTerminalUid.GetHashCode() ^ AfterDebugIndex.GetHashCode();
		}

		public override bool Equals(object obj)
		{
			if (obj is SignalInfo)
			{
				return Equals((SignalInfo)obj);
			}
			else
			{
				return false;
			}
		}

		public bool Equals(SignalInfo other)
		{
			return SourceTerminalUid == other.SourceTerminalUid && AfterDebugIndex == other.AfterDebugIndex;
		}

		public static bool operator ==(SignalInfo signal1, SignalInfo signal2)
		{
			return signal1.Equals(signal2);
		}

		public static bool operator !=(SignalInfo signal1, SignalInfo signal2)
		{
			return !signal1.Equals(signal2);
		}
	}

	/// <summary>
	/// Links a wire's source terminal uid to the uids of the nodes the wire feeds.
	/// </summary>
	public struct WireInfo : IEquatable<WireInfo>
	{
		private readonly Uid _sourceTerminalUid;
		private readonly IList<Uid> _destinationNodeUids;

		public WireInfo(Uid sourceTerminalUid, IList<Uid> destinationNodeUids)
		{
			_sourceTerminalUid = sourceTerminalUid;
			_destinationNodeUids = destinationNodeUids;
		}

		internal Uid SourceTerminalUid => _sourceTerminalUid;

		internal IList<Uid> DestinationNodeUids => _destinationNodeUids;

		public override int GetHashCode()
		{
			return SourceTerminalUid.GetHashCode() ^ DestinationNodeUids.GetHashCode();
		}

		public override bool Equals(object obj)
		{
			if (obj is WireInfo)
			{
				return Equals((WireInfo)obj);
			}
			else
			{
				return false;
			}
		}

		public bool Equals(WireInfo other)
		{
			// == on an IList is reference equality, so two wires whose destination lists hold the
			// same uids in separate list objects compare unequal.
			return SourceTerminalUid == other.SourceTerminalUid && DestinationNodeUids == other.DestinationNodeUids;
		}

		public static bool operator ==(WireInfo wire1, WireInfo wire2)
		{
			return wire1.Equals(wire2);
		}

		public static bool operator !=(WireInfo wire1, WireInfo wire2)
		{
			return !wire1.Equals(wire2);
		}
	}

	public class NativeDebugMaps : IDebugMaps
	{
		/// <summary>
		/// Formatted by CheckArgumentType with the expected BlockDiagramObjectType.
		/// </summary>
		internal static readonly string IdentifierExceptionMessage = "Identifier here must be {0}";
		IReadOnlyDictionary<DebugIndex, Uid> _nodeAfterDebugIndexToNodeUid;
		IReadOnlyDictionary<SignalIndex, SignalInfo> _signalIndexToSignalInfo;
		IReadOnlyDictionary<Uid, DebugIndex> _nodeUidToBeforeDebugIndex;
		IReadOnlyDictionary<Uid, string> _sourceUidToStringIdentifier;
		IReadOnlyDictionary<Uid, WireInfo> _signalUidToWireInfo;

		public NativeDebugMaps(IDictionary<DebugIndex, Uid> nodeAfterDebugIndexToNodeUid,
			IDictionary<SignalIndex, SignalInfo> signalIndexToSignalInfo, IDictionary<Uid, DebugIndex> nodeUidToBeforeDebugIndex,
			IDictionary<Uid, string> sourceUidToStringIdentifier, IDictionary<Uid, WireInfo> signalUidToWireInfo)
		{
			// Each argument must also implement IReadOnlyDictionary with the same type parameters,
			// as Dictionary does; otherwise the as cast stores null and later lookups fail.
			_nodeAfterDebugIndexToNodeUid = nodeAfterDebugIndexToNodeUid as IReadOnlyDictionary<DebugIndex, Uid>;
			_signalIndexToSignalInfo = signalIndexToSignalInfo as IReadOnlyDictionary<SignalIndex, SignalInfo>;
			_nodeUidToBeforeDebugIndex = nodeUidToBeforeDebugIndex as IReadOnlyDictionary<Uid, DebugIndex>;
			_sourceUidToStringIdentifier = sourceUidToStringIdentifier as IReadOnlyDictionary<Uid, string>;
			_signalUidToWireInfo = signalUidToWireInfo as IReadOnlyDictionary<Uid, WireInfo>;
		}

		/// <summary>
		/// Resolves the identifier to a uid, then tests the node maps before the wire map. A uid
		/// present in both is therefore reported as a Node.
		/// </summary>
		public BlockDiagramObjectType GetBlockDiagramObjectType(string identifier)
		{
			var sourceUid = GetSourceUidFromStringIdentifier(identifier);
			if (string.IsNullOrEmpty(identifier) || !sourceUid.HasValue)
			{
				return BlockDiagramObjectType.Unknown;
			}
			else if (_nodeUidToBeforeDebugIndex.ContainsKey(sourceUid.Value) || GetNodeAfterDebugIndexFromNodeUid(sourceUid.Value).HasValue)
			{
				// Nodes are tested before wires, so a uid found in both node and wire maps is a
				// Node. A node needs only one of its two debug indexes to count.
				return BlockDiagramObjectType.Node;
			}
			else if (_signalUidToWireInfo.ContainsKey(sourceUid.Value))
			{
				// A wire counts as a Signal only when its source terminal also appears in the
				// signal index map; otherwise it falls through to Unknown.
				if (GetAfterDebugIndexFromSourceTerminalUid(_signalUidToWireInfo[sourceUid.Value].SourceTerminalUid).HasValue)
				{
					return BlockDiagramObjectType.Signal;
				}
			}

			return BlockDiagramObjectType.Unknown;
		}

		public DebugIndex GetNodeBeforeDebugIndex(string identifier)
		{
			CheckArgumentType(identifier, BlockDiagramObjectType.Node);
			var nodeUid = GetValueOrThrow(GetSourceUidFromStringIdentifier(identifier));
			if (_nodeUidToBeforeDebugIndex.ContainsKey(nodeUid))
			{
				return _nodeUidToBeforeDebugIndex[nodeUid];
			}
			else
			{
				// Without a stored before index, one is derived from the after index minus one: an
				// after index of 7 gives 6.
				return new DebugIndex(GetValueOrThrow(GetNodeAfterDebugIndexFromNodeUid(nodeUid)).Value - 1);
			}
		}

		public DebugIndex GetNodeAfterDebugIndex(string identifier)
		{
			CheckArgumentType(identifier, BlockDiagramObjectType.Node);
			var nodeUid = GetValueOrThrow(GetSourceUidFromStringIdentifier(identifier));
			return GetValueOrThrow(GetNodeAfterDebugIndexFromNodeUid(nodeUid));
		}

		public DebugIndex GetSignalDebugIndex(string identifier)
		{
			CheckArgumentType(identifier, BlockDiagramObjectType.Signal);
			var signalUid = GetValueOrThrow(GetSourceUidFromStringIdentifier(identifier));
			// The indexer finds the uid because CheckArgumentType has already confirmed it is in
			// the wire map.
			WireInfo wireInfo = _signalUidToWireInfo[signalUid];
			return GetValueOrThrow(GetAfterDebugIndexFromSourceTerminalUid(wireInfo.SourceTerminalUid));
		}

		public SignalIndex GetSignalIndex(string identifier)
		{
			CheckArgumentType(identifier, BlockDiagramObjectType.Signal);
			var signalUid = GetValueOrThrow(GetSourceUidFromStringIdentifier(identifier));
			var nextUid = _signalUidToWireInfo[signalUid].SourceTerminalUid;
			return GetValueOrThrow(GetSignalIndexFromSourceTerminalUid(nextUid));
		}

		public string GetBreakingIdentifier(DebugIndex debugIndex, BreakObjectType breakObjectType)
		{
			string identifier;
			Uid? nodeUid;
			// Maps the debug index to a node uid and then to that node's identifier. It returns
			// null if either step misses; breakObjectType is not consulted.
			if (_nodeAfterDebugIndexToNodeUid.TryGetValue(debugIndex, out Uid nodeUidTemp))
			{
				nodeUid = nodeUidTemp;
			}
			else
			{
				nodeUid = null;
			}

			if (nodeUid.HasValue && _sourceUidToStringIdentifier.TryGetValue(nodeUid.Value, out identifier))
			{
				return identifier;
			}

			return null;
		}

		public string GetProbeAndHighlightingIdentifier(SignalIndex signalIndex)
		{
			SignalInfo signalInfo;
			bool gotValue = _signalIndexToSignalInfo.TryGetValue(signalIndex, out signalInfo);
			if (!gotValue)
			{
				return null;
			}

			// The chain runs from signal index to source terminal uid, then to the uid of the wire
			// leaving that terminal, then to the wire's identifier.
			Uid? signalUid = GetSignalUidFromSourceTerminalUid(signalInfo.SourceTerminalUid);
			string identifier;
			if (gotValue && signalUid.HasValue && _sourceUidToStringIdentifier.TryGetValue(signalUid.Value, out identifier))
			{
				return identifier;
			}

			return null;
		}

		public IReadOnlyList<SignalIndex> GetNodeInputSignalIndexes(DebugIndex nodeDebugIndex)
		{
			Uid nodeUid;
			if (_nodeAfterDebugIndexToNodeUid.TryGetValue(nodeDebugIndex, out nodeUid))
			{
				// Collects every wire whose destination list contains the node and looks up its
				// signal index through its source terminal. A wire with no signal index trips the
				// assertion in GetValueOrThrow.
				List<SignalIndex> signalIndexes = _signalUidToWireInfo.Where(pair => pair.Value.DestinationNodeUids.Contains(nodeUid))
					.Select(pair => GetValueOrThrow(GetSignalIndexFromSourceTerminalUid(pair.Value.SourceTerminalUid))).ToList();
				if (signalIndexes.Any())
				{
					return signalIndexes;
				}
			}

			// Returns null rather than an empty list both for an unknown debug index and for a
			// node with no input wires.
			return  null;
		}

		public string GetPrecedentNodeIdentifier(string identifier)
		{
			CheckArgumentType(identifier, BlockDiagramObjectType.Node);
			// The precedent is the node whose after index equals this node's before index. The
			// indexers throw KeyNotFoundException when there is no such node or it has no
			// identifier.
			var beforeDebugIndex = GetNodeBeforeDebugIndex(identifier);
			Uid uid = _nodeAfterDebugIndexToNodeUid[beforeDebugIndex];
			return _sourceUidToStringIdentifier[uid];
		}

		private void CheckArgumentType(string identifier, BlockDiagramObjectType type)
		{
			// Every public query except the classifier and the index-to-identifier lookups starts
			// here. A mismatch throws ArgumentException before any lookup runs.
			if (this.GetBlockDiagramObjectType(identifier) != type)
			{
				throw new ArgumentException(string.Format(CultureInfo.InvariantCulture, IdentifierExceptionMessage, type));
			}
		}

		private Uid? GetSourceUidFromStringIdentifier(string identifier)
		{
			// Scans all identifiers and matches on the parsed ExtraInfo, not on the whole string,
			// taking the first uid that matches.
			IEnumerable<Uid> sourceUidEnumerable = _sourceUidToStringIdentifier
				.Where(pair => IsExtraInfoEqual(pair.Value, identifier))
				.Select(pair => pair.Key);
			return GetFirstElementOrNull(sourceUidEnumerable);
		}

		private static bool IsExtraInfoEqual(string sourceIdentifier, string sourceIdentifierToCompare)
		{
			ExtendedQualifiedName sourceIdentifierExtendedName = ExtendedQualifiedNameHelper.ParseDfirRootNameFromRuntimeString(sourceIdentifier);
			ExtendedQualifiedName sourceIdentifierToCompareExtendedName = ExtendedQualifiedNameHelper.ParseDfirRootNameFromRuntimeString(sourceIdentifierToCompare);
			// Only ExtraInfo decides the match. Two identifiers with equal ExtraInfo but different
			// encoded names still match, and the mismatch is only logged.
			bool isExtraInfoEqual = sourceIdentifierExtendedName.ExtraInfo == sourceIdentifierToCompareExtendedName.ExtraInfo;
			if(isExtraInfoEqual && FunctionNameEncoding.Encode(sourceIdentifierExtendedName.Name) != FunctionNameEncoding.Encode(sourceIdentifierToCompareExtendedName.Name))
			{
				Log.ReportError("Why do we get two different vi(" +
					FunctionNameEncoding.Encode(sourceIdentifierExtendedName.Name) + ", " + FunctionNameEncoding.Encode(sourceIdentifierToCompareExtendedName.Name) + 
					") under one debug map.");
			}
			return isExtraInfoEqual;
		}

		private DebugIndex? GetNodeAfterDebugIndexFromNodeUid(Uid uid)
		{
			var debugIndexEnumerable = _nodeAfterDebugIndexToNodeUid
				.Where(pair => pair.Value == uid)
				.Select(pair => pair.Key);
			return GetFirstElementOrNull(debugIndexEnumerable);
		}

		private DebugIndex? GetAfterDebugIndexFromSourceTerminalUid(Uid sourceTerminalUid)
		{
			var debugIndexEnumerable = _signalIndexToSignalInfo
				.Where(pair => pair.Value.SourceTerminalUid == sourceTerminalUid)
				.Select(pair => pair.Value.AfterDebugIndex);
			return GetFirstElementOrNull(debugIndexEnumerable);
		}

		private Uid? GetSignalUidFromSourceTerminalUid(Uid sourceTerminalUid)
		{
			var uidEnumerable = _signalUidToWireInfo
				.Where(pair => pair.Value.SourceTerminalUid == sourceTerminalUid)
				.Select(pair => pair.Key);
			return GetFirstElementOrNull(uidEnumerable);
		}

		private SignalIndex? GetSignalIndexFromSourceTerminalUid(Uid sourceTerminalUid)
		{
			var signalIndexEnumerable = _signalIndexToSignalInfo
				.Where(pair => pair.Value.SourceTerminalUid == sourceTerminalUid)
				.Select(pair => pair.Key);
			return GetFirstElementOrNull(signalIndexEnumerable);
		}

		/// <summary>
		/// Returns null for an empty sequence so callers can test HasValue; callers that need a
		/// value pass the result to GetValueOrThrow.
		/// </summary>
		private T? GetFirstElementOrNull<T>(IEnumerable<T> collection) where T : struct
		{
			if (!collection.Any())
			{
				return null;
			}

			return collection.First();
		}

		private T GetValueOrThrow<T>(T? it) where T : struct
		{
			// After the assertion, reading Value on an empty nullable throws
			// InvalidOperationException.
			Log.Assert(it.HasValue, "Why cound't we find the specified " + typeof(T).ToString() + "?");
			return it.Value;
		}
	}
}
