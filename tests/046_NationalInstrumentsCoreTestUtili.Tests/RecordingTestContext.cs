/*
 * Records every message written to an MSTest TestContext in a list, so tests can assert on what
 * the utilities log. The outcome is settable, so a test can present a passed or in-progress result
 * to cleanup code. Its properties hold a fixed test name. Text splits each recorded message on \n,
 * trims a trailing \r and joins the pieces with \n, so output written with either line ending
 * matches the same pattern.
 */
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace NationalInstruments.Core.TestUtilities.Tests
{
    /// <summary>
    /// The MSTest context a test runner hands a test: it records the lines written to it.
    /// </summary>
    internal sealed class RecordingTestContext : TestContext
    {
        /// <summary>
        /// Code that asks the context for the running test's name gets this fixed name.
        /// </summary>
        private readonly Hashtable _properties = new Hashtable { { "TestName", "SampleTest" } };

        public List<string> Lines { get; } = new List<string>();

        /// <summary>
        /// Set in an initializer to choose what CurrentTestOutcome reports; until then it is in
        /// progress.
        /// </summary>
        public UnitTestOutcome Outcome { get; set; } = UnitTestOutcome.InProgress;

        public override UnitTestOutcome CurrentTestOutcome => Outcome;

        public override IDictionary Properties => _properties;

        /// <summary>
        /// No data-driven row or connection is offered.
        /// </summary>
        public override DataRow DataRow => null;

        public override DbConnection DataConnection => null;

        public override void AddResultFile(string fileName)
        {
        }

        public override void Write(string message) => Lines.Add(message);

        /// <summary>
        /// Formatted writes are stored already formatted. Write and WriteLine store alike, one
        /// entry per call with no newline added.
        /// </summary>
        public override void Write(string format, params object[] args) => Lines.Add(string.Format(format, args));

        public override void WriteLine(string message) => Lines.Add(message);

        public override void WriteLine(string format, params object[] args) => Lines.Add(string.Format(format, args));

        /// <summary>
        /// For the entries "A\r\nB" and "C" this gives "A\nB\nC".
        /// </summary>
        public string Text => string.Join("\n", Lines.SelectMany(line => line.Split('\n')).Select(line => line.TrimEnd('\r')));
    }
}
