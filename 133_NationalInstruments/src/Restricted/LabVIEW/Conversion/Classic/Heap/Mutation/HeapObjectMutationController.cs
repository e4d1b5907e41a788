/*
 * Schedules and runs mutators that bring heap objects up to newer API versions. Add reads the
 * MutationAttribute names on an object's class, keeps the mutators whose target version is above
 * the object's, and records each pairing in two tables: mutator to objects, sorted by target
 * version, and object to mutators. RunAllMutations repeatedly takes the lowest-version mutator and
 * its first object, applies it, raises the object's version and drops the pairing, until no
 * pairings remain. Mutators receive the controller, so they can Add new objects or MarkForRemove
 * existing ones while the run is in progress.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.Conversion.Classic;
using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
using NationalInstruments.Composition;

namespace NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Heap.Mutation
{
	[Export(typeof (HeapObjectMutationController))]
	[PartCreationPolicy(CreationPolicy.Shared)]
	public class HeapObjectMutationController : IHeapObjectMutationController, IPotentialMutationTable
	{
		[Import]
		public ICompositionHost Host { get; set; }

		private readonly SortedDictionary<IMutator, List<BasicObject>> _potentialMutationTable;
		private readonly Dictionary<BasicObject, List<IMutator>> _reverseMutationTable;
		private readonly List<BasicObject> _objectsWaitingForRemoval = new List<BasicObject>();
		private readonly Dictionary<string, IMutator> _mutatorNameMap = new Dictionary<string, IMutator>();

		public HeapObjectMutationController()
		{
			_potentialMutationTable = new SortedDictionary<IMutator, List<BasicObject>>(new MutatorComparer());

			_reverseMutationTable = new Dictionary<BasicObject, List<IMutator>>();
		}

		public bool Remove(BasicObject obj)
		{
			if (_reverseMutationTable.ContainsKey(obj))
			{
				// The list is copied because each Remove call edits the list being iterated.
				foreach (var mutator in _reverseMutationTable[obj].ToList())
				{
					Remove(obj, mutator);
				}

				return true;
			}
			return false;
		}

		/// <summary>
		/// Keeps both tables in step and drops emptied lists, so every list left in the tables is
		/// non-empty, which RunAllMutations checks.
		/// </summary>
		private void Remove(BasicObject obj, IMutator mutator)
		{
			_potentialMutationTable[mutator].Remove(obj);
			if (_potentialMutationTable[mutator].Count == 0)
			{
				_potentialMutationTable.Remove(mutator);
			}

			_reverseMutationTable[obj].Remove(mutator);
			if (_reverseMutationTable[obj].Count == 0)
			{
				_reverseMutationTable.Remove(obj);
			}
		}

		public void RunAllMutations(IMessageLog errorLog)
		{
			_objectsWaitingForRemoval.Clear();

			try
			{
				while (_potentialMutationTable.Count > 0)
				{
					var mutator = _potentialMutationTable.First().Key;
					if (_potentialMutationTable[mutator].Count <= 0)
					{
						throw new InvalidStateException("HeapObjectMutationController assertion failure");
					}
					var obj = _potentialMutationTable[mutator].First();

					if (obj.APIVersion >= mutator.UpdatesToVersion)
					{
						throw new InvalidOperationException("object's current version is newer than or equal to mutator's UpdatesToVersion.  Maybe a previous mutation updated the version too far?");
					}

					if (mutator.NeedsMutation(obj))
					{
						mutator.Mutate(this, obj, errorLog);
					}

					// The version is raised even when NeedsMutation declines, so the pairing is
					// never retried.
					obj.APIVersion = mutator.UpdatesToVersion;

					Remove(obj, mutator);

					// Objects marked for removal lose all their pending pairings before the next
					// step.
					foreach (var waitingForRemoveObj in _objectsWaitingForRemoval)
					{
						Remove(waitingForRemoveObj);
					}
				}
			}
			finally
			{
				// Whether the run ends normally or throws, all pending pairings are dropped.
				_potentialMutationTable.Clear();
				_reverseMutationTable.Clear();
			}
		}

		public bool Add(BasicObject obj)
		{
			// An object already registered is left alone and reported as not added.
			if (_reverseMutationTable.ContainsKey(obj))
			{
				return false;
			}

			var mutatorsRequired = GetMutatorsByAttributes(obj);
			if (mutatorsRequired.Count > 0)
			{
				_reverseMutationTable[obj] = new List<IMutator>();

				foreach (var mutator in mutatorsRequired)
				{
					if (!_potentialMutationTable.ContainsKey(mutator))
					{
						_potentialMutationTable.Add(mutator, new List<BasicObject>());
					}
					_potentialMutationTable[mutator].Add(obj);
					_reverseMutationTable[obj].Add(mutator);
				}

				return true;
			}
			return false;
		}

		/// <summary>
		/// Only registered objects can be marked, and each one at most once.
		/// </summary>
		public bool MarkForRemove(BasicObject obj)
		{
			if (_reverseMutationTable.ContainsKey(obj) && !_objectsWaitingForRemoval.Contains(obj))
			{
				_objectsWaitingForRemoval.Add(obj);
				return true;
			}
			return false;
		}

		private List<IMutator> GetMutatorsByAttributes(BasicObject obj)
		{
			var mutatorList = new List<IMutator>();

			// Look for Attributes on this object
			var customAttrs = obj.GetType().GetCustomAttributes(typeof(MutationAttribute), true) as MutationAttribute[];
			foreach (MutationAttribute mutationAttr in customAttrs)
			{
				var mutatorName = mutationAttr.MutatorName;
				var mutator = GetMutatorFromName(mutatorName);
				if (mutator.UpdatesToVersion > obj.APIVersion)
				{
					mutatorList.Add(mutator);
				}
			}

			return mutatorList;
		}

		private IMutator GetMutatorFromName(string mutatorName)
		{
			if (!_mutatorNameMap.ContainsKey(mutatorName))
			{
				// Mutators are looked up by contract name once and then cached per controller.
				var lvMutator = Host.GetExportedValue<IMutator>(mutatorName);
				_mutatorNameMap[mutatorName] = lvMutator;
			}

			return _mutatorNameMap[mutatorName];
		}

		private class MutatorComparer : IComparer<IMutator>
		{
			/// <summary>
			/// Orders by target version, so older upgrades run first; equal versions fall back to
			/// hash codes so distinct mutators get separate entries.
			/// </summary>
			public int Compare(IMutator x, IMutator y)
			{
				var cmp = x.UpdatesToVersion.CompareTo(y.UpdatesToVersion);
				if (cmp == 0)
				{
					return x.GetHashCode().CompareTo(y.GetHashCode());
				}
				return cmp;
			}
		}
	}
}
