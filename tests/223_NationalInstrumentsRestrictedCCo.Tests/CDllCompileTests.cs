/*
 * Checks the compile-side pieces of a C node's library. A one-input method type is built from a
 * terminal variable and wrapped in a CCodeNodeDllSignature. The signature is then tested for
 * matching, value equality and a binary round trip through a project-bearing streaming context. A
 * last test records build starts and ends on a CDllCompileHandler and checks that the lock it
 * hands out is keyed by definition name and renewed once every recorded build has ended.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition.Hosting;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using NationalInstruments.Composition;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.Restricted.CCode.Build;
using NationalInstruments.Restricted.CCode.Build.Dfir;
using NationalInstruments.Restricted.CCode.Modeling;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.TextCode.Dfir;
using Xunit;

namespace NationalInstruments.Restricted.CCode.Tests
{
    /// <summary>
    /// The native target's handler for a C node's library: the library's compile signature and the per-name build lock.
    /// </summary>
    public class CDllCompileTests
    {
        /// <summary>
        /// An empty subclass used only to create terminal variables for the method types below.
        /// </summary>
        private sealed class Variable : CVariable
        {
        }

        /// <summary>
        /// Serves both as the signature's library name and as the key of the build lock in the last
        /// test.
        /// </summary>
        private static readonly CompilableDefinitionName LibraryName = new CompilableDefinitionName(new QualifiedName(new[] { "CNode", "node.dll" }), null);

        /// <summary>
        /// Each call builds a fresh method type with one Int32 input named "a", so two calls differ
        /// only when their library paths differ.
        /// </summary>
        private static ValriTor MethodType(string dllPath)
        {
            var variable = new Variable { Name = "a", Direction = NationalInstruments.SourceModel.Direction.Input, DataType = PFTypes.Int32 };
            var parameters = ParameterFactory.GetDistinctParametersFromTerminals(new[] { new VariableInfo(variable) });
            return CCodeNode.GetNativeMethodType(dllPath, parameters);
        }

        /// <summary>
        /// Every argument but the path is fixed (no reentrancy, four false flags, normal priority),
        /// so equality between two signatures here turns on the path alone.
        /// </summary>
        private static CCodeNodeDllSignature Signature(string dllPath) =>
            new CCodeNodeDllSignature(dllPath, LibraryName, MethodType(dllPath), Reentrancy.None, false, false, false, false, ExecutionPriority.Normal);

        [Fact]
        public void TheLibrarysSignatureMatchesOnlyACallIntoTheSameLibrary()
        {
            var signature = Signature("a.dll");

            // The node's entry point runs under the runtime's lock, so the call keeps to the user interface thread.
            Assert.Equal(ThreadAffinity.UserInterface, signature.ThreadAffinity);
            // Compares with a freshly built method type rather than the same instance, so only the
            // parameter count has to agree.
            Assert.Equal(MethodType("a.dll").GetParameters().Count(), signature.Parameters.Count());
            Assert.True(signature.MatchesSignature(MethodType("a.dll")));
            // The parameters are the same as in the matching call, so the path alone makes this
            // call fail to match.
            Assert.False(signature.MatchesSignature(MethodType("b.dll")));
            // Equality is by value: two separately constructed signatures with the same path
            // compare equal.
            Assert.Equal(signature, Signature("a.dll"));
            Assert.NotEqual(signature, Signature("b.dll"));
        }

        [Fact]
        public void ADeserializedSignatureKeepsItsMethodType()
        {
            // As the compile cache stores a signature: the project in the context serializes its types.
            var project = new Project(CompositionHost.InitializeNew(new TypeCatalog(typeof(CompositionHost))), null, null);
            var formatter = new BinaryFormatter(null, new StreamingContext(StreamingContextStates.All, new Dictionary<string, object> { ["ProjectHolder"] = project }));
            using (var stream = new MemoryStream())
            {
                formatter.Serialize(stream, Signature("a.dll"));
                // Rewinds the stream so that Deserialize reads from the start rather than from
                // where Serialize stopped.
                stream.Position = 0;
                // The round trip passes only if the restored signature still matches a newly built
                // method type for the same path.
                Assert.True(((CCodeNodeDllSignature)formatter.Deserialize(stream)).MatchesSignature(MethodType("a.dll")));
            }
        }

        [Fact]
        public void BuildsOfOneNameShareALockUntilTheLastEnds()
        {
            // All four dependencies are null; the test only uses the handler's record of started
            // and ended builds.
            var handler = new CDllCompileHandler(null, null, null, null);
            var identity = new TargetCompilerIdentity(ContentId.NewContentId(), new QualifiedName(new[] { "Desktop" }));
            // Gives the second specification a non-null build spec, so the two specifications for
            // LibraryName differ in that field.
            var buildSpec = new BuildSpec(identity, new SymbolTable(Enumerable.Empty<Symbol>()), QualifiedName.Empty);

            // A migration gives the same library another build specification: both builds take one lock.
            var first = handler.RecordBuildStarted(new CompileSpecification(LibraryName, null));
            var second = handler.RecordBuildStarted(new CompileSpecification(LibraryName, buildSpec));
            var other = handler.RecordBuildStarted(new CompileSpecification(new CompilableDefinitionName(new QualifiedName(new[] { "CNode", "other.dll" }), null), null));
            // Item2 of the returned pair is the lock; sharing it shows the lock is chosen by the
            // definition name and not by the build spec.
            Assert.Same(first.Item2, second.Item2);
            Assert.NotSame(first.Item2, other.Item2);

            // Once both have ended, the next build of that name takes a new lock.
            handler.RecordBuildEnded(first);
            // The pair returned by RecordBuildStarted is what RecordBuildEnded takes back, once
            // for each start.
            handler.RecordBuildEnded(second);
            // With no build of the name still recorded, a new start gets a fresh lock object.
            Assert.NotSame(first.Item2, handler.RecordBuildStarted(new CompileSpecification(LibraryName, null)).Item2);
        }
    }
}
