/*
 * A shared helper builds a VI that holds one TDMS Read node, runs the VI DFIR builder over it, and
 * creates a reflector over the builder's map between model and DFIR elements. Each test then edits
 * the DFIR side by hand, as a compile would. It runs one reflection pass inside a non-user
 * transaction and checks the model node.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.Compiler;
using NationalInstruments.VI.DfirBuilder;
using NationalInstruments.VI.SourceModel;
using Xunit;

namespace NationalInstruments.VI.Tests
{
    /// <summary>
    /// The VI compiler's reflector brings what the compile found back onto the VI: the terminals' types and usages
    /// (type reflection) and the overloads that conflicted when a node's overload was chosen.
    /// </summary>
    public class VIMocReflectorTests
    {
        /// <summary>
        /// Returns the reflector. Through out parameters it also hands back the model node, its
        /// source file for transactions, and the builder whose map and graph root the tests use.
        /// </summary>
        private static VIMocReflector BuildAndCreateReflector(out TdmsRead read, out SourceFile file, out VIDfirBuilder builder)
        {
            var host = VirtualInstrumentPersistenceTests.CreateHost();
            var vi = VirtualInstrument.Create(new ElementCreateInfo(host));
            file = SourceFile.Create(host, vi);
            // A local copy of the out parameter is used because a C# lambda cannot capture an out
            // parameter.
            var node = read = TdmsRead.Create(ElementCreateInfo.ForNew);
            file.TransactionManager.TransactTopLevel("Build", TransactionPurpose.User, () => vi.BlockDiagram.AddNode(node));
            builder = new VIDfirBuilder(
                CompileCancellationToken.NonCancellableToken,
                (_, root) => root.Name = new CompilableDefinitionName(new QualifiedName("Read.gvi"), CompilableDefinitionName.NoComponent),
                null);
            builder.VisitVirtualInstrument(vi);
            // Every constructor argument except the VI and the builder's map is null.
            return new VIMocReflector(vi, null, null, null, builder.Map, null, null);
        }

        [Fact]
        public void TypeReflectionSetsTheModelTerminalsTypeAndUsageFromTheDfirTerminals()
        {
            var reflector = BuildAndCreateReflector(out var read, out var file, out var builder);
            // The type and usage are set directly on the DFIR terminal mapped from the node's type
            // terminal, as type propagation would set them.
            var dfirTerminal = builder.Map.GetDfirTerminal(read.TypeTerminal);
            dfirTerminal.DataType = NationalInstruments.DataTypes.SolvaNia.Int32;
            dfirTerminal.Usage = TerminalUsage.Required;

            file.TransactionManager.TransactTopLevel("Reflect", TransactionPurpose.NonUser, () => reflector.ReflectTypes(builder.GraphRoot));

            Assert.Equal(NationalInstruments.DataTypes.SolvaNia.Int32, read.TypeTerminal.DataType);
            // Usage is carried across from the compiler's terminal usage to the common model's
            // enum of the same name.
            Assert.Equal(NationalInstruments.CommonModel.TerminalUsage.Required, read.TypeTerminal.Usage);
        }

        [Fact]
        public void AnOverloadConflictTaggedOnTheDfirNodeIsReflectedOntoItsModelNode()
        {
            var reflector = BuildAndCreateReflector(out var read, out var file, out var builder);
            // An empty list of overload infos is enough, because the test checks only that this
            // same list instance reaches the model.
            var conflict = new OverloadInfosAndConflictPreferenceKey("key", new List<IOverloadInstanceInfo>());
            // The conflict is attached to the DFIR node as a semantic warning message with the
            // overload conflict category, key and attribute, and carries the conflict object as
            // its value.
            DfirMessageHelper.SetDfirMessage(builder.Map.GetDfirNode(read), new DfirMessage(MessageSeverity.Warning, BuiltInMessageCategory.Semantic,
                new MessageDescriptor(OverloadsHelpers.ConflictDfirMessageCategory, OverloadsHelpers.ConflictDfirMessageKey),
                OverloadsHelpers.ConflictInfoDfirMessageAttribute, conflict));

            file.TransactionManager.TransactTopLevel("Reflect", TransactionPurpose.NonUser, () => reflector.ReflectOverloadConflicts(builder.GraphRoot));

            // Reference equality shows that the model node ends up holding the very list that the
            // DFIR message carried.
            Assert.Same(conflict.OverloadInstanceInfos, read.Conflicts.OverloadInstanceInfos);
        }
    }
}
