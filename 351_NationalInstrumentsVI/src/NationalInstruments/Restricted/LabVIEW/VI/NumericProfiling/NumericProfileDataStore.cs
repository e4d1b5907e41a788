using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.DataManagement.IO;
using NationalInstruments.VI.FloatToFixed;

namespace NationalInstruments.Restricted.LabVIEW.VI.NumericProfiling
{
    /// <summary>
    /// The numeric profiling data sets of this process, by id. A VI's profiling service creates or loads its data set
    /// here and removes it when profiling is turned off; the compiler's profiling transform finds it by the id the
    /// diagram carries.
    /// </summary>
    public sealed class NumericProfileDataStore
    {
        /// <summary>
        /// The file that maps a recording's VI instances to their ids sits beside the recording, under this suffix.
        /// </summary>
        private const string VIInstanceIdFileSuffix = "_viInstanceIds";

        private readonly Dictionary<int, INumericProfileDataSet> _dataSets = new Dictionary<int, INumericProfileDataSet>();
        private readonly object _lock = new object();

        private NumericProfileDataStore()
        {
        }

        /// <summary>
        /// The data set that holds no data (a service that does not profile, or whose data set was removed).
        /// </summary>
        public static INumericProfileDataSet EmptyDataSet { get; } = new EmptyDataSet();

        /// <summary>
        /// The store of this process.
        /// </summary>
        public static NumericProfileDataStore Instance { get; } = new NumericProfileDataStore();

        /// <summary>
        /// Makes a file data set over the given recording and VI instance id files, with the given terminals.
        /// </summary>
        public static INumericProfileDataSet DataSetFactory(
            int id,
            string name,
            string fileName,
            string viInstanceIdFileName,
            IEnumerable<FloatToFixedTerminal> terminals,
            ICompositionHost host)
        {
            return new FileDataSet(id, name, fileName, viInstanceIdFileName, terminals, host.GetSharedExportedValue<IDataIOProvider>());
        }

        /// <summary>
        /// Creates a data set under a new id and holds it. Only the file write mode records, into
        /// <paramref name="fileName"/>; another mode, or no file name, gives <see cref="EmptyDataSet"/>.
        /// </summary>
        public INumericProfileDataSet CreateDataSet(string name, NumericProfilingMode mode, string fileName, ICompositionHost host)
        {
            return CreateDataSet(name, mode, fileName, Enumerable.Empty<FloatToFixedTerminal>(), host);
        }

        /// <summary>
        /// As <see cref="CreateDataSet(string, NumericProfilingMode, string, ICompositionHost)"/>, with the terminals to record.
        /// </summary>
        public INumericProfileDataSet CreateDataSet(
            string name,
            NumericProfilingMode mode,
            string fileName,
            IEnumerable<FloatToFixedTerminal> terminals,
            ICompositionHost host)
        {
            if (mode != NumericProfilingMode.FileWrite || string.IsNullOrWhiteSpace(fileName))
            {
                return EmptyDataSet;
            }

            lock (_lock)
            {
                int id = 0;
                while (_dataSets.ContainsKey(id))
                {
                    ++id;
                }

                INumericProfileDataSet dataSet = DataSetFactory(id, name, fileName, fileName + VIInstanceIdFileSuffix, terminals, host);
                _dataSets[id] = dataSet;
                return dataSet;
            }
        }

        /// <summary>
        /// Holds a data set made elsewhere (a saved recording loaded again) under its own id.
        /// </summary>
        public void Add(INumericProfileDataSet dataSet)
        {
            lock (_lock)
            {
                _dataSets[dataSet.Id] = dataSet;
            }
        }

        /// <summary>
        /// True when the store holds this data set.
        /// </summary>
        public bool Contains(INumericProfileDataSet dataSet)
        {
            lock (_lock)
            {
                INumericProfileDataSet held;
                return dataSet != null && _dataSets.TryGetValue(dataSet.Id, out held) && ReferenceEquals(held, dataSet);
            }
        }

        /// <summary>
        /// Releases the data set's id, so another VI may use it.
        /// </summary>
        public void Remove(INumericProfileDataSet dataSet)
        {
            lock (_lock)
            {
                if (Contains(dataSet))
                {
                    _dataSets.Remove(dataSet.Id);
                }
            }
        }

        /// <summary>
        /// True when a data set is held under <paramref name="id"/>.
        /// </summary>
        public bool IsValid(int id)
        {
            lock (_lock)
            {
                return _dataSets.ContainsKey(id);
            }
        }

        /// <summary>
        /// The data set held under <paramref name="id"/>, else <see cref="EmptyDataSet"/>.
        /// </summary>
        public INumericProfileDataSet GetDataSet(int id)
        {
            lock (_lock)
            {
                INumericProfileDataSet dataSet;
                return _dataSets.TryGetValue(id, out dataSet) ? dataSet : EmptyDataSet;
            }
        }
    }
}
