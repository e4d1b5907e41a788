using System;
using System.Collections.Generic;
namespace NationalInstruments.Restricted.LabVIEW.VI.NumericProfiling
{
	using NationalInstruments.DataTypes;
	
	/// <summary>
	/// Base class for data sets in the numeric profiling namespace
	/// </summary>
	public abstract class BaseDataSet
	{
		/// <summary>
		/// Maps each terminal to its id. Ids come from _nextTerminalId, start at 0 and increase by
		/// one per added terminal.
		/// </summary>
		private readonly Dictionary<TerminalInformation, int> _terminals;
		private int _nextTerminalId;
		/// <summary>
		/// These sets hold the ids of terminals flagged constant or complex when they were added.
		/// </summary>
		private readonly HashSet<int> _constantTerminalIds;
		private readonly HashSet<int> _complexTerminalIds;

		/// <summary>
		/// Types are kept in a separate map keyed by the same terminal information.
		/// </summary>
		private readonly Dictionary<TerminalInformation, ValriTor>
            _terminalTypes;

		/// <summary>
		/// Returns the number of data measured for a given terminal id.
		/// Used to compute an offset into the data.
		/// </summary>
		public abstract long CountFor(int terminalId);

		/// <summary>
		/// Creates a new data set
		/// </summary>
		/// <param name="id">The id of the data set</param>
		/// <param name="name">A human readable name for the data set.
		/// Should not be taken as unique since probably taken from the VI name.
		/// Some accessors will return a string name instead of an id</param>
		protected BaseDataSet(int id, string name)
		{
			this.Id = id;
			this.Name = name;
			
			// A negative id marks an invalid data set, which starts with no preallocated capacity.
			// A valid one preallocates room for 10 terminals. This is only capacity, not a limit.
			int initialFieldSize = id >= 0 ? 10 : 0;
			this._terminals = new Dictionary<TerminalInformation, int>(initialFieldSize);
			this._terminalTypes = new Dictionary<TerminalInformation, ValriTor>();
			this._constantTerminalIds = new HashSet<int>();
			this._complexTerminalIds = new HashSet<int>();
			
			this._nextTerminalId = 0;
		}

		/// <summary>
		/// This creates a new data set that duplicates the SourceDataSet
		/// using a copy constructor.
		/// </summary>
		/// <param name="sourceDataSet">The dataset to copy</param>
		protected BaseDataSet(BaseDataSet sourceDataSet)
		{
			this.Id = sourceDataSet.Id;
			this.Name = sourceDataSet.Name;

			this._terminals = new Dictionary<TerminalInformation, int>(sourceDataSet._terminals.Count);
			// Each collection is a new instance, so adding to or clearing the copy does not change
			// the source.
			this._terminalTypes = new Dictionary<TerminalInformation, ValriTor>(sourceDataSet._terminalTypes);

			this._terminals = new Dictionary<TerminalInformation, int>(sourceDataSet._terminals);
			this._constantTerminalIds = new HashSet<int>(sourceDataSet._constantTerminalIds);
			this._complexTerminalIds = new HashSet<int>(sourceDataSet._complexTerminalIds);
			
			// Copying the counter lets new terminals in the copy continue the numbering. For
			// example, a source with 3 terminals means the copy's next AddTerminal returns 3.
			this._nextTerminalId = sourceDataSet._nextTerminalId;
		}

		/// <summary>
		/// An integer greater than or equal to 0, if valid, negative if not.
		/// </summary>
		public int Id
		{
			get;
			private set;
		}

		/// <summary>
		/// A name, perhaps one partially based on the Id.
		/// typically created after a VI establishing the name of the data set.
		/// </summary>
		public string Name
		{
			get;
			private set;
		}

		/// <summary>
		/// Given a terminal returns the type of the terminal.
		/// </summary>
		public ValriTor GetTerminalType(uint nodeId, string terminalName)
		{
			ValriTor type;
			// An unknown terminal yields ValriTor.Unset instead of throwing.
			if (this._terminalTypes
				.TryGetValue(
					new TerminalInformation(nodeId, terminalName),
					out type))
			{
				return type;
			}
			return ValriTor.Unset;
		}

		/// <summary>
		/// Given a terminal returns the type of the terminal.
		/// </summary>
		public ValriTor GetTerminalType(TerminalInformation terminalInformation)
		{
			return this.GetTerminalType(terminalInformation.NodeId, terminalInformation.TerminalName);
		}

