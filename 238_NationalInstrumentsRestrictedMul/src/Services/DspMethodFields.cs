/*
 * Takes a one-time snapshot of a DSP diagram model's execution time, initiation interval, design
 * clock frequency, per-port data and parameter configurations, and gives the snapshot value
 * equality so it can be compared through IMethodAttributeComparable. The constructor is the only
 * place state is written, and it reads everything from the model in one pass. Equality and hashing
 * then walk the same fields: the timing objects by reference, the frequency by value, the maps by
 * key and value, and the port names in order.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.Restricted.MultirateDiagram.Interfaces.Dfir;
using NationalInstruments.Restricted.MultirateDiagram.Interfaces.DocumentModel;
using NationalInstruments.Restricted.MultirateDiagram.SourceModel;
using NationalInstruments.DataTypes;
using NationalInstruments.LabVIEW.DspDiagram.DocumentModel.Core;

namespace NationalInstruments.Restricted.MultirateDiagram.Services
{
	public partial class DspMethodFields : IMethodAttributeComparable
	{
		/// <summary>
		/// With a null model every field keeps its default: both timing objects are null, the
		/// frequency is 0 and AllParameterConfigurations is null, while the port maps and the name
		/// list are empty but not null.
		/// </summary>
		public DspMethodFields(DspDiagramModel dspModel)
		{
			if(dspModel != null)
			{
				this._executionTime = dspModel.DiagramExecutionTime;
				this._initiationInterval = dspModel.DiagramInitiationInterval;
				this._designClockFrequency = dspModel.DesignClockFrequencyHertz;
				this._allParameterConfigurations = dspModel.EnumerateAllParameterConfigurations();
				// Port names keep PortCompileData order, and Equals relies on that order because
				// it compares PortNames as a sequence; a name seen twice makes the Dictionary.Add
				// calls below throw.
				this._portNames.AddRange(dspModel.PortCompileData.Select(p => p.Name));
				foreach (var name in _portNames)
				{
					this._portTokenCounts.Add(name, dspModel.PortTokenCount(name));
					this._portIdentifiers.Add(name, dspModel.PortIdentifier(name));
					// Only parameter ports get a domain-values entry, so ParameterPortDomainValues
					// can hold fewer keys than PortNames.
					if (dspModel.IsParameterPort(name))
					{
						this._parameterPortDomainValues[name] = dspModel.ParameterPortDomainValues(name);
					}
				}
			}
		}
		
		#region Properties
		
		public IExecutionTime ExecutionTime { get { return _executionTime; } }
		public IInitiationInterval InitiationInterval { get { return _initiationInterval; } }
		public ulong DesignClockFrequency { get { return _designClockFrequency; } }
		/// <summary>
		/// These properties hand out the live field collections, so a caller that changes them also
		/// changes what Equals and GetHashCode see.
		/// </summary>
		public Dictionary<string, ITokenCount> PortTokenCounts { get { return _portTokenCounts; } }
		public Dictionary<string, IEnumerable<int>> ParameterPortDomainValues { get { return _parameterPortDomainValues; } }
		public Dictionary<string, ContentId> PortIdentifiers { get { return _portIdentifiers; } }
		public IDictionary<int, IDictionary<ContentId, int>> AllParameterConfigurations
		{
			get{ return _allParameterConfigurations;}
		}
		public IEnumerable<string> PortNames
		{
			get {return _portNames;}
		}
		#endregion
		
		#region Equals and Hashcode
		/// <summary>
		/// Checks stop at the first mismatch. The timing objects are compared by reference, so two
		/// distinct objects holding the same values still make the snapshots unequal.
		/// </summary>
		private bool Equals(DspMethodFields other)
		{
			if (other == null) { return false; }
			if (ReferenceEquals(this, other)) { return true; }

			if (!ReferenceEquals(InitiationInterval, other.InitiationInterval)) { return false; }
			if (!ReferenceEquals(ExecutionTime, other.ExecutionTime)) { return false; }
			if (DesignClockFrequency != other.DesignClockFrequency) { return false; }
			if (!DictionaryEquals(PortTokenCounts, other.PortTokenCounts)) { return false; }
			if (!DictionaryEquals(ParameterPortDomainValues, other.ParameterPortDomainValues)) { return false; }
			if (!DictionaryEquals(PortIdentifiers, other.PortIdentifiers)) { return false; }
			// The two configuration maps match here only if both are null or both are set.
			if ((AllParameterConfigurations == null) != (other.AllParameterConfigurations == null)) { return false; }
			if (AllParameterConfigurations != null && other.AllParameterConfigurations != null)
			{
				// Each configuration key must exist on both sides with an equal inner map; for
				// example, keys {1, 2} against keys {1, 3} fail at key 2.
				if (AllParameterConfigurations.Count != other.AllParameterConfigurations.Count) { return false; }
				foreach(var key in AllParameterConfigurations.Keys)
				{
					if (!other.AllParameterConfigurations.ContainsKey(key)) { return false;}
					if (!DictionaryEquals(AllParameterConfigurations[key], other.AllParameterConfigurations[key])) { return false;}
				}
			}
			if (!PortNames.SequenceEqual(other.PortNames)) { return false; }
			return true;
		}

		/// <summary>
		/// Whether two maps hold the same keys with equal values (a sequence of ints by its items).
		/// </summary>
		private static bool DictionaryEquals<TKey, TValue>(IDictionary<TKey, TValue> first, IDictionary<TKey, TValue> second)
		{
			// A shared reference, including both maps being null, counts as equal before any
			// counting. Values that are both int sequences are compared item by item in order, so
			// [1, 2] equals another list [1, 2] but not [2, 1]. All other values go through the
			// static object.Equals.
			if (ReferenceEquals(first, second)) { return true; }
			if (first == null || second == null || first.Count != second.Count) { return false; }
			foreach (var pair in first)
			{
				TValue otherValue;
				if (!second.TryGetValue(pair.Key, out otherValue)) { return false; }
				var sequence = pair.Value as IEnumerable<int>;
				var otherSequence = otherValue as IEnumerable<int>;
				if (sequence != null && otherSequence != null ? !sequence.SequenceEqual(otherSequence) : !Equals(pair.Value, otherValue)) { return false; }
			}
			return true;
		}

		public override bool Equals(object obj)
		{
			if (ReferenceEquals(this, obj)) { return true; }
			if (obj == null) { return false; }
			// Requiring the exact runtime type means that an instance of a derived type never
			// equals an instance of this type.
			if (obj.GetType() != this.GetType()) { return false; }
			return Equals((DspMethodFields)obj);
		}

		public override int GetHashCode()
		{
			// Each field is folded in as hash = hash * 397 ^ next, starting from the execution
			// time's hash or 0. For example, with an execution time hash of 1 and a null
			// initiation interval, the second step gives 397.
			var hashCode = _executionTime != null ? _executionTime.GetHashCode() : 0;
			hashCode = (hashCode * 397) ^ (_initiationInterval != null ? _initiationInterval.GetHashCode() : 0);
			hashCode = (hashCode * 397) ^ (_designClockFrequency.GetHashCode());

			// Null token counts are skipped, but their port names still contribute to the hash.
			foreach (var portInfo in PortTokenCounts)
			{
				hashCode = (hashCode * 397) ^ (portInfo.Key.GetHashCode());
				if (portInfo.Value != null)
				{
					hashCode = (hashCode * 397) ^ (portInfo.Value.GetHashCode());
				}
			}

			foreach (var portInfo in ParameterPortDomainValues)
			{
				hashCode = (hashCode * 397) ^ (portInfo.Key.GetHashCode());
				if (portInfo.Value != null)
				{
					hashCode = (hashCode * 397) ^ (portInfo.Value.GetHashCode());
				}
			}

			foreach (var portInfo in PortIdentifiers)
			{
				hashCode = (hashCode * 397) ^ (portInfo.Key.GetHashCode());
				hashCode = (hashCode * 397) ^ (portInfo.Value.GetHashCode());
			}

			if (AllParameterConfigurations != null)
			{
				foreach (var parameterConfigInfo in AllParameterConfigurations)
				{
					hashCode = (hashCode * 397) ^ (parameterConfigInfo.Key.GetHashCode());
					if (parameterConfigInfo.Value != null)
					{
						foreach (var configInfo in parameterConfigInfo.Value)
						{
							hashCode = (hashCode * 397) ^ (configInfo.Key.GetHashCode());
							hashCode = (hashCode * 397) ^ (configInfo.Value.GetHashCode());
						}
					}
				}
			}
			foreach (var name in PortNames)
			{
				hashCode = (hashCode * 397) ^ (name.GetHashCode());
			}
			return hashCode;
		}
		#endregion
		
		#region IMethodAttributeComparable Members
		/// <summary>
		/// Any implementation that is not a DspMethodFields becomes null through the cast and so
		/// compares as unequal.
		/// </summary>
		public bool Equals(IMethodAttributeComparable other)
		{
			return Equals(other as DspMethodFields);
				
		}
		#endregion

        #region Fields
        /// <summary>
        /// All fields are readonly and set only in the constructor. The collections below are
        /// created here so they are never null, while _allParameterConfigurations stays null for a
        /// null model.
        /// </summary>
        private readonly IExecutionTime _executionTime;
		private readonly IInitiationInterval _initiationInterval;
		private readonly ulong _designClockFrequency;
		private readonly Dictionary<string, ITokenCount> _portTokenCounts = new Dictionary<string, ITokenCount>();
		private readonly Dictionary<string, IEnumerable<int>> _parameterPortDomainValues = new Dictionary<string, IEnumerable<int>>();
		private readonly Dictionary<string, ContentId> _portIdentifiers = new Dictionary<string, ContentId>();
		private readonly IDictionary<int, IDictionary<ContentId, int>> _allParameterConfigurations;
		private readonly List<string> _portNames = new List<string>();
		#endregion
	}
}
