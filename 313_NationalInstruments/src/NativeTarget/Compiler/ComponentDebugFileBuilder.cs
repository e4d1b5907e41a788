/*
 * Writes a component's debug file into the build output folder. BuildInternalAsync creates the
 * file at the component file name with its extension changed to ".gdbg", then fills a
 * ComponentDebugFile with the compiler version, the build signature, executable infos made by the
 * factories from the built native packages, the component runtime name and the target name, and
 * finally awaits the source file entries.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.Dfir.Component;
using NationalInstruments.MocCommon.Components.Compiler;
using NationalInstruments.Restricted;
using NationalInstruments.Restricted.NativeTarget.Compiler;

namespace NationalInstruments.NativeTarget.Compiler
{
    internal sealed class ComponentDebugFileBuilder : FileBuilder
    {
        private readonly uint _compilerVersion;
        private readonly BuildableComponentRoot _componentRoot;
        private readonly ComponentBuildResult _componentBuildResult;
        private readonly IEnumerable<INativeExecutableInfoFactory> _factories;

        public ComponentDebugFileBuilder(uint compilerVersion, BuildableComponentRoot componentRoot, ComponentBuildResult componentBuildResult, IEnumerable<INativeExecutableInfoFactory> factories)
        {
            _compilerVersion = compilerVersion;
            _componentRoot = componentRoot;
            _componentBuildResult = componentBuildResult;
            _factories = factories;
        }

        /// <inheritdoc />
        public override string OutputRelativeFilePath => LongPath.ChangeExtension(_componentRoot.ComponentFileName, ".gdbg");

        /// <inheritdoc />
        protected override async Task BuildInternalAsync(string outputFolderPath, CompileCancellationToken cancellationToken)
        {
            // Nested using blocks dispose in reverse order, so the debug file is disposed before
            // the file stream it writes to.
            using (var fileStream = LongPathFile.Create(LongPath.Combine(outputFolderPath, OutputRelativeFilePath)))
            using (var debugFile = new ComponentDebugFile(fileStream, ComponentDebugFileMode.Create))
            {
                debugFile.CompilerVersion = _compilerVersion;
                // Guid.Parse throws a FormatException if BuildSignature is not a GUID string.
                debugFile.Signature = Guid.Parse(_componentBuildResult.BuildSignature);
                debugFile.ExecutableInfos = GetExecutableInfos();
                debugFile.ComponentName = _componentRoot.ComponentRuntimeName;
                debugFile.TargetName = GetTargetName();
                await debugFile.SetSourceFileEntriesAsync(_componentBuildResult.DebugSource, cancellationToken);
            }
        }

        private IEnumerable<INativeExecutableInfo> GetExecutableInfos()
        {
            // This is a deferred LINQ query, so the factories run only when the debug file
            // enumerates it.
            return _componentBuildResult.GetMemberBuiltPackagesOfType<INativeBuiltPackage>()
                                        .Select(package => CreateExecutableInfo(package))
                                        .WhereNotNull();
        }

        private INativeExecutableInfo CreateExecutableInfo(INativeBuiltPackage package)
        {
            // Every factory is asked; SingleOrDefault returns null when none produces an info and
            // throws InvalidOperationException when more than one does.
            return _factories
                   .Select(factory => factory.CreateExecutableInfo(package))
                   .SingleOrDefault(info => info != null);
        }

        private QualifiedName GetTargetName()
        {
            // The target comes from the first native package only; with no packages, or a null
            // identity, QualifiedName.Empty is used.
            return _componentBuildResult.GetMemberBuiltPackagesOfType<INativeBuiltPackage>().FirstOrDefault()?.TargetIdentity ?? QualifiedName.Empty;
        }
    }
}
