using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core.IO;
using NationalInstruments.MocCommon.Distributions.SourceModel;

namespace NationalInstruments.MocCommon.Distributions.DistributionBuild
{
    /// <summary>
    /// Represents a model of a package instructions file.
    /// </summary>
    public sealed class VelleviaPackageInstructions
    {
        /// <summary>
        /// Guards the lazily created list, because steps may be added and read from different
        /// threads.
        /// </summary>
        private readonly object _lock = new object();

        private List<VelleviaCustomExecuteAction> _customExecutes;

        /// <summary>
        /// Initializes a new instance of the <see cref="VelleviaPackageInstructions"/> class.
        /// </summary>
        /// <param name="payloadDirectory">The directory of the payload.</param>
        public VelleviaPackageInstructions(string payloadDirectory)
        {
            Verifier.VerifyArgumentIsNotNullOrEmpty(payloadDirectory, "payloadDirectory");

            PayloadDirectory = payloadDirectory;
        }

        /// <summary>
        /// Gets the directory of the payload.
        /// </summary>
        public string PayloadDirectory { get; }

        /// <summary>
        /// Gets a value indicating whether there are any elements (<see cref="CustomExecutes" />) added to the package
        /// instructions file.
        /// </summary>
        public bool AnyElements
        {
            get
            {
                lock (_lock)
                {
                    // False while no step has ever been added, because the list is still null.
                    return _customExecutes?.Any() ?? false;
                }
            }
        }

        /// <summary>
        /// Gets the custom execute steps.
        /// </summary>
        public IEnumerable<VelleviaCustomExecuteAction> CustomExecutes
        {
            get
            {
                lock (_lock)
                {
                    // Returns a copy made under the lock, so callers can enumerate while other
                    // threads add steps. Gives an empty array when no step was added.
                    return _customExecutes.ToSafeEnumerable().ToArray();
                }
            }
        }

        /// <summary>
        /// Adds a new custom execute step.
        /// </summary>
        /// <exception cref="ArgumentException">
        /// If <see cref="VelleviaCustomExecuteAction.ExecutablePath"/> is null or the empty string.
        /// </exception>
        public void AddCustomExecuteStep(VelleviaCustomExecuteAction step)
        {
            // Validated before taking the lock. A null step throws NullReferenceException here,
            // not ArgumentException.
            if (string.IsNullOrEmpty(step.ExecutablePath))
            {
                throw new ArgumentException(
                    $"{nameof(VelleviaCustomExecuteAction.ExecutablePath)} must be specified.",
                    nameof(step));
            }

            lock (_lock)
            {
                if (_customExecutes == null)
                {
                    _customExecutes = new List<VelleviaCustomExecuteAction>();
                }
                _customExecutes.Add(step);
            }
        }

        /// <summary>
        /// Splits an absolute path into a root location and an offset from the payload directory.
        /// </summary>
        /// <param name="absolutePath">The absolute path.</param>
        /// <param name="rootLocation">The root location (root of <see cref="PayloadDirectory"/>).</param>
        /// <param name="relativePath">The relative path.</param>
        /// <exception cref="ArgumentException">
        /// If <paramref name="absolutePath"/> represents a file that is not contained in the payload.
        /// </exception>
        public void SplitPayloadPath(
            string absolutePath,
            out string rootLocation,
            out string relativePath)
        {
            if (!LongPath.IsPathRooted(absolutePath)
                || !LongPath.IsPathInDirectory(absolutePath, PayloadDirectory))
            {
                ThrowInvalidPayloadPath(absolutePath, nameof(absolutePath));
            }

            var payloadDirectoryComponents = SplitPath(PayloadDirectory);
            var absolutePathComponents = SplitPath(absolutePath);

            // The path needs at least a root folder plus one more component below the payload. For
            // payload C:\p and C:\p\root\a\b.exe the difference is 3, the root location is "root",
            // and the relative path is a\b.exe.
            if (absolutePathComponents.Length - payloadDirectoryComponents.Length < 2)
            {
                ThrowInvalidPayloadPath(absolutePath, nameof(absolutePath));
            }

            // The first component below the payload directory becomes the root location.
            rootLocation = absolutePathComponents[payloadDirectoryComponents.Length];

            var relativePathCount = absolutePathComponents.Length - payloadDirectoryComponents.Length - 1;
            var relativePathComponents = new string[relativePathCount];
            Array.Copy(
                absolutePathComponents,
                payloadDirectoryComponents.Length + 1,
                relativePathComponents,
                0,
                relativePathCount);

            relativePath = LongPath.Combine(relativePathComponents);
        }

        private void ThrowInvalidPayloadPath(string path, string parameterName)
        {
            throw new ArgumentException(
                FormattableString.Invariant($"Invalid payload path: {path}"),
                parameterName);
        }

        private string[] SplitPath(string path)
        {
            // Both paths go through the same normalization, so their component counts line up.
            // Empty entries are dropped, so doubled or trailing separators do not add components.
            return LongPath.EnsureLongPathCompatible(path).Split(
                new[] { LongPath.DirectorySeparatorChar },
                StringSplitOptions.RemoveEmptyEntries);
        }
    }
}
