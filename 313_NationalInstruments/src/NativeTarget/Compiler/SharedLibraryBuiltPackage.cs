using System;
using System.Collections.Generic;
using NationalInstruments.Compiler;
using NationalInstruments.ExecutionFramework;
using System.Runtime.Serialization;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;

namespace NationalInstruments.NativeTarget.Compiler
{
    /// <summary>
    /// Holds the information produced by the compiler
    /// </summary>
    /// <seealso cref="NationalInstruments.NativeTarget.Compiler.ExternalLibraryBuiltPackage" />
    /// <seealso cref="NationalInstruments.ExecutionFramework.IDependsOnExternalFiles" />
    [Serializable]
    public sealed class SharedLibraryBuiltPackage : ExternalLibraryBuiltPackage, IDependsOnExternalFiles, IEquatable<SharedLibraryBuiltPackage>
    {
        /// <summary>
        /// Holds the library path, the path to copy it to, and the copy flag. It is the only state
        /// this class adds to serialization, equality and hashing.
        /// </summary>
        private readonly ExternalFileDependencyInfo _externalFileDependencyInfo;

        /// <summary>
        ///  Constructor that takes in the information needed to setup the build output.
        /// </summary>
        /// <param name="runtimeEntityIdentity">The runtime entity identity.</param>
        /// <param name="targetIdentity">The target identity.</param>
        /// <param name="compilerVersion">The version of the wiring rules used during the build process.</param>
        /// <param name="libraryPathOrName">The path to the output library.</param>
        /// <param name="shouldLibraryBeCopiedOnDeploy">if set to <c>true</c> the library should be copied to the build directory during deploy.</param>
        /// <param name="entryPointIdentities">The identities of the methods that are region loop entrypoints that wrote
        /// or read properties or invoke methods directly or indirect this built library.</param>
        /// <param name="metadata">The metadata produced by the compiler.</param>
        public SharedLibraryBuiltPackage(
            CompileSpecification runtimeEntityIdentity,
            QualifiedName targetIdentity,
            uint compilerVersion,
            string libraryPathOrName,
            bool shouldLibraryBeCopiedOnDeploy,
            IEnumerable<CompileSpecification> entryPointIdentities,
            CompileMetadata metadata)
            : base(runtimeEntityIdentity, targetIdentity, compilerVersion, entryPointIdentities, metadata)
        {
            // When copying, only the file name is kept, so the library lands directly in the
            // destination directory. For example, "out\bin\foo.so" becomes "foo.so". Otherwise the
            // given path or name is stored unchanged.
            var relativePathToCopyTo = shouldLibraryBeCopiedOnDeploy
                ? LongPath.GetFileName(libraryPathOrName)
                : libraryPathOrName;

            _externalFileDependencyInfo = new ExternalFileDependencyInfo(
                libraryPathOrName,
                relativePathToCopyTo,
                shouldLibraryBeCopiedOnDeploy);
        }

        /// <summary>
        /// The path or name of the library.
        /// </summary>
        public string LibraryPathOrName => _externalFileDependencyInfo.FilePath;

        /// <summary>
        /// If true the library should copied to the build directory during deploy.
        /// </summary>
        public bool ShouldLibraryBeCopiedOnDeploy => _externalFileDependencyInfo.WasFileCopiedOrCreated;

        /// <inheritdoc/>
        public override ObjectTypeInExecutionSystem ObjType
        {
            get { return ObjectTypeInExecutionSystem.SharedLibrary; }
        }

