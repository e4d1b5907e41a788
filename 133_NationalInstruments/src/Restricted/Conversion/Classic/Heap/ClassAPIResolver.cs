/*
 * Resolves a use of a class method or property to the target it should convert to. When built-in
 * files are not converted, ResolveClassAPI first consults the source mappings for built-in
 * classes, which yield a qualified-name target. When no mapping applies, it loads the class file,
 * looks for a member with the used name, and climbs the parent-class links until a member resolves
 * or the chain ends. FindPathToClassAPIUsage walks the same chain but builds a path relative to
 * the caller's link. Each method returns one of two result kinds, or null when nothing resolves.
 */
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Conversion.Classic;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.FileTypes.ClassFiles;
using NationalInstruments.Conversion.Classic.FileTypes.Common;
using NationalInstruments.Conversion.Classic.FileTypes.VI;
using NationalInstruments.Conversion.Classic.Linker;
using NationalInstruments.Conversion.Classic.Runner;
using NationalInstruments.Conversion.SourceMapping;
using NationalInstruments.Core;
using NationalInstruments.Restricted.Conversion.Classic.FileTypes.Common;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Linkage.LinkRefs;

namespace NationalInstruments.Restricted.Conversion.Classic.Heap
{
    internal abstract class ClassAPIResolutionResult
    {
        /// <summary>
        /// The protected constructor means only subclasses can create results.
        /// </summary>
        protected ClassAPIResolutionResult()
        {
        }
    }

    /// <summary>
    /// Result for a usage whose source mapping points at a target named by file and qualified name.
    /// </summary>
    internal class QualifiedNameTargetResolutionResult : ClassAPIResolutionResult
    {
        internal FileQualifiedNameTarget QualifiedNameTarget { get; }
        internal QualifiedNameTargetResolutionResult(FileQualifiedNameTarget qualifiedNameTarget)
        {
            QualifiedNameTarget = qualifiedNameTarget;
        }
    }

    /// <summary>
    /// Result for a usage found in a loaded class file. It carries the member path as resolved from
    /// that class file.
    /// </summary>
    internal class ResolvedPathToClassMemberResolutionResult : ClassAPIResolutionResult
    {
        internal LVPath ResolvedPathToClassMember { get; }
        public ResolvedPathToClassMemberResolutionResult(LVPath resolvedPathToClassMember)
        {
            ResolvedPathToClassMember = resolvedPathToClassMember;
        }
    }

    internal static class ClassAPIResolver
    {
        /// <summary>
        ///     Resolves a class method or property usage.
        /// </summary>
        /// <param name="host">The composition host.</param>
        /// <param name="absoluteOrPseudopath">The absolute path or pseudoabsolute path to the file of the class or LVOOP Global containing the method or property.</param>
        /// <param name="qualifiedName">
        ///     For a class target, the qualified name of the class file, otherwise <see cref="QualifiedName.Empty" /> if the
        ///     target is an LVOOP Global.
        /// </param>
        /// <param name="usage">The method or property usage.</param>
        /// <param name="callingFile">The file containing the usage.</param>
        /// <param name="useVICallerMoc">Indicates that the calling VI is part of the same project as the class.</param>
        /// <returns>
        ///     The result of resolving the usage. Will be either
        ///     <see cref="QualifiedNameTargetResolutionResult" />,
        ///     <see cref="ResolvedPathToClassMemberResolutionResult" />, or <c>null</c> if the usage cannot be resolved.
        /// </returns>
        internal static ClassAPIResolutionResult ResolveClassAPI(
            ICompositionHost host,
            LVPath absoluteOrPseudopath, 
            QualifiedName qualifiedName,
            ClassAPIUsage usage,
            ClassicFile callingFile,
            bool useVICallerMoc)
        {
            // The result stays null when built-in files are converted, so the lookup goes straight
            // to the loaded class file.
            ClassAPIResolutionResult result = null;
            if (!host.GetSharedExportedValue<ConvertSettings>().ConvertBuiltInFiles)
            {
                // The calling file's major version selects which version's mappings apply.
                result = ResolveClassAPIForBuiltInFile(host, absoluteOrPseudopath, qualifiedName, usage,
                    (int)callingFile.Version.Major, useVICallerMoc);
            }
            // A mapping lookup that finds nothing usable also falls back to loading the class
            // file.
            return result ?? ResolveClassAPIForLoadedFile(host, absoluteOrPseudopath, qualifiedName, usage, callingFile, useVICallerMoc);
        }

