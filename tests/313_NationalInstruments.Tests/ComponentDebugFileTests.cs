/*
 * Writes one executable info into a component debug file through the builder's non-public
 * constructor and setter, then reads it back through the public stream constructor.
 * WriteAndReadBack links the two halves by copying the written bytes into a fresh stream. A VI's
 * info must come back with its name, its data item map and its storage, while a serializable type
 * the build never writes must fail to read.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.NativeTarget.Runtime;
using NationalInstruments.Restricted.NativeTarget.Compiler;
using Xunit;

namespace NationalInstruments.NativeTarget.Compiler.Tests
{
    /// <summary>
    /// The executable infos of a component's debug file, written as the build's debug file builder writes them and read
    /// back as the debug target's loaders read them.
    /// </summary>
    public class ComponentDebugFileTests
    {
        [Serializable]
        private sealed class OtherExecutableInfo : INativeExecutableInfo
        {
            public CompilableDefinitionName Name => CompilableDefinitionName.Empty;

            public ObjectTypeInExecutionSystem ObjType => ObjectTypeInExecutionSystem.VirtualInstrument;
        }

        private static IEnumerable<INativeExecutableInfo> WriteAndReadBack(INativeExecutableInfo info)
        {
            // The create mode and the setter are the builder's (internal to the part).
            var create = typeof(ComponentDebugFile).GetConstructors(BindingFlags.Instance | BindingFlags.NonPublic).Single();
            var stream = new MemoryStream();
            using (var file = (ComponentDebugFile)create.Invoke(new[] { stream, Enum.ToObject(create.GetParameters()[1].ParameterType, 1) }))
            {
                // The ExecutableInfos setter is internal, so it is reached through reflection on
                // the public property.
                typeof(ComponentDebugFile).GetProperty(nameof(ComponentDebugFile.ExecutableInfos)).SetValue(file, new[] { info });
            }
            // The writing file is disposed before ToArray copies the bytes, and the reader gets
            // its own stream over that copy.
            using (var file = new ComponentDebugFile(new MemoryStream(stream.ToArray())))
            {
                // ToList materializes the infos while the reading file is still open.
                return file.ExecutableInfos.ToList();
            }
        }

        [Fact]
        public void AVIsExecutableInfoIsReadBackWithItsNameAndDataItemStorage()
        {
            var name = new CompilableDefinitionName(new QualifiedName("Add.gvi"), "Application");
            // The package's name, its data item map of x to index 0 and its single buffered
            // storage are the values checked after the round trip.
            var package = new NativeVIBuiltPackage(new CompileSpecification(name, null), new QualifiedName("Target"), null,
                new CompiledFrontPanel("<Panel />", FrontPanelType.None), new Dictionary<string, int> { { "x", 0 } },
                new INativeDataItemStorage[] { new BufferedNativeDataItemStorage(typeof(double), 8) }, 1,
                new CompileSpecification[0], null, null);

            var info = (NativeVIExecutableInfo)WriteAndReadBack(new NativeVIExecutableInfo(package)).Single();

            Assert.Equal(name, info.Name);
            Assert.Equal(0, info.DataItemNameToIndexMaps["x"]);
            // A newly built storage is compared with the one read back, so storages must compare
            // by value.
            Assert.Equal(new BufferedNativeDataItemStorage(typeof(double), 8), info.DataItemStorageArray.Single());
        }

        [Fact]
        public void ADebugFileHoldingATypeTheBuildNeverWritesIsRefused()
        {
            Assert.Throws<SerializationException>(() => WriteAndReadBack(new OtherExecutableInfo()));
        }
    }
}