		/// <summary>
		/// Adds another terminal for measurement into the data set.
		/// but does not receive any data.  Terminals are identified
		/// by a nodeID, the unique opaque identifier a node (such as an operator node)
		/// and a terminalName identifying a specific output of that node.
		/// Consecutive ids are assigned for each terminal added.
		/// </summary>
		/// <param name="terminalInformation">
		/// The information uniquely identifying the terminal.
		/// </param>
		/// <param name="isComplex">
		/// false for real terminals, true for datatypes
		/// whose underlying representation supports complex types.
		/// </param>
		/// <param name="isConstant">
		/// False if the terminal is computed, true for constant values created on the block
		/// diagram
		/// </param>
		/// <param name="dataType">The type being collected by the terminal.</param>
		/// <returns>The terminal id associated with new data set terminal.</returns>
		public int AddTerminal(TerminalInformation terminalInformation, bool isComplex, bool isConstant, ValriTor dataType)
		{
            // A duplicate throws ArgumentException before an id is taken, so the counter is
            // unchanged.
            if (this._terminals.ContainsKey(terminalInformation))
                throw new ArgumentException("A terminal with the same information already exists in the data set.");

			// Post-increment: the first terminal gets 0, the second 1, and so on.
			int terminalId = this._nextTerminalId++;
			this._terminals.Add(terminalInformation, terminalId);
		    // Overwrites any type already stored for this terminal instead of throwing.
		    if (this._terminalTypes.ContainsKey(terminalInformation))
		    {
		        this._terminalTypes[terminalInformation] = dataType;
		    }
		    else
		    {
		        this._terminalTypes.Add(terminalInformation, dataType);
		    }
			if (isConstant)
			{
				this._constantTerminalIds.Add(terminalId);
			}

			if (isComplex)
			{
				this._complexTerminalIds.Add(terminalId);
			}

			return terminalId;
		}

		/// <summary>
		/// Determines if the given terminal id is assigned
		/// to an actual terminal in the dataset.
		/// Terminal ids are assigned sequentially by
		/// <see cref="AddTerminal(TerminalInformation, bool, bool, ValriTor)"/>.
		/// Terminals cannot be removed, so if a terminal id
		/// has been successfully returned by AddTerminal then
		/// IsValid(terminalId) will return true.
		/// </summary>
		/// <param name="terminalId">
		/// The id provided by a successful call to
		/// AddTerminal</param>
		/// <returns>true if the terminalId is valid for this dataset.</returns>
		public bool IsValid(int terminalId)
		{
			// Valid ids are 0 up to but not including _nextTerminalId. For example, after 3 adds,
			// ids 0 to 2 are valid and 3 is not. After Clear, no id is valid.
			return 0 <= terminalId && terminalId < this._nextTerminalId;
		}

		/// <summary>
		/// Indicates if the terminal represents
		/// data on the block diagram, as opposed to
		/// test data.
		/// Especially important because scalar constants do not
		/// have the same data calculation formulae as runtime
		/// scalars.
		/// </summary>
		/// <returns>true if the given terminal is a constant terminal.</returns>
		public bool IsConstant(int terminalId)
		{
			return this._constantTerminalIds.Contains(terminalId);
		}

		/// <summary>
		/// Indicates if the terminal contains complex data, so
		/// double the data and double the memory are needed to
		/// represent the terminal's data.
		/// </summary>
		/// <returns>true if the given terminal is a complex terminal.</returns>
		public bool IsComplex(int terminalId)
		{
			return this._complexTerminalIds.Contains(terminalId);
		}

		/// <summary>
		/// Enumerates all the <see cref="TerminalInformation"/>s in the dataset.
		/// </summary>
		public IEnumerable<TerminalInformation> Terminals
		{
			get
			{
				// This is a live view of the dictionary's keys. Adding a terminal while
				// enumerating it throws.
				return this._terminals.Keys;
			}
		}

		/// <summary>
		/// The number of terminals that can have data added to the dataset.
		/// </summary>
		public int TerminalCount
		{
			get
			{
				return this._terminals.Count;
			}
		}

		/// <summary>
		/// Enumerates all the terminal ids in the dataset.
		/// </summary>
		public IEnumerable<int> TerminalIds
		{
			get
			{
				return this._terminals.Values;
			}
		}

		/// <summary>
		/// Returns the terminal id associated with
		/// the given node and terminal name.
		/// The terminal must exist,
		/// e.g. <see cref="HasDataFor"/> must be true.
		/// </summary>
		/// <param name="nodeId">ID of the node that contains the terminal.</param>
		/// <param name="terminalName">The name of the terminal.</param>
		/// <returns>The terminal id associated with the given terminal.</returns>
		public int GetTerminalId(uint nodeId, string terminalName)
		{
			return this.GetTerminalId(
				new TerminalInformation(nodeId, terminalName));
		}

		/// <summary>
		/// Returns the terminal id associated with
		/// the given terminal information. The terminal must exist,
		/// e.g. <see cref="HasDataFor"/> must be true.
		/// </summary>
		/// <param name="terminalInformation">The information identifying
		/// the terminal.</param>
		/// <returns>The terminal id associated with the given terminal.</returns>
		public int GetTerminalId(TerminalInformation terminalInformation)
		{
			// The indexer throws KeyNotFoundException for a terminal that was never added.
			return this._terminals[terminalInformation];
		}