        /// <summary>
        /// Copies the library to the destination directory.
        /// </summary>
        /// <param name="destinationDirectory">The destination directory.</param>
        /// <exception cref="NationalInstruments.Compiler.CompileException">If the library cannot be found or the copy fails.</exception>
        public IEnumerable<ExternalFileDependencyInfo> CopyFiles(string destinationDirectory)
        {
            // When no copy is needed, nothing on disk is touched, but the dependency info is still
            // returned.
            if (ShouldLibraryBeCopiedOnDeploy)
            {
                // The source is checked first, so a missing library gets its own message rather
                // than the general copy-failure one.
                if (!LongPathFile.Exists(LibraryPathOrName))
                {
                    throw new CompileException($"Unable to copy Library for SLI, {RuntimeEntityIdentity.EditorName}; library not found at expected location: {LibraryPathOrName}.");
                }

                try
                {
                    var destination = LongPath.Combine(destinationDirectory, _externalFileDependencyInfo.RelativePathToCopyTo);
                    // An existing file at the destination is overwritten. A repeated deploy to
                    // the same directory replaces the library there.
                    {
                        // Creates any missing parent directories of the destination before
                        // copying.
                        LongPathDirectory.CreateDirectory(LongPath.GetDirectoryName(destination));
                        LongPathFile.Copy(LibraryPathOrName, destination, true);
                    }
                }
                catch
                {
                    // Any failure while combining the path, creating the directory or copying is
                    // reported as a CompileException with this fixed message.
                    throw new CompileException($"Unable to copy Library for SLI, {RuntimeEntityIdentity.EditorName}; exception thrown during copy operation.");
                }
            }

            // Returns a single-element sequence whether or not a copy happened.
            return _externalFileDependencyInfo.ToEnumerable();
        }

        /// <summary>
        /// Private De-serialization constructor.
        /// </summary>
        /// <param name="info">The information.</param>
        /// <param name="context">The context.</param>
        private SharedLibraryBuiltPackage(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // The key must match the one written in GetObjectData. Using nameof on both sides
            // keeps them in step if the field is renamed.
            _externalFileDependencyInfo = (ExternalFileDependencyInfo)info.GetValue(nameof(_externalFileDependencyInfo), typeof(ExternalFileDependencyInfo));
        }

        /// <inheritdoc/>
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue(nameof(_externalFileDependencyInfo), _externalFileDependencyInfo);
        }

        #region Implementation of IEquatable<SharedLibraryBuiltPackage>

        /// <inheritdoc/>
        public bool Equals(SharedLibraryBuiltPackage other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            // Packages are equal only when the base data and the dependency info both match.
            return base.Equals(other) &&
                _externalFileDependencyInfo == other._externalFileDependencyInfo;
        }

        #endregion

        #region Overrides of Object

        /// <inheritdoc/>
        public override bool Equals(object obj)
        {
            if (obj is null)
            {
                return false;
            }

            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            // Comparing exact runtime types keeps Equals symmetric between this type and other
            // ExternalLibraryBuiltPackage types.
            return obj.GetType() == GetType() && Equals((SharedLibraryBuiltPackage)obj);
        }

        /// <summary>
        /// Determines if two SharedLibraryBuiltPackage objects are equal.
        /// </summary>
        /// <param name="left">The left value to compare.</param>
        /// <param name="right">The right value to compare.</param>
        /// <returns>True if the two inputted values are equal.</returns>
        public static bool operator ==(SharedLibraryBuiltPackage left, SharedLibraryBuiltPackage right)
        {
            // The static object.Equals handles nulls before calling the override. Two nulls
            // compare equal, and exactly one null compares unequal.
            return Equals(left, right);
        }

        /// <summary>
        /// Determines if two SharedLibraryBuiltPackage objects are not equal.
        /// </summary>
        /// <param name="left">The left value to compare.</param>
        /// <param name="right">The right value to compare.</param>
        /// <returns>True if the two inputted values are not equal.</returns>
        public static bool operator !=(SharedLibraryBuiltPackage left, SharedLibraryBuiltPackage right)
        {
            return !Equals(left, right);
        }

        /// <inheritdoc/>
        public override int GetHashCode()
        {
            // Combines the same two parts that Equals compares, so equal packages produce equal
            // hash codes.
            return HashCodeHelper.CombineHashCodes(
                base.GetHashCode(),
                _externalFileDependencyInfo.GetHashCode());
        }

        #endregion
    }
}
