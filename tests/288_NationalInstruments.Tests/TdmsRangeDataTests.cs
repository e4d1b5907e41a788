/*
 * Builds a small composition host and project, then adds a data file reference through one user
 * transaction. The reference holds one group with two double-array channels. Through the default
 * data I/O provider it writes 40 and 60 samples to the group's file, then asks the group's data
 * element for range data. The decimation engine's minimum-file-size property is read by
 * reflection, set to zero inside the test, and put back in Dispose, which also deletes the
 * project's temporary data directory. AddRecording depends on the host the constructor builds to
 * resolve the data scope and the I/O helper.
 */
using System;
using System.ComponentModel.Composition.Hosting;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.DataManagement.IO;
using NationalInstruments.DataManagement.SourceModel;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using Xunit;

namespace NationalInstruments.Tests.DataManagement
{
    /// <summary>
    /// The range data of a recorded group, through which the graphs read a large recording in blocks and decimated: only a
    /// file large enough (a threshold the tests lower) of a plottable type has it, and it is as long as its longest
    /// channel. The decimation engine itself needs the host's activity manager, which needs WPF's dispatcher hooks that
    /// Mono lacks, so it is not run here.
    /// </summary>
    public sealed class TdmsRangeDataTests : IDisposable
    {
        /// <summary>
        /// Length of the Rising channel, kept shorter than LongSampleCount so the MaxSamples
        /// assertion can only pass if the longest channel sets the length.
        /// </summary>
        private const int SampleCount = 40;
        private const int LongSampleCount = 60;
        /// <summary>
        /// The declaring type is looked up by its full name and the setter is called with
        /// BindingFlags.NonPublic; being static, the value is shared by every test in the process,
        /// hence the restore in Dispose.
        /// </summary>
        private static readonly PropertyInfo MinimumFileSize = typeof(DataIOHelper).Assembly
            .GetType("NationalInstruments.DataManagement.SourceModel.TDMSDecimationEngine")
            .GetProperty("MinimumFileSizeForDecimation");

        private readonly ICompositionHost _host;
        private readonly Project _project;
        /// <summary>
        /// Field initializers run before the constructor body, so this holds the threshold in
        /// effect before any test changed it.
        /// </summary>
        private readonly object _originalMinimumFileSize = MinimumFileSize.GetValue(null);

        public TdmsRangeDataTests()
        {
            var platformFramework = typeof(Project).Assembly;
            var dataManagement = typeof(TDMSRootProjectItemInfoFactory).Assembly;
            // The catalog lists only the exports the project, data scope and TDMS items need;
            // three internal types are fetched by full name, and GetType returns null if one of
            // those names stops matching.
            _host = CompositionHost.InitializeNew(new TypeCatalog(
                typeof(CompositionHost),
                typeof(FileTypeManager),
                platformFramework.GetType("NationalInstruments.SourceModel.TargetScopeServiceFactory"),
                typeof(DataIndexFileType),
                typeof(DataIndexDefinition),
                typeof(TDMSRootProjectItemDefinition),
                typeof(TDMSGroupProjectItemDefinition),
                typeof(TDMSDataProjectItemDefinition),
                typeof(TDMSRootProjectItemInfoFactory),
                dataManagement.GetType("NationalInstruments.DataManagement.SourceModel.TDMSGroupProjectItemInfoFactory"),
                dataManagement.GetType("NationalInstruments.DataManagement.SourceModel.TDMSDataProjectItemInfoFactory"),
                typeof(DataIOHelper),
                typeof(DefaultDataIOProvider)));
            _project = new Project(_host, null, null);
            GlobalTestingState.IsInTestCode = true;
        }

