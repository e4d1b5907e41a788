/*
 * Runs on-device compiler tests. It gathers the active project's VI references that the device
 * model would deploy. Then, for each one whose name ends in "vix", it loads the VI, stops whatever
 * runs on the brick, and compiles, deploys and runs the VI. It then reads target memory for the
 * VI's data items named "Expected…" and checks each against the value written into its name. Every
 * wait is an iterator that yields while an asynchronous callback is pending, and RunTest passes
 * those yields on to a MiniTestHarness work item. The shared LastReadBuffer carries each memory
 * read to the comparison that follows it, so a read must finish before its check runs.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Windows;
using System.Windows.Threading;
using NationalInstruments.Core.TestUtilities;
using NationalInstruments.LabVIEW.VI.Design;
using NationalInstruments.LabVIEW.VI.SourceModel;
using NationalInstruments.LabVIEW.VI.VirtualMachine.Target;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.DataTypes;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.Shell;
using NationalInstruments.X3.BrickServerShared;
using NationalInstruments.X3.ClientInterfaces;
using NationalInstruments.X3.Model;

namespace NationalInstruments.X3.CompilerAutomatedTest
{
    /// <summary>
    /// SL Automated Tests
    /// </summary>
    public class AutomatedTest
    {
        #region imports
        /// <summary>
        /// Gets or sets the device model.
        /// </summary>
        /// <value>
        /// The device model.
        /// </value>
        [Import]
        public DeviceModel DeviceModel { get; set; }

        /// <summary>
        /// Gets or sets the document manager.
        /// </summary>
        /// <value>
        /// The document manager.
        /// </value>
        [Import]
        public IDocumentManager DocumentManager { get; set; }

        /// <summary>
        /// Gets or sets the brick server client.
        /// </summary>
        /// <value>
        /// The brick server client.
        /// </value>
        [Import]
        public IBrickServerClient BrickServerClient { get; set; }
        #endregion

        #region properties
        /// <summary>
        /// All deployable VI references; only those ending in "vix" are run, and that filtered
        /// count is the denominator in the final report.
        /// </summary>
        private List<SourceFileReference> VIReferences { get; set; }

        /// <summary>
        /// Bound anew for each VI in RunTest and aborted at the end of that VI's iteration.
        /// </summary>
        private VIDocument CurrentVI { get; set; }

        /// <summary>
        /// Incremented once per VI whose every Expected item matched.
        /// </summary>
        private int NumberTestsPassed { get; set; }

        /// <summary>
        /// Written by the DoMemoryRead callback and read by ActualAndExpectedBufferEqual; it holds
        /// the bytes of whichever read completed last.
        /// </summary>
        private byte[] LastReadBuffer { get; set; }

        /// <summary>
        /// One entry per VI with a mismatch; VIs skipped for a load error add nothing here.
        /// </summary>
        private List<string> Failures { get; set; }
        #endregion

        #region Public Methods
        /// <summary>
        /// Runs the compiler tests.
        /// </summary>
        public void RunCompilerTests()
        {
            // find the VIs to test, and start the mini test harness.
            VIReferences =
                DocumentManager.ActiveProject.GetDescendantsDepthFirst().OfType<SourceFileReference>()
                    .Where(
                        t =>
                        t.DocumentTypeIdentifier == "NationalInstruments.LabVIEW.VI.Modeling.VirtualInstrument" &&
                        DeviceModel.ShouldDeploy(t)).ToList();

            // start the test coroutine
            Failures = new List<string>();
            // RunTest is wrapped as a work item; each yield inside it hands control back while a
            // callback is still outstanding.
            var workItem = new EnumerableWorkItem(RunTest);
            var testHarness = new MiniTestHarness();
            testHarness.EnqueueWorkItem(workItem);
            testHarness.EnqueueTestComplete();
            // The completion handler is attached before Start, so it is in place for the whole
            // run.
            testHarness.TestFinished += TestFinishedCallback;
            testHarness.Start();
        }
        #endregion

        #region Callbacks
        private void TestFinishedCallback(object sender, EventArgs e)
        {
            // For example, 3 of 4 vix files passing gives "3/4 tests passed".
            string message = NumberTestsPassed + "/" + VIReferences.Where(vi => vi.Name.ToString().EndsWith("vix")).Count() + " tests passed";
            // The count check catches VIs that were skipped for a load error, because they never
            // reach Failures but still lower the passed count below the total.
            if (Failures.Any() || VIReferences.Where(vi => vi.Name.ToString().EndsWith("vix")).Count() != NumberTestsPassed)
            {
                message = string.Join("\n", message, "Some tests failed. See logged failures below.");
                string logFailures = string.Join("\n", Failures);
                message = string.Join("\n", message, logFailures);
            }
            else
            {
                message = string.Join("\n", message, "All tests passed.");
            }

            MessageBox.Show(message);
        }
        #endregion

        #region Helper Methods
        /// <summary>
        /// Read the memory of a target system.
        /// </summary>
        /// <param name="symbolInfo">The symbol info.</param>
        /// <returns></returns>
        private IEnumerable<int> DoMemoryRead(SymbolInfo symbolInfo)
        {
            // Captured by the callback; the loop below yields until the callback sets it, with no
            // timeout.
            bool callbackReceived = false;
            // The read length comes from the symbol's data type, for example 2 bytes for Int16; an
            // unsupported type throws NotSupportedException before any request is issued.
            DeviceModel.ReadTargetMemory(symbolInfo.Segment, symbolInfo.Offset, GetBytesForDataType(symbolInfo.TargetDataType), false, (s, e) =>
            {
                LastReadBuffer = e.Buffer;
                callbackReceived = true;
            });

            while (!callbackReceived)
            {
                yield return 1;
            }
        }

        /// <summary>
        /// Kills any running programs so that we can compile deploy and run a new vix.
        /// </summary>
        /// <returns></returns>
        private IEnumerable<int> KillAnyRunningProgram()
        {
            // Stop requests are repeated until one completes without an error or cancellation; a
            // failed reply just triggers another request.
            bool readyToGo = false;
            while (!readyToGo)
            {
                bool callbackReceived = false;
                BrickServerClient.IssueRequest(
                     new StopProgramRequest(),
                     (sender, e) =>
                     {
                         callbackReceived = true;
                         if (e.Error == null && !e.Cancelled)
                         {
                             readyToGo = true;
                         }
                     });

                // Waits for the reply to this request before deciding whether to retry.
                while (!callbackReceived)
                {
                    yield return 1;
                }
            }
        }

        /// <summary>
        /// Wait for this vi to start.
        /// </summary>
        /// <returns></returns>
        private IEnumerable<int> WaitForVIToStart()
        {
            // Polls the current program name until the brick reports a non-empty one, which is
            // taken here to mean the deployed program is running.
            bool running = false;
            while (!running)
            {
                bool callbackReceived = false;
                BrickServerClient.IssueRequest(
                     new GetCurrentProgramNameRequest(),
                     (sender, e) =>
                     {
                         callbackReceived = true;
                         if (e.Error == null && !e.Cancelled)
                         {
                             // The cast relies on a GetCurrentProgramNameRequest answering with a
                             // GetCurrentProgramNameResponse.
                             string returnedFilename = ((GetCurrentProgramNameResponse)e.Response).FileName;
                             if (!string.IsNullOrEmpty(returnedFilename))
                             {
                                 running = true;
                             }
                         }
                     });

                while (!callbackReceived)
                {
                    yield return 1;
                }
            }
        }

        /// <summary>
        /// Waits for VI to busy loop.
        /// </summary>
        /// <param name="nameAndSymbolInfo">The GUID symbol info.</param>
        /// <returns></returns>
        private IEnumerable<int> WaitForVIToBusyLoop(NameAndSymbolInfo nameAndSymbolInfo)
        {
            // Re-reads the item's memory until it equals the value encoded in its name; for the
            // GUID item, that match signals the VI has reached its loop.
            bool busyLooping = false;
            while (!busyLooping)
            {
                // Forwards the read's wait steps so the whole read finishes before LastReadBuffer
                // is compared.
                foreach (int i in DoMemoryRead(nameAndSymbolInfo.SymbolInfo))
                {
                    yield return 1;
                }

                // data is equivalent at all data items
                if (ActualAndExpectedBufferEqual(nameAndSymbolInfo))
                {
                    busyLooping = true;
                }
            }
        }

        /// <summary>
        /// Gets the bytes for data type.
        /// </summary>
        /// <param name="dataType">Type of the data.</param>
        /// <returns></returns>
        private int GetBytesForDataType(IDataType dataType)
        {
            // Byte sizes must agree with the parsing in ActualAndExpectedBufferEqual. For example,
            // a 1-byte SByte read is compared with the single byte built for type letter 'b'.
            if (dataType == BuiltinDataType.SByte)
            {
                return 1;
            }

            if (dataType == BuiltinDataType.Int32)
            {
                return 4;
            }

            if (dataType == BuiltinDataType.Single)
            {
                return 4;
            }

            if (dataType == BuiltinDataType.Boolean)
            {
                return 1;
            }

            if (dataType == BuiltinDataType.Int16)
            {
                return 2;
            }

            throw new NotSupportedException("Datatype unknown.");
        }

        private IEnumerable<int> RunTest()
        {
            // VIs are handled strictly one after another; each iteration leaves the brick stopped
            // before the next begins.
            foreach (var viReference in VIReferences.Where(vi => vi.Name.ToString().EndsWith("vix")))
            {
                bool loadComplete = false;
                Exception loadException = null;
                // The callback receives the load exception, if any; a non-null exception makes the
                // loop skip this VI.
                viReference.BeginGetSourceFile(null, (t, e) =>
                {
                    loadComplete = true;
                    loadException = e;
                });
                while (!loadComplete)
                {
                    yield return 1;
                }

                // skip VIs that failed to load
                if (loadException != null)
                {
                    continue;
                }

                // Binding waits until the project has no pending loads.
                while (((Envoy)viReference).Project.LoadsPending)
                {
                    yield return 1;
                }

                // The cast requires the bound document to be a VIDocument.
                CurrentVI = (VIDocument)DocumentManager.BindDocument(viReference);

                // kill anything that is currently running
                foreach (int i in KillAnyRunningProgram())
                {
                    yield return 1;
                }

                // compile, deploy, run
                CurrentVI.DoExecute();

                // get the symbol offsets of the deployed package
                var symbolOffsets = ((ExecutionAndDebugVI)CurrentVI.CompilerService.ExecutionVI).DeployedPackage.Package.SymbolOffsets;

                // get the guid offset
                var guidDataItem = CurrentVI.VirtualInstrument.DataItems.Where(t => t.Name.ToString().StartsWith("GUID")).Single();

                // get the data items
                var dataItems = CurrentVI.VirtualInstrument.DataItems.Where(t => t.Name.ToString().StartsWith("Expected"));

                // dictionary to hold guid name, symbol info
                var nameAndSymbol = new Dictionary<string, SymbolInfo>();
                // The single GUID item is appended so that one loop resolves symbols for all
                // items; Single() above throws if there are zero or several GUID items.
                var allDataItems = dataItems.Concat(Enumerable.Repeat(guidDataItem, 1));
                foreach (var dataItem in allDataItems)
                {
                    // get the identifier path
                    nameAndSymbol[dataItem.Name.ToString()] = symbolOffsets[CompileTarget.FormatAllocationIdentifier(CurrentVI.VirtualInstrument.Name.ToString(),
                        dataItem.DataAccessors.Single().IdentifierPath, 0)];
                }

                // The memory reads below target the running program, so they wait until a program
                // name is reported.
                foreach (int i in WaitForVIToStart())
                {
                    yield return 1;
                }

                // begin monitoring the transferdata guid
                NameAndSymbolInfo guidNameAndSymbolInfo = new NameAndSymbolInfo(guidDataItem, nameAndSymbol);
                // Expected values are only meaningful once the GUID value in memory matches, so
                // the checks wait for it.
                foreach (int i in WaitForVIToBusyLoop(guidNameAndSymbolInfo))
                {
                    yield return 1;
                }

                // the VI has started, Read the memory
                bool viSuccess = true;
                // dataItems is a deferred LINQ query and is re-evaluated here over the VI's data
                // items.
                foreach (var dataItem in dataItems)
                {
                    NameAndSymbolInfo nameAndSymbolInfo = new NameAndSymbolInfo(dataItem, nameAndSymbol);
                    foreach (int i in DoMemoryRead(nameAndSymbolInfo.SymbolInfo))
                    {
                        yield return 1;
                    }

                    // Compares against the buffer written by the read just finished.
                    bool success = ActualAndExpectedBufferEqual(nameAndSymbolInfo);
                    Console.WriteLine("Test {0}:\t\t{1}", nameAndSymbolInfo.Name, success);
                    // Using &= means one mismatch fails the VI, but every item is still read and
                    // logged.
                    viSuccess &= success;
                }

                // mark overall success
                if (viSuccess)
                {
                    NumberTestsPassed++;
                }
                else
                {
                    Failures.Add("Expected/actual difference for VI " + (CurrentVI == null ? "null" :  CurrentVI.FileName));
                }

                // The VI is aborted and the brick program stopped, so the next VI starts from an
                // idle target.
                CurrentVI.Abort();

                // kill anything that is currently running
                foreach (int i in KillAnyRunningProgram())
                {
                    yield return 1;
                }
            }
        }

        /// <summary>
        /// Actuals and expected buffer equal.
        /// </summary>
        /// <param name="nameAndSymbolInfo">The name and symbol information.</param>
        /// <returns></returns>
        private bool ActualAndExpectedBufferEqual(NameAndSymbolInfo nameAndSymbolInfo)
        {
            // This is null if no read has completed yet, which yields a false result below.
            var actual = LastReadBuffer;

            // parse the expected string data
            // if we have more data types we should get the corresponding parse on the new type
            byte[] expected = new byte[GetBytesForDataType(nameAndSymbolInfo.SymbolInfo.TargetDataType)];
            // The name must contain a space followed by a type letter and a value. For example,
            // "Expected i42" gives type 'i' and text "42", which becomes the 4 bytes of
            // BitConverter.GetBytes(42). A name without a space throws here, outside the try.
            string parses = nameAndSymbolInfo.Name.Split(' ')[1];
            char type = parses[0];
            parses = parses.Substring(1);

            try
            {
                switch (type)
                {
                    // Int32: 4 bytes in this machine's byte order, compared raw with the target
                    // bytes.
                    case 'i':
                        int expectedi = int.Parse(parses);
                        expected = BitConverter.GetBytes(expectedi);
                        break;
                    // SByte: the parsed value's bit pattern as one byte, so "b-1" gives 0xFF.
                    case 'b':
                        sbyte expectedb = sbyte.Parse(parses);
                        expected = new[] { (byte)expectedb };
                        break;
                    // Boolean: "BT" gives {1}; any other character after 'B' gives {0}.
                    case 'B':
                        expected = new[] { parses[0] == 'T' ? (byte)1 : (byte)0 };
                        break;
                    // Int16: 2 bytes, so an 'i' name on an Int16 symbol would compare 4 bytes
                    // against 2 and fail.
                    case 's':
                        short expecteds = short.Parse(parses);
                        expected = BitConverter.GetBytes(expecteds);
                        break;
                    // Single: parsed with the current culture's number format, giving 4 bytes.
                    case 'f':
                        float expectedf = float.Parse(parses);
                        expected = BitConverter.GetBytes(expectedf);
                        break;
                    default:
                        // An unknown type letter counts as a mismatch.
                        return false;
                }
            }
            catch (OverflowException)
            {
                // A value out of range for its type counts as a mismatch instead of ending the
                // test run.
                return false;
            }
            catch (FormatException)
            {
                // Text that does not parse as a number likewise counts as a mismatch.
                return false;
            }

            // check for equivalent
            if (expected == null || actual == null || !expected.SequenceEqual(actual))
            {
                // SequenceEqual needs the same length and the same bytes in order, so a size or
                // byte-order difference fails the check.
                return false;
            }

            return true;
        }
        #endregion
    }
}
