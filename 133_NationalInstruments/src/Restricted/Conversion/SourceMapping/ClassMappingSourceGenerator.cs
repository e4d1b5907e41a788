/*
 * Builds the mapping source for a class file and its members. InitializeMappingSourceGenerator
 * must run before CreateMapping. It collects a generator for each dynamic-dispatch member VI found
 * among the entry's child conversion entries, plus one for each class property. It stores them
 * with a target generator under the entry's reordering-file target. CreateMapping later picks one
 * stored set, builds a class source based on either a path or a qualified name, gives it that
 * set's target, and attaches each member mapping that is not null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Conversion.Classic;
using NationalInstruments.Conversion.Classic.FileTypes.ClassFiles;
using NationalInstruments.Conversion.Classic.FileTypes.Common;
using NationalInstruments.Conversion.Classic.FileTypes.VI.TerminalReordering;
using NationalInstruments.Conversion.Classic.Runner;
using NationalInstruments.Conversion.Classic.VI;
using NationalInstruments.Conversion.SourceMapping;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Values;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.Conversion.SourceMapping
{
    internal class ClassMappingSourceGenerator : MappingSourceGenerator
    {
        public ClassMappingSourceGenerator(ClassFile classicFile) : base(classicFile)
        {
        }

        /// <inheritdoc/>
        public override void InitializeMappingSourceGenerator(ConversionEntry entry)
        {
            // A new target generator is created on each call and kept with this call's generators,
            // so each reordering-file target gets its own class-level target.
            MappingTargetGenerator targetGenerator = entry.Converter.CreateMappingTargetGenerator();

            List<MappingSourceGenerator> mappingSourceGenerators = new List<MappingSourceGenerator>();
            ClassFile classFile = (ClassFile)ClassicFile;
            foreach (ClassMember classMember in classFile.Members)
            {
                LVPath memberPath;
                // Members whose path cannot be resolved against the class file get no generator at
                // all.
                if (classFile.TryResolvePath(classMember.Path, out memberPath))
                {
                    // Child entries match when their disk path equals the resolved member path
                    // exactly; more than one entry may match.
                    var memberFiles = entry.Children.Where(me => me.ClassicFileDiskPath == memberPath);
                    // Only the first matching child decides whether a member generator is made: it
                    // must be a dynamic-dispatch member VI. The filter below limits only which
                    // children initialize the generator, so a generator is still added when every
                    // matching child is aborted or not convertible.
                    if (!memberFiles.IsEmpty() && ClassMappingWillContainMemberMapping(memberFiles.First().ClassicFile))
                    {
                        ClassMemberMappingSourceGenerator memberMappingSourceGenerator =
                            new ClassMemberMappingSourceGenerator(classMember.Name, classFile);
                        foreach (ConversionEntry memberConversionEntry in memberFiles.Where(me => me.IsConvertible && !me.Aborted))
                        {
                            memberMappingSourceGenerator.InitializeMappingSourceGenerator(memberConversionEntry);
                        }
                        mappingSourceGenerators.Add(memberMappingSourceGenerator);
                    }
                }
            }
            foreach (ClassProperty classProperty in classFile.Properties)
            {
                // Properties are initialized with the class entry itself, not with a child entry,
                // and are added without any path resolution.
                var classPropertyMappingSourceGenerator = new ClassPropertyMappingSourceGenerator(classProperty, classFile);
                classPropertyMappingSourceGenerator.InitializeMappingSourceGenerator(entry);
                mappingSourceGenerators.Add(classPropertyMappingSourceGenerator);
            }

            var generatorForReorderingFile = new ClassMappingResourceForMoc(targetGenerator, mappingSourceGenerators);

            // Results are keyed by reordering-file target so CreateMapping can choose among
            // several initializations; a repeated key overwrites the earlier set.
            _mappingResource[entry.ConversionBehavior.ReorderingFileTarget] = generatorForReorderingFile;
        }

        /// <summary>
        /// Check if the filetype will create a Dynamic MoC Targetmap
        /// </summary>
        public static bool ClassMappingWillContainMemberMapping(ClassicFile memberFile)
        {
            // The pattern match yields false for any file that is not a VirtualInstrument,
            // including null.
            return memberFile is VirtualInstrument vi && vi.IsDynamicDispatchClassMember();
        }

        /// <summary>
        /// This must hold at least one entry before CreateMapping runs, since that method reads a
        /// value from it unconditionally.
        /// </summary>
        private readonly Dictionary<ReorderingFileTarget, ClassMappingResourceForMoc> _mappingResource = new Dictionary<ReorderingFileTarget, ClassMappingResourceForMoc>();

        /// <summary>
        /// Pairs the class-level target generator with the member and property generators gathered
        /// in one initialization.
        /// </summary>
        private class ClassMappingResourceForMoc
        {
            public MappingTargetGenerator TargetGenerator { get; }
            public IEnumerable<MappingSourceGenerator> ClassMemberMappingSourceGenerators { get; }

            public ClassMappingResourceForMoc(MappingTargetGenerator targetGenerator, IEnumerable<MappingSourceGenerator> memberMappingGenerators)
            {
                TargetGenerator = targetGenerator;
                ClassMemberMappingSourceGenerators = memberMappingGenerators;
            }
        }

        /// <inheritdoc/>
        public override MappingSource CreateMapping(ICompositionHost host)
        {
            var mappingSource = CreateMappingSource(host);
            
            ClassMappingResourceForMoc classMappingForMoc;
            // The configured target only matters when more than one reordering-file target was
            // initialized.
            var nonDefaultTarget = host.GetSharedExportedValue<ConvertSettings>().TargetOfClassFileToBeMapped;
            if (_mappingResource.Count == 1
                || !_mappingResource.TryGetValue(nonDefaultTarget, out classMappingForMoc))
            {
                // This path is taken with a single resource, or when the configured target has no
                // entry. With several keys, the pair chosen follows dictionary enumeration order
                // rather than the setting.
                classMappingForMoc = _mappingResource.FirstOrDefault().Value;
            }
            mappingSource.Target = classMappingForMoc.TargetGenerator.CreateMappingTarget();

            // Add class member
            foreach (MappingSourceGenerator classMemberMappingSourceGenerator in classMappingForMoc.ClassMemberMappingSourceGenerators)
            {
                MappingSource generateMappingSource = classMemberMappingSourceGenerator.CreateMapping(host);
                // Member generators may return null; those results are skipped rather than added.
                if (generateMappingSource != null)
                {
                    mappingSource.AddMember(generateMappingSource);
                }
            }

            return mappingSource;
        }

        /// <summary>
        /// A path-based source is preferred when the class file's path converts to a pseudopath;
        /// otherwise this falls back to a qualified-name source. The parent is filled in with the
        /// same preference.
        /// </summary>
        private MappingSource CreateMappingSource(ICompositionHost host)
        {
            MappingSource mappingSource;
            ClassFile classFile = (ClassFile)ClassicFile;

            // Try to resolve File path from relative to absolute path
            var path = PathExtensions.ConvertPathToPseudopath(host, ClassicFile.Path.ToString());
            if (path != null)
            {
                ClassPathSource classPathSource = ClassPathSource.Create(ElementCreateInfo.ForNew);
                mappingSource = classPathSource;
                classPathSource.FilePath = path;
                // Path sources are set to match every version.
                classPathSource.VersionRange = VersionRange.All;
                // Parent class  not a dll
                LVPath parentPath;
                if (classFile.ParentClassPath != null && ClassicFile.TryResolvePath(classFile.ParentClassPath, out parentPath))
                {
                    var parentPseudoPath = PathExtensions.ConvertPathToPseudopath(host, parentPath.ToString());
                    if (parentPseudoPath != null)
                    {
                        classPathSource.ParentPath = parentPseudoPath;
                    }
                }
            }
            else
            {
                ClassQualifiedNameSource classQualifiedNameSource = ClassQualifiedNameSource.Create(ElementCreateInfo.ForNew);
                mappingSource = classQualifiedNameSource;
                classQualifiedNameSource.QualifiedName = ClassicFile.QualifiedName;
                // Parent class is a dll
                if (classFile.ParentClassLinkRef != null)
                {
                    LVPath parentClassPath;
                    if (classFile.ParentClassPath != null &&
                        ClassicFile.TryResolvePath(classFile.ParentClassPath, out parentClassPath))
                    {
                        var parentClassPathString = parentClassPath.ToString();
                        var parentPseudoPath = PathExtensions.ConvertPathToPseudopath(host, parentClassPathString);
                        if (parentPseudoPath != null)
                        {
                            classQualifiedNameSource.ParentPath = parentPseudoPath;
                        }
                    }
                    // When no parent pseudopath was set above, the linked parent is recorded by
                    // the link reference's qualified name instead.
                    if (classQualifiedNameSource.ParentPath == null)
                    {
                        classQualifiedNameSource.ParentQualifiedName = classFile.ParentClassLinkRef.QualifiedName;
                    }
                }
            }
            return mappingSource;
        }
    }
}
