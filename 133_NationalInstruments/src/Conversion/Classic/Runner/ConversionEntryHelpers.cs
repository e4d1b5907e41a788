using NationalInstruments.Compiler;
using NationalInstruments.Conversion.Classic;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Conversion.Classic.Runner;
using NationalInstruments.Conversion.Classic.VI;
using NationalInstruments.Conversion.SourceMapping;
using NationalInstruments.Core;
using NationalInstruments.Restricted.Conversion.Classic.Converters;
using NationalInstruments.Restricted.Conversion.Classic.Runner;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Values;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using NationalInstruments.VI;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.Composition;
using NationalInstruments.Conversion.Classic.FileTypes.Common;
using NationalInstruments.Conversion.Classic.FileTypes.ClassFiles;
using LongPathDirectory = NationalInstruments.Core.IO.LongPathDirectory;

namespace NationalInstruments.Conversion.Classic.Runner
{
    public static class ConversionEntryHelpers
    {
        public static IEnumerable<ConversionMessage> GatherAssociatedConversionMessages(this ConversionEntry entry)
        {
            // Entry messages come before the ClassicFile's load messages.
            return entry.ErrorLog.Messages.Concat(entry.ClassicFile.ErrorLog.Messages);
        }

        /// <summary>
        /// Returns the transitive dependency closure. The start entry is excluded, so a dependency
        /// cycle back to it stops the walk.
        /// </summary>
        public static HashSet<Dependency> GetAllRecursiveDependencies(this ConversionEntry entry)
        {
            HashSet<Dependency> resultSet = new HashSet<Dependency>();
            GetAllRecursiveDependenciesHelper(entry, resultSet, entry);
            return resultSet;
        }

        private static void GetAllRecursiveDependenciesHelper(this ConversionEntry entry, HashSet<Dependency> resultSet, ConversionEntry originalSource)
        {
            foreach (var dependency in entry.Dependencies)
            {
                // Recursion happens only when the dependency is new to the set, so shared or
                // cyclic dependencies are visited once.
                if ((dependency.ConversionEntry != originalSource) && resultSet.Add(dependency))
                {
                    // Should use the yield syntax instead, but due to a CLR runtime assert upon iterator creation, 
                    // we are forced to keep the results in a set and use a helper method.
                    GetAllRecursiveDependenciesHelper(dependency.ConversionEntry, resultSet, originalSource);
                }
            }
        }

        public static bool DependsOn(this ConversionEntry entry, ConversionEntry dependencyEntry)
        {
            // Counts both direct Dependencies and entry-typed dependency targets.
            return entry.Dependencies.Any(d => d.ConversionEntry == dependencyEntry) ||
                entry.DependencyTargets.OfType<ConversionEntryDependencyTarget>().Any(d => d.TargetEntry == dependencyEntry);
        }

        public static bool TryCreateOutputDirectory(this ConversionEntry entry)
        {
            try
            {
                LVPath directory = entry.NextGenFilePath.GetDirectoryName();
                // An empty directory means the output sits at the root, so there is nothing to
                // create.
                if (!directory.IsNullOrEmpty() && !directory.DirectoryExists())
                {
                    LongPathDirectory.CreateDirectory(directory.LVPathToString());
                }
                return true;
            }
            catch (PathTooLongException)
            {
                entry.Abort(ConversionError.UnexpectedError, ConversionMessageFactory.FileOutputPathTooLong());
                return false;
            }
        }


        /// <summary>
        /// Tries to find file information from the input map source map for the given 
        /// ConversionEntry and outputs the information as SourceMapping.FileQualifiedNameTarget.
        /// </summary>
        /// <param name="conversionEntry">The ConversionEntry to get information from.</param>
        /// <param name="inputMappingTarget">Output the data mapped from the input source map.</param>
        /// <returns>False if no information was found in the input source map.</returns>
        internal static bool TryFindFileMappingForInputMapping(this ConversionEntry conversionEntry, out FileQualifiedNameTarget inputMappingTarget)
        {
            return conversionEntry.ClassicFile.TryFindFileMappingForInputMapping(out inputMappingTarget);
        }


        /// <summary>
        /// Tries to find file target information from the input map source map for the given file and outputs the 
        /// information as SourceMapping.FileQualifiedNameTarget.
        /// </summary>
        /// <param name="classicFile">The file to get input map file target information from.</param>
        /// <param name="inputMappingTarget">Output the data mapped from the input source map file schema data.</param>
        /// <returns>False if no information was found in the input source map.</returns>
        internal static bool TryFindFileMappingForInputMapping(this ClassicFile classicFile, out FileQualifiedNameTarget inputMappingTarget)
        {
            // If this file is a VI owned by a class, then try the mapping of the owning class.
            if (classicFile is FileTypes.VI.VirtualInstrumentBase vi && vi.ContainingLibrary is FileTypes.ClassFiles.ClassFile classCd)
            {
                return classCd.TryFindClassMemberMappingForInputMapping(vi, out inputMappingTarget);
            }

            // The lookup key is a pseudopath of the file path, combined with the qualified name
            // and major version.
            var mappingFilePath = PathExtensions.ConvertPathToPseudopath(classicFile.Host, classicFile.Path.ToString());

            // If not, try by/with the file path and qualified (vim/ctl/typedef) Name
            var mappingManager = classicFile.Host.GetSharedExportedValue<MappingManager>();
            return mappingManager.TryFindFileMappingForInputMapping(mappingFilePath,
                classicFile.QualifiedName, (int)classicFile.Version.Major, out inputMappingTarget);
        }


        internal static TypeDefinitionCacheKey CreateTypeDefinitionCacheKey(this ConversionEntry conversionEntry, QualifiedName typeName)
        {
            return new TypeDefinitionCacheKey
            {
                TypeQualifiedName = typeName,
                // Use the version from our file.  This is equivalent to the request of the calling method,
                // since the requested path is its own dependency magically preserved by the package registration.
                VersionNumber = (int)conversionEntry.ClassicFile.Version.Major,
                // If we are a VI, then be sensitive to our conversion behavior.  
                // Otherwise, default sensitivity (empty string).
                ConversionBehavior = conversionEntry.ConversionBehavior?.TypeBehavior
            };
        }



        internal static void AbortOnUnexpectedError(this ConversionEntry entry, Exception exception)
        {
            var messages = new List<ConversionMessage> { ConversionMessageFactory.ErrorConvertingFile() };
            // An abort wrapper is unwrapped so the log records the underlying exception along with
            // the wrapper's own messages.
            if (exception is NationalInstruments.Conversion.Classic.Converters.FileConversionAbortedException aborted)
            {
                exception = aborted.InnerException;
                messages.AddRange(aborted.ConversionMessages);
            }

            entry.ConversionLog.ReportErrorInternal(1291537092u, exception,
                // The file name is already contained in the messages and exception, so we don't have to provide it here.
                string.Join(", ", messages));

            entry.Abort(ConversionError.UnexpectedError, messages);
        }

        internal static void AddService(this ConversionEntry entry, object service)
        {
            entry.AddServices(service.ToEnumerable());
        }
    }
}