		/// <summary>
		/// Determines if a terminal exists in the dataset with
		/// the given node id (identifying the unique node in the dataflow graph
		/// that contains the terminal) and terminal name (the unique name of the
		/// terminal within the node).
		/// </summary>
		/// <param name="nodeId">The ID of the node whose outputs produce the
		/// terminal.</param>
		/// <param name="terminalName">The identifying name of the terminal
		/// relative to its node.</param>
		/// <returns>true if the terminal exists in the dataset.</returns>
		public bool Contains(uint nodeId, string terminalName)
		{
			return this.Contains(new TerminalInformation(nodeId, terminalName));
		}

		/// <summary>
		/// Determines if a terminal exists in the dataset with
		/// the given <see cref="TerminalInformation"/>.
		/// </summary>
		/// <param name="terminalInformation">The information identifying the terminal.</param>
		/// <returns>true if the terminal has been added to the data set.</returns>
		public bool Contains(TerminalInformation terminalInformation)
		{
			return this._terminals.ContainsKey(terminalInformation);
		}
		
		/// <summary>
		/// Determines if a terminal exists in the dataset and has actual data.
		/// </summary>
		/// <param name="nodeId">ID of node to search for.</param>
		/// <param name="terminalName">Name of terminal to search for.</param>
		/// <returns>true if the terminal exists and has data.</returns>
		public bool HasDataFor(uint nodeId, string terminalName)
		{
			return this.HasDataFor(new TerminalInformation(nodeId, terminalName));
		}
		
		/// <summary>
		/// Determines if a terminal exists in the dataset and has actual data.
		/// </summary>
		/// <param name="terminalInformation">Information identifying a terminal.</param>
		/// <returns>true if the terminal exists and has data.</returns>
		public bool HasDataFor(TerminalInformation terminalInformation)
		{
			// Contains is checked first because CountFor throws for an unknown terminal.
			return this.Contains(terminalInformation) && this.CountFor(terminalInformation) > 0;
		}
		
		/// <summary>
		/// Counts the actual number of data items collected for a terminal.
		/// </summary>
		/// <param name="nodeId">The ID of the node that contains the desired terminal.</param>
		/// <param name="terminalName">The terminal name to look for.</param>
		/// <returns>The count of data items, where a data item is a single double,
		/// not a complex.</returns>
		public long CountFor(uint nodeId, string terminalName)
		{
			return this.CountFor(new TerminalInformation(nodeId, terminalName));
		}

		/// <summary>
		/// Counts the actual number of data items collected for a terminal.
		/// </summary>
		/// <param name="terminalInformation">The information identifying
		/// the terminal.</param>
		/// <returns>The count of data items, where a data item is a single double,
		/// not a complex.</returns>
		public long CountFor(TerminalInformation terminalInformation)
		{
			// Throws KeyNotFoundException if the terminal is not in the data set.
			int terminalId = this.GetTerminalId(terminalInformation);
			return this.CountFor(terminalId);
		}
		
		/// <summary>
		/// Counts the actual number of 8 byte units of data (double doubles) for
		/// a given terminal
		/// </summary>
		/// <param name="nodeId">The ID of the node that contains the desired terminal.</param>
		/// <param name="terminalName">The terminal name to look for.</param>
		/// <returns>The count of doubles that make up the data of the terminal.
		/// e.g. complex values take twice as much space as real values.</returns>
		public long CountOfDoublesFor(uint nodeId, string terminalName)
		{
			return this.CountOfDoublesFor(new TerminalInformation(nodeId, terminalName));
		}
		
		/// <summary>
		/// Counts the actual number of 8 byte units of data (double doubles) for
		/// a given terminal as represented in this dataset.
		/// </summary>
		/// <param name="terminalInformation">The information identifying
		/// the terminal.</param>
		/// <returns>The count of doubles that make up the data of the terminal.
		/// e.g. complex values take twice as much space as real values.</returns>
		public long CountOfDoublesFor(TerminalInformation terminalInformation)
		{
			int terminalId = this.GetTerminalId(terminalInformation);
			return this.CountOfDoublesFor(terminalId);
		}
		
		/// <summary>
		/// Counts the actual number of 8 byte units of data (double doubles) for
		/// a given terminal
		/// </summary>
		/// <param name="terminalId">The ID of the terminal to look for.</param>
		/// <returns>The count of doubles that make up the data of the terminal.
		/// e.g. complex values take twice as much space as real values.</returns>
		public long CountOfDoublesFor(int terminalId)
		{
			long result = this.CountFor(terminalId);
			// Complex items take two doubles each. For example, 5 complex items give 10, and 5
			// real items give 5.
			return this.IsComplex(terminalId) ? 2L * result : result;
		}
		
		/// <summary>
		/// Removes all terminals and their types from the data set.
		/// </summary>
		public virtual void Clear()
		{
			// The counter is reset as well, so ids restart at 0 and ids handed out earlier are no
			// longer valid.
			this._terminals.Clear();
			this._constantTerminalIds.Clear();
			this._complexTerminalIds.Clear();
			this._nextTerminalId = 0;
			this._terminalTypes.Clear();
		}
	}
}
