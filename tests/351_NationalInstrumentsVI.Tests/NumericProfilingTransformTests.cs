/*
 * Runs NumericProfilingTransform on the output terminal of a single constant in a fresh DFIR root
 * and checks what it scripts and what it records in a FileDataSet. CreateConstant gives the
 * constant and its output the source model ids from which terminal information is built, so the
 * tests can afterwards query the data set through TerminalInformationHelpers. The data set's IO
 * provider throws on every call, so a test fails if the step touches the file. With no values
 * function the transform adds a profile node wired to the output; with ValuesForConstant it adds
 * nothing and marks the terminal as constant.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.DataManagement.IO;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Linking;
using NationalInstruments.Restricted.LabVIEW.VI.NumericProfiling;
using Xunit;
using NumericProfileNode = NationalInstruments.VI.Dfir.NumericProfileNode;

namespace NationalInstruments.VI.Tests
{
    /// <summary>
    /// The numeric profiling step for one output, through the transform and the file data set the program joins it to.
    /// </summary>
    public class NumericProfilingTransformTests
    {
        /// <summary>No file is read or written by the step: every call fails.</summary>
        private sealed class NoFileIO : IDataIOProvider
        {
            public IDataIOSession NewSession(string filePath, FileOpenMode mode = FileOpenMode.Load, PrecisionDateTime? timestamp = null) => throw new NotSupportedException();
            public object ReadData(IDataIOSession session, string groupName, string dataName, ValriTor? dataType, long offset, long count, out bool endOfFile) => throw new NotSupportedException();
            public void WriteData(IDataIOSession session, string groupName, string dataName, ValriTor dataType, object value) => throw new NotSupportedException();
            public void GetProperties(IDataIOSession session, string groupName, string dataName, string[] propNames, out string[] foundPropNames, out object[] propValues) => throw new NotSupportedException();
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

        /// <summary>A constant with the ids the DFIR builder gives a model node's output: the node's id and the terminal's name.</summary>
        private static Constant CreateConstant(Diagram diagram, object value, ValriTor type)
        {
            // The constant is created directly on the given diagram.
            var constant = Constant.Create(diagram, value, type);
            // The node id is a content name under the qualified name Profiled.gvi with a new
            // content id, so each constant gets a distinct id.
            var nodeId = ExtendedQualifiedName.CreateName(new QualifiedName("Profiled.gvi")).CreateContentName(ContentId.NewContentId());
            constant.SetSourceModelIds(nodeId);
            // The terminal's id is nested under the node's id with the sub-name Output.
            constant.OutputTerminal.SetSourceModelIds(nodeId.CreateSubContentName("Output"));
            return constant;
        }

        /// <summary>
        /// Each test gets its own data set, with id 1 and the name Profile, backed by NoFileIO.
        /// </summary>
        private static FileDataSet CreateDataSet() => new FileDataSet(1, "Profile", "profile.tdms", "profile.ids", new NoFileIO());

        [Fact]
        public void AnOutputIsRegisteredAndWiredToAProfileNodeWithItsOverflowCount()
        {
            // A fresh root gives an empty block diagram that holds only this constant.
            var root = DfirRoot.Create();
            var constant = CreateConstant(root.BlockDiagram, 3, PFTypes.Int32);
            var dataSet = CreateDataSet();

            // With no values function given, the transform scripts nodes, and RunOn returns the
            // nodes it added.
            var added = NumericProfilingTransform.RunOn(constant.OutputTerminal, dataSet, null, null);

            // Exactly one NumericProfileNode is among the added nodes.
            var profileNode = Assert.Single(added.OfType<NumericProfileNode>());
            // Both terminals are connected to the same node, so the profile node reads the
            // constant's value through that node.
            Assert.Same(constant.OutputTerminal.ConnectedTerminal.ParentNode, profileNode.ValueTerminal.ConnectedTerminal.ParentNode);
            // The overflow input and the call hierarchy input each have a source wired to them.
            Assert.NotNull(WiringHelpers.GetImmediateSourceTerminal(profileNode.OverflowTerminal));
            Assert.NotNull(WiringHelpers.GetImmediateSourceTerminal(profileNode.CallHierarchyTerminal));
            // The output is registered in the data set under the terminal information built from
            // its ids.
            Assert.True(dataSet.Contains(TerminalInformationHelpers.ConstructTerminalInformation(constant.OutputTerminal)));
            // Every added node is on the root block diagram, next to the constant.
            Assert.All(added, node => Assert.Same(root.BlockDiagram, node.ParentDiagram));
        }

        [Fact]
        public void AConstantWithAValuesFunctionIsRegisteredAsAConstantAndNothingIsScripted()
        {
            var root = DfirRoot.Create();
            var constant = CreateConstant(root.BlockDiagram, 3.5, PFTypes.Double);
            // The node count is taken before the run so the test can show afterwards that the
            // diagram is unchanged.
            var nodesBefore = root.BlockDiagram.Nodes.Count();
            var dataSet = CreateDataSet();

            // Passing ValuesForConstant makes the transform record the constant instead of
            // scripting a profile node.
            var added = NumericProfilingTransform.RunOn(constant.OutputTerminal, dataSet, NumericProfilingTransform.ValuesForConstant, null);

            Assert.Empty(added);
            Assert.Equal(nodesBefore, root.BlockDiagram.Nodes.Count());
            var terminal = TerminalInformationHelpers.ConstructTerminalInformation(constant.OutputTerminal);
            // The terminal's sequential id is looked up from its information and must be flagged
            // as constant.
            Assert.True(dataSet.IsConstant(dataSet.GetTerminalSequentialId(terminal)));
        }
    }
}