        private static ClassAPIResolutionResult ResolveClassAPIForBuiltInFile(ICompositionHost host,
            LVPath absoluteOrPseudopath, QualifiedName qualifiedName,
            ClassAPIUsage usage, int majorVersion, bool useVICallerMoc)
        {
            ClassAPIResolutionResult resolutionResult = null;

            MappingManager mappingManager = host.GetSharedExportedValue<MappingManager>();
            // Takes the first mapped member whose name equals the used API part. If nothing
            // matches, the result stays null.
            var memberSource = mappingManager.GetClassMemberSourceMappings(absoluteOrPseudopath,
                    qualifiedName, majorVersion)
                .FirstOrDefault(memeber => memeber.Name == usage.APIPartName);

            if (memberSource != null)
            {
                MappingTarget memberTarget = memberSource.Target;

                var qualifiedNameTarget = memberTarget as FileQualifiedNameTarget;
                var targetGroup = memberTarget as VICallTargetGroup;

                if (qualifiedNameTarget != null)
                {
                    // A direct qualified-name target is returned only when the caller is in the
                    // same project as the class. Otherwise null is returned and the usage is
                    // resolved from the loaded file instead.
                    if (useVICallerMoc)
                    {
                        resolutionResult = new QualifiedNameTargetResolutionResult(qualifiedNameTarget);
                    }
                }
                else if (targetGroup != null)
                {
                    // SelectTarget picks the group's target according to the same flag. A chosen
                    // target of any other kind yields null.
                    var target = VICallTargetGroup.SelectTarget(memberTarget, useVICallerMoc);
                    var qualifiedNameProviderProvisionTarget = target as FileQualifiedNameTarget;
                    if (qualifiedNameProviderProvisionTarget != null)
                    {
                        resolutionResult = new QualifiedNameTargetResolutionResult(qualifiedNameProviderProvisionTarget);
                    }
                }
            }

            return resolutionResult;
        }

        private static ClassAPIResolutionResult ResolveClassAPIForLoadedFile(ICompositionHost host,
            LVPath absoluteOrPseudopath, QualifiedName qualifiedName,
            ClassAPIUsage usage, ClassicFile callingFile, bool useVICallerMoc)
        {
            ClassFile classFile;
            // Fails, and the method returns null, when the class should use a built-in equivalent,
            // is a file to skip, cannot be resolved, or does not load successfully.
            if (TryGetClassFileForAbsoluteOrPseudopath(callingFile, absoluteOrPseudopath, qualifiedName, out classFile))
            {
                // Try to find pseudo path to the member.
                ClassMember classMember = GetClassMemberForAPIUsage(classFile, usage);
                LVPath resolvedPath;
                // A member counts only if its path also resolves from the class file. A member
                // found by name whose path does not resolve falls through to the ancestor search.
                if (classMember != null && classFile.TryResolvePath(classMember.Path, out resolvedPath))
                {
                    return new ResolvedPathToClassMemberResolutionResult(resolvedPath);
                }

                // Try in ancestor classes.
                if (classFile.ParentClassLinkRef != null && classFile.ParentClassLinkRef.Path != null)
                {
                    // The parent link path is combined with this class file's path, then resolved
                    // from the calling file.
                    LVPath fullUnresolvedPathToParentClass = classFile.Path.Combine(classFile.ParentClassLinkRef.Path);
                    LVPath absolutePathToParentClass;
                    if (!callingFile.TryResolveToPseudopathOrAbsolutePath(fullUnresolvedPathToParentClass, out absolutePathToParentClass))
                    {
                        return null;
                    }
                    // Recurses through ResolveClassAPI rather than this method, so each ancestor
                    // is checked against the built-in mappings again before its file is loaded.
                    return ResolveClassAPI(host, absolutePathToParentClass, classFile.ParentClassLinkRef.QualifiedName, usage, callingFile, useVICallerMoc);
                }
            }

            // Reached when the class file cannot be obtained, or when the class has no parent link
            // with a path.
            return null;
        }