        public void Dispose()
        {
            // The static threshold is restored before the directory is touched, so a failing
            // delete cannot leave it at zero for later tests.
            MinimumFileSize.SetValue(null, _originalMinimumFileSize, BindingFlags.NonPublic, null, null, null);
            // The per-project temp directory is named after the project's Guid and is deleted with
            // everything under it; the existence check lets a test that wrote nothing dispose
            // quietly.
            var directory = Path.Combine(Path.GetTempPath(), "NI Project Data", _project.Guid.ToString());
            if (Directory.Exists(directory))
            {
                Directory.Delete(directory, true);
            }
        }

        private TDMSGroupProjectItemInfo AddRecording()
        {
            // The data scope factory is non-public and asynchronous; Result blocks until the scope
            // Envoy exists.
            var method = typeof(DataPaneProjectExtensions).GetMethod("GetOrCreateDataScopeAsync", BindingFlags.NonPublic | BindingFlags.Static);
            var dataScope = ((Task<Envoy>)method.Invoke(null, new object[] { _project })).Result;
            Envoy root = null;
            // root is assigned inside the transaction's action and read after TransactTopLevel
            // returns.
            dataScope.TransactionManager.TransactTopLevel("Add recording", TransactionPurpose.User, () =>
            {
                // The group and channel names set here are the same strings the WriteData calls
                // below use to address the file.
                root = dataScope.AddNewEmbeddedDefinitionReference("TDMSRootDefinition", new QualifiedName("DataFile"));
                ((TDMSRootProjectItemInfo)root.QueryService<IReferencedFileService>().First()).StoragePath = "Large.tdms";
                var group = root.AddNewEmbeddedDefinitionReference("TDMSGroupDefinition", new QualifiedName("Group"));
                ((TDMSGroupProjectItemDefinition)group.ReferenceDefinition).GroupName = "Trial";
                foreach (var name in new[] { "Rising", "Falling" })
                {
                    var item = (TDMSDataProjectItemDefinition)group.AddNewEmbeddedDefinitionReference("TDMSDataItemDefinition", new QualifiedName(name)).ReferenceDefinition;
                    item.DataName = name;
                    item.DataType = SolvaNia.DoubleArray1D;
                }
            });
            // Single requires the root's data-pane info to have exactly the one group just added.
            var groupInfo = root.GetDataPaneRootItemInfo().Children.Single();
            var provider = _host.GetSharedExportedValue<DataIOHelper>().DefaultIOProvider;
            // The folder the group's FilePath points into is created before the session opens the
            // file in Create mode.
            Directory.CreateDirectory(Path.GetDirectoryName(groupInfo.FilePath));
            using (var session = provider.NewSession(groupInfo.FilePath, FileOpenMode.Create))
            {
                // Rising holds 0 to 39 and Falling 0 to -59, so the channels differ in length by
                // 20 samples.
                provider.WriteData(session, "Trial", "Rising", SolvaNia.DoubleArray1D, Enumerable.Range(0, SampleCount).Select(i => (double)i).ToArray());
                provider.WriteData(session, "Trial", "Falling", SolvaNia.DoubleArray1D, Enumerable.Range(0, LongSampleCount).Select(i => (double)-i).ToArray());
            }
            return groupInfo;
        }

        [Fact]
        public void OnlyALargeRecordingOfPlottableDataHasRangeDataAndItsLongestChannelSetsItsLength()
        {
            var group = AddRecording();
            var element = (IQueryService)group.DataElement;
            // At the default threshold this tiny file counts as too small, so no RangeData service
            // is offered.
            Assert.Null(element.QueryService<RangeData>().FirstOrDefault());

            // The recording here is small: every file counts as large enough.
            MinimumFileSize.SetValue(null, 0UL, BindingFlags.NonPublic, null, null, null);
            // With the threshold at zero exactly one RangeData appears: PlotCount 2 for the two
            // channels, and MaxSamples 60 from Falling rather than 40 from Rising.
            var range = element.QueryService<RangeData>().Single();
            Assert.Equal(2, range.PlotCount);
            Assert.Equal(LongSampleCount, range.MaxSamples);
        }
    }
}
