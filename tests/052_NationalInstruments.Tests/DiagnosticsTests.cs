/*
 * Tests the diagnostics helpers: the call chain built from contexts entered on the execution
 * context manager, and display strings for data of several shapes cut to a length limit. Each test
 * starts from its own top-level run, and the call-chain test exits its calls in reverse order of
 * entry.
 */
using System;
using NationalInstruments.LabVIEW.ExecutionFramework;
using NationalInstruments.LabVIEW.ExecutionFramework.Interfaces;
using Xunit;

namespace NationalInstruments.LabVIEW.CoreRuntime.Tests
{
    /// <summary>
    /// Minimal data context that only carries a name, which the call chain reports for each entered
    /// call.
    /// </summary>
    internal class NamedContext : IDataContext
    {
        public NamedContext(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }

        public void FireDataContextChangedEvents()
        {
        }
    }

    public class DiagnosticsTests
    {
        public DiagnosticsTests()
        {
            // xUnit builds a new instance for every test, so each test gets a fresh top-level run
            // before it enters any call.
            ExecutionContextManager.PrepareForTopLevelRun(new RunContext(null));
        }

        [Fact]
        public void CallChain_RunsFromTheCallingVIUpToTheTopCaller()
        {
            var main = new NamedContext("Main.gvi");
            var sub = new NamedContext("Sub.gvi");
            ExecutionContextManager.EnterCall(main);
            ExecutionContextManager.EnterCall(sub);
            try
            {
                // The chain runs innermost first: Sub was entered last, so it heads the chain
                // ahead of Main.
                Assert.Equal(new[] { "Sub.gvi", "Main.gvi" }, Diagnostics.GetCallChain());
            }
            finally
            {
                // Exits run in the finally block and innermost first, so a failed assertion still
                // leaves both calls exited in the reverse order of entry.
                ExecutionContextManager.ExitCall(sub);
                ExecutionContextManager.ExitCall(main);
            }
        }

        [Fact]
        public void DataToDisplayString_ShowsShapesAndCutsLongValues()
        {
            Assert.Equal("[2, 3] {{1, 2, 3}, {4, 5, 6}}", Diagnostics.DataToDisplayString(new[,] { { 1, 2, 3 }, { 4, 5, 6 } }, 100));
            Assert.Equal("{\"a\", \"b\"}", Diagnostics.DataToDisplayString(new System.Collections.Generic.List<string> { "a", "b" }, 100));
            Assert.Equal("[not a reference]", Diagnostics.DataToDisplayString(null, 100));
            // A limit of 10 keeps seven characters and appends the three-dot marker, 10 characters
            // in all.
            Assert.Equal("abcdefg...", Diagnostics.DataToDisplayString("abcdefghijklmno", 10));
            // A limit of 3 leaves no room for any character before the marker, and the expected
            // result is empty rather than a bare marker.
            Assert.Equal(string.Empty, Diagnostics.DataToDisplayString("abcdefghijklmno", 3));

            // One hundred zeros far exceed 20 characters; the cut result still keeps the shape
            // prefix, places the marker before the closing brace and stays within the limit.
            string cut = Diagnostics.DataToDisplayString(new int[100], 20);
            Assert.StartsWith("[100] {0, 0", cut);
            Assert.EndsWith("...}", cut);
            Assert.True(cut.Length <= 20);
        }
    }
}