        /// <summary>
        ///     Resolves a class method or property usage in a virutal instrument.
        /// </summary>
        /// <param name="callingFile">The file containing the usage.</param>
        /// <param name="classLinkRef">A dynamic information linkref used to call the class.</param>
        /// <returns>
        ///     The path to the method or property if successful, otherwise <c>null</c>.
        /// </returns>
        internal static LVPath FindPathToClassAPIUsage(VirtualInstrumentBase callingFile, DynamicInfoToUDClassAPILinkRef classLinkRef)
        {
            // Starts from the link's own path and qualified name. Each step up the hierarchy
            // replaces both with the parent link's values.
            LVPath unresolvedPathToClass = classLinkRef.Path;
            QualifiedName qualifiedNameToclass = classLinkRef.QualifiedName;
            ClassFile classFile;

            while (TryGetClassFileForUnresolvedPath(callingFile, unresolvedPathToClass, qualifiedNameToclass,
                out classFile))
            {
                ClassMember classMember = GetClassMemberForAPIUsage(classFile, classLinkRef.Usage);
                LVPath resolvedPath;
                if (classMember != null && classFile.TryResolvePath(classMember.Path, out resolvedPath))
                {
                    // Returns the accumulated unresolved path combined with the member's path, not
                    // resolvedPath; resolving only confirms that the member exists. For a class
                    // linked as P whose parent link is Q, a member M found only in the parent
                    // yields P combined with Q combined with M.
                    return unresolvedPathToClass.Combine(classMember.Path);
                }

                if (classFile.ParentClassLinkRef != null && classFile.ParentClassLinkRef.Path != null)
                {
                    // Each parent link path is appended to the accumulated path, so ancestor paths
                    // stay relative to the original link.
                    unresolvedPathToClass = unresolvedPathToClass.Combine(classFile.ParentClassLinkRef.Path);
                    qualifiedNameToclass = classFile.ParentClassLinkRef.QualifiedName;
                }
                else
                {
                    // Could not resolve the class API usage
                    return null;
                }
            }

            // Reached when a class file along the chain cannot be obtained.
            return null;
        }

        private static bool TryGetClassFileForUnresolvedPath(ClassicFile callingFile, LVPath unresolvedPathToClass,
            QualifiedName qualifiedName, out ClassFile classFile)
        {
            LVPath absolutePath;
            // Null or invalid paths, and paths the calling file cannot resolve, fail before the
            // skip and load checks run.
            if (unresolvedPathToClass.IsNullOrInvalid() ||
                !callingFile.TryResolveToPseudopathOrAbsolutePath(unresolvedPathToClass, out absolutePath))
            {
                classFile = null;
                return false;
            }

            return TryGetClassFileForAbsoluteOrPseudopath(callingFile, unresolvedPathToClass, qualifiedName, out classFile);
        }

        private static bool TryGetClassFileForAbsoluteOrPseudopath(ClassicFile callingFile,
            LVPath absoluteOrPseudopath, QualifiedName qualifiedName, out ClassFile classFile)
        {
            if (ShouldSkipClassFile(callingFile, absoluteOrPseudopath, qualifiedName))
            {
                classFile = null;
                return false;
            }

            return TryLoadClassFile(callingFile, absoluteOrPseudopath, out classFile);
        }

        private static bool ShouldSkipClassFile(ClassicFile callingFile, LVPath absoluteOrPseudopath, QualifiedName qualifiedNameToClass)
        {
            // A class is skipped if it should be replaced by its built-in equivalent for the
            // calling file's major version, or if it is a file to skip.
            return ClassicConversionHelpers.ShouldUseBuiltInEquivalent(absoluteOrPseudopath, qualifiedNameToClass, (int)callingFile.Version.Major, callingFile.Host) ||
                    ClassicConversionHelpers.IsLabVIEWFileToSkip(absoluteOrPseudopath, callingFile.Host);
        }

        private static bool TryLoadClassFile(ClassicFile callingFile, LVPath absoluteOrPseudopath, out ClassFile classFile)
        {
            LVPath resolvedPath;
            if (!callingFile.TryResolvePath(absoluteOrPseudopath, out resolvedPath))
            {
                classFile = null;
                return false;
            }

            classFile = (ClassFile)FileLoader.GetFile(resolvedPath, callingFile.Host);
            // A null file, or any load result other than success, counts as failure, even though
            // classFile still holds whatever was loaded.
            return classFile?.LoadResult == LoadResult.Success;
        }

        private static ClassMember GetClassMemberForAPIUsage(ClassFile classFile, ClassAPIUsage usage)
        {
            ClassMember classMember = null;
            // Only these six usage kinds look up a member by name. Any other kind yields null,
            // which callers treat as not found in this class, so they move on to the parent class.
            switch (usage.UsageKind)
            {
                case ClassAPIUsageKind.ClassProperty:
                case ClassAPIUsageKind.InstanceOfVICallerMethod:
                case ClassAPIUsageKind.InstanceOfVIMethod:
                case ClassAPIUsageKind.InvokeStaticMethod:
                case ClassAPIUsageKind.InvokeVICallerMethod:
                case ClassAPIUsageKind.InvokeVIMethod:
                    // The first member whose name matches exactly wins.
                    classMember = classFile.Members.FirstOrDefault(member => member.Name == usage.APIPartName);
                    break;
                default:
                    // Do nothing
                    break;
            }

            return classMember;
        }
    }
}
