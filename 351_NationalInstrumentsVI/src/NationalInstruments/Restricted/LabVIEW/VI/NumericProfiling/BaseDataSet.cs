using System;
using System.Collections.Generic;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Restricted.LabVIEW.VI.NumericProfiling
{
    /// <summary>
    /// Base class for F2F implementations of <see cref="INumericProfileDataSet"/>.
    /// </summary>
    public abstract class BaseDataSet
    {
        protected BaseDataSet(int id, string name)
        {
            Id = id;
            Name = name;
            // A negative id gets no presized capacity. A non-negative id reserves room for 10
            // terminals.
            _terminals = new Dictionary<TerminalInformation, ushort>(id >= 0 ? 10 : 0);
            _terminalTypes = new Dictionary<TerminalInformation, ValriTor>();
            _constantTerminalSequentialIds = new HashSet<ushort>();
            _complexTerminalSequentialIds = new HashSet<ushort>();
            _nextTerminalSequentialId = 0;
        }

        /// <summary>
        /// Copy constructor - for use when data cannot be modified in places, but needs another container.
        /// Avoids creation of new containers each time.
        /// </summary>
        /// <param name="sourceDataSet"></param>
        protected BaseDataSet(BaseDataSet sourceDataSet)
        {
            Id = sourceDataSet.Id;
            Name = sourceDataSet.Name;
            // Each collection is copied, so later adds or a Clear on either data set leave the
            // other unchanged.
            _terminalTypes = new Dictionary<TerminalInformation, ValriTor>(sourceDataSet._terminalTypes);
            _terminals = new Dictionary<TerminalInformation, ushort>(sourceDataSet._terminals);
            _constantTerminalSequentialIds = new HashSet<ushort>(sourceDataSet._constantTerminalSequentialIds);
            _complexTerminalSequentialIds = new HashSet<ushort>(sourceDataSet._complexTerminalSequentialIds);
            _nextTerminalSequentialId = sourceDataSet._nextTerminalSequentialId;
        }

        /// <summary>
        /// Name of the data set
        /// </summary>
        public string Name { get; private set; }

        /// <summary>
        /// Id of the data set
        /// </summary>
        public int Id { get; private set; }

        /// <summary>
        /// Returns the <see cref="ValriTor"/> of the data for given <paramref name="terminalName"/> of the given <paramref name="nodeId"/>
        /// for instrumented node.
        /// </summary>
        /// <param name="nodeId"></param>
        /// <param name="terminalName"></param>
        /// <returns><see cref="ValriTor"/> or <see cref="ValriTor.Unset"/></returns>
        public ValriTor GetTerminalType(ContentId nodeId, string terminalName)
        {
            ValriTor returnValue;
            if (_terminalTypes.TryGetValue(new TerminalInformation(nodeId, terminalName), out returnValue))
            {
                return returnValue;
            }
            return ValriTor.Unset;
        }

        /// <summary>
        /// Returns the <see cref="ValriTor"/> of the data for given <paramref name="terminalInformation"/>
        /// for instrumented node.
        /// </summary>
        /// <param name="terminalInformation"></param>
        /// <returns><see cref="ValriTor"/> or <see cref="ValriTor.Unset"/></returns>
        public ValriTor GetTerminalType(TerminalInformation terminalInformation)
        {
            return GetTerminalType(terminalInformation.NodeId, terminalInformation.TerminalName);
        }

        /// <summary>
        /// Adds the terminal mentioned in parameters to the data set.
        /// </summary>
        /// <param name="terminalInformation">Combines nodeId and terminalName</param>
        /// <param name="isComplex">If terminal is a complex value.</param>
        /// <param name="isConstant"></param>
        /// <param name="dataType"></param>
        /// <returns>The sequential id of the terminal in this data set.</returns>
        public ushort AddTerminal(TerminalInformation terminalInformation, bool isComplex, bool isConstant, ValriTor dataType)
        {
            // Checked before taking an id, so a rejected duplicate does not use up a sequential
            // id.
            if (_terminals.ContainsKey(terminalInformation))
                throw new ArgumentException("A terminal with the same information already exists in the data set.");
            // Ids are handed out 0, 1, 2, … in the order terminals are added.
            ushort terminalSequentialId = _nextTerminalSequentialId++;
            _terminals.Add(terminalInformation, terminalSequentialId);
            if (_terminalTypes.ContainsKey(terminalInformation))
            {
                _terminalTypes[terminalInformation] = dataType;
            }
            else
            {
                _terminalTypes.Add(terminalInformation, dataType);
            }
            
            if (isConstant)
            {
                _constantTerminalSequentialIds.Add(terminalSequentialId);
            }
            if (isComplex)
            {
                _complexTerminalSequentialIds.Add(terminalSequentialId);
            }
            return terminalSequentialId;
        }

        /// <summary>
        /// Returns true if the given sequential id is a valid observed index
        /// </summary>
        public bool IsValid(ushort terminalSequentialId) => terminalSequentialId < _nextTerminalSequentialId;

        /// <summary>
        /// Returns true as constant values will be logged only once
        /// Does not mean that it is something that will be strictly constant in the run
        /// </summary>
        public bool IsConstant(ushort terminalSequentialId) => _constantTerminalSequentialIds.Contains(terminalSequentialId);

        /// <summary>
        /// Returns true if the terminal has complex data
        /// </summary>
        public bool IsComplex(ushort terminalSequentialId) => _complexTerminalSequentialIds.Contains(terminalSequentialId);

        /// <summary>
        /// returns all terminals of the instrumented node
        /// </summary>
        public IEnumerable<TerminalInformation> Terminals => _terminals.Keys;

        /// <summary>
        /// Returns number of total terminals across all instrumented nodes in this data set
        /// </summary>
        public int TerminalCount => _terminals.Count;

        /// <summary>
        /// returns sequential Ids of all terminals of the instrumented node
        /// </summary>
        public IEnumerable<ushort> TerminalSequentialIds => _terminals.Values;

        /// <summary>
        /// Gets the terminal sequential id for the terminal at given EventProbe and terminalName.
        /// </summary>
        public ushort GetTerminalSequentialId(ContentId nodeId, string terminalName)
        {
            return GetTerminalSequentialId(new TerminalInformation(nodeId, terminalName));
        }

        /// <summary>
        /// Gets the terminal sequential id for the terminal at given EventProbe and terminalName.
        /// </summary>
        public ushort GetTerminalSequentialId(TerminalInformation terminalInformation) => _terminals[terminalInformation];

        /// <summary>
        /// Returns true if this data set contains the terminal at given location.
        /// </summary>
        public bool Contains(ContentId nodeId, string terminalName) => Contains(new TerminalInformation(nodeId, terminalName));

        /// <summary>
        /// Returns true if this data set contains the terminal at given location.
        /// </summary>
        public bool Contains(TerminalInformation terminalInformation) => _terminals.ContainsKey(terminalInformation);

        /// <summary>
        /// Implementation of <see cref="INumericProfileData.HasDataFor(TerminalInformation)"/> 
        /// </summary>
        public bool HasDataFor(ContentId nodeId, string terminalName) => HasDataFor(new TerminalInformation(nodeId, terminalName));

        /// <summary>
        /// Implementation of <see cref="INumericProfileData.HasDataFor(ushort)"/>
        /// </summary>
        public bool HasDataFor(TerminalInformation terminalInformation) => Contains(terminalInformation) && CountFor(terminalInformation) > 0;

        /// <summary>
        /// Implementation of <see cref="INumericProfileData.CountFor(ushort)"/>
        /// </summary>
        public long CountFor(ContentId nodeId, string terminalName) => CountFor(new TerminalInformation(nodeId, terminalName));

        /// <summary>
        /// Implementation of <see cref="INumericProfileData.CountFor(ushort)"/>
        /// </summary>
        public long CountFor(TerminalInformation terminalInformation)
        {
            var terminalSequentialId = GetTerminalSequentialId(terminalInformation);
            return CountFor(terminalSequentialId);
        }

        /// <summary>
        /// Implementation of <see cref="INumericProfileData.CountOfDoublesFor(ushort)"/> 
        /// </summary>
        public long CountOfDoublesFor(ContentId nodeId, string terminalName) => CountOfDoublesFor(new TerminalInformation(nodeId, terminalName));

        /// <summary>
        /// Implementation of <see cref="INumericProfileData.CountOfDoublesFor(ushort)"/> 
        /// </summary>
        public long CountOfDoublesFor(TerminalInformation terminalInformation)
        {
            var terminalSequentialId = GetTerminalSequentialId(terminalInformation);
            return CountOfDoublesFor(terminalSequentialId);
        }

        /// <summary>
        /// Implementation of <see cref="INumericProfileData.CountOfDoublesFor(ushort)"/> 
        /// </summary>
        public long CountOfDoublesFor(ushort terminalSequentialId)
        {
            long countOfValues = CountFor(terminalSequentialId);
            if (!IsComplex(terminalSequentialId))
            {
                return countOfValues;
            }
            // A complex value counts as two doubles. For example, 5 complex values give 10.
            return 2 * countOfValues;
        }


        /// <summary>
        /// Clears all the data from all the group
        /// </summary>
        /// <remarks>To be called by derived class's clear method only.</remarks>
        public virtual void Clear()
        {
            // The counter is reset below, so ids restart at 0 after Clear. Id and Name are kept.
            _terminals.Clear();
            _constantTerminalSequentialIds.Clear();
            _complexTerminalSequentialIds.Clear();
            _nextTerminalSequentialId = 0;
            _terminalTypes.Clear();
        }

        /// <summary>
        /// Number of values recorded for the terminal. The counts of doubles above are derived from
        /// it.
        /// </summary>
        public abstract long CountFor(ushort terminalSequentialId);

        #region Members

        private readonly Dictionary<TerminalInformation, ushort> _terminals;
        private ushort _nextTerminalSequentialId;
        private readonly HashSet<ushort> _constantTerminalSequentialIds;
        private readonly HashSet<ushort> _complexTerminalSequentialIds;
        private readonly Dictionary<TerminalInformation, ValriTor> _terminalTypes;

        #endregion
    }
}
