/*
 * Tests the numeric profiling reader and the file data set against LargeGroup, an IDataIOProvider
 * that is also its own session and answers only the reads and property lookups. The first test
 * reads the first three values of a grouped datum on a pool thread with a 20-second limit, so a
 * reader that stays blocked fails the test instead of hanging it. The second test adds one
 * terminal to a FileDataSet and checks that the returned id is valid and the next id is not.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using NationalInstruments.Core;
using NationalInstruments.DataManagement.IO;
using NationalInstruments.DataTypes;
using NationalInstruments.Restricted.LabVIEW.VI.NumericProfiling;
using Xunit;

namespace NationalInstruments.VI.Tests
{
    /// <summary>The numeric profiling data set and the reader of its profile file.</summary>
    public class NumericProfilingDataSetTests
    {
        /// <summary>A profile file whose one group holds many values, read one value a call.</summary>
        private sealed class LargeGroup : IDataIOProvider, IDataIOSession
        {
            /// <summary>
            /// The provider and the session are the same object, so NewSession returns it and every
            /// read comes back to this instance.
            /// </summary>
            public IDataIOProvider IOProvider => this;
            public string FilePath => "profile.tdms";
            public bool TreatDataNamesAsChannelNames { get; set; }
            public void Dispose() { }
            public IDataIOSession NewSession(string filePath, FileOpenMode mode = FileOpenMode.Load, PrecisionDateTime? timestamp = null) => this;
            /// <summary>
            /// Each call returns a single value: the value channel gives an array holding the
            /// offset as a double, so offsets 0, 1 and 2 read back as 0.0, 1.0 and 2.0, and any
            /// other channel gives a single int 0. endOfFile is never set to true, so the data
            /// never ends on its own.
            /// </summary>
            public object ReadData(IDataIOSession session, string groupName, string dataName, ValriTor? dataType, long offset, long count, out bool endOfFile)
            {
                endOfFile = false;
                return dataName == TdmsDatasetHelper.ValueChannelName ? new[] { (double)offset } : (object)new[] { 0 };
            }
            /// <summary>
            /// Every requested name is reported as found, and the one value returned is 1000 as an
            /// unsigned long, whatever was asked for.
            /// </summary>
            public void GetProperties(IDataIOSession session, string groupName, string dataName, string[] propNames, out string[] foundPropNames, out object[] propValues)
            {
                foundPropNames = propNames;
                propValues = new object[] { 1000UL };
            }
            /// <summary>
            /// The remaining members throw NotSupportedException, so any call the reader makes to
            /// them fails the test.
            /// </summary>
            public void WriteData(IDataIOSession session, string groupName, string dataName, ValriTor dataType, object value) => throw new NotSupportedException();
            public void SetProperties(IDataIOSession session, string groupName, string dataName, string[] propNames, object[] propValues) => throw new NotSupportedException();
            public void DeleteData(string filePath, string groupName, string dataName) => throw new NotSupportedException();
            public void RenameData(IDataIOSession session, string groupName, string dataName, string newDataName) => throw new NotSupportedException();
            public void RenameGroup(IDataIOSession session, string groupName, string newGroupName) => throw new NotSupportedException();
            public ValriTor GetDataType(IDataIOSession session, string groupName, string dataName) => throw new NotSupportedException();
            public int GetDimensionSize(IDataIOSession session, string groupName, string dataName) => throw new NotSupportedException();
            public IEnumerable<string> GetGroups(IDataIOSession session) => throw new NotSupportedException();
            public IEnumerable<string> GetDataItems(IDataIOSession session, string groupName) => throw new NotSupportedException();
            public IEnumerable<string> GetChannels(IDataIOSession session, string groupName) => throw new NotSupportedException();
            public IEnumerable<string> GetChannels(IDataIOSession session, string groupName, string dataName) => throw new NotSupportedException();
        }

        [Fact]
        public void TakingTheFirstValuesOfALargeGroupReturnsWithoutCancelling()
        {
            var datum = new TdmsGroupedDatum(new RecordId(1, 2), "profile.tdms", new LargeGroup());
            // Take(3) stops enumerating after three values, far short of the 1000 the group
            // reports; running on a pool thread lets Wait put a bound on the time.
            var firstValues = Task.Run(() => datum.Data(CancellationToken.None).Take(3).Select(d => d.Value).ToArray());
            // Wait returns false if the enumeration hasn't finished within 20 seconds, and the
            // message is shown when the assertion fails.
            Assert.True(firstValues.Wait(TimeSpan.FromSeconds(20)), "the reader was left blocked on a full queue");
            Assert.Equal(new[] { 0.0, 1.0, 2.0 }, firstValues.Result);
        }

        [Fact]
        public void TheFirstAddedTerminalIdIsValidAndTheNextOneIsNot()
        {
            var dataSet = new FileDataSet(1, "Profile", "profile.tdms", "profile.ids", new LargeGroup());
            // AddTerminal returns the new terminal's sequential id, which is the value that
            // IsValid checks.
            var first = dataSet.AddTerminal(new TerminalInformation(ContentId.NewContentId(), "x"), false, false, PFTypes.Double);
            Assert.True(dataSet.IsValid(first));
            // With one terminal added, the id right after it is not yet valid.
            Assert.False(dataSet.IsValid((ushort)(first + 1)));
        }
    }
}
