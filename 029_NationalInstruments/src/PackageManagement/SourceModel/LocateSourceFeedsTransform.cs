/*
 * For each dependency in a calculation result, this asks the shared package manager for the
 * package's source feeds and records the first feed under the package name in a
 * SourceFeedsLocationResult. That result is then attached to the calculation result as a service.
 * A package with no feed, or whose lookup throws PackageManagerExecutionException, gets a warning
 * instead. Warnings are collected locally and appended to the result's Messages after the loop.
 * The two static helpers build these warnings: one uses a fixed localized text, and the other
 * formats the exception's user-visible text into a localized template.
 */
using System.Threading;
using System.Threading.Tasks;
using NationalInstruments.Composition;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.PackageManagement.SourceModel
{
    /// <summary>
    /// Implements an action which locates the source feed for each package dependency.
    /// </summary>
    public class LocateSourceFeedsTransform : IPackageDependencyCalculationResultTransform
    {
        private readonly ICompositionHost _host;

        /// <summary>
        /// Creates an instance of the <see cref="LocateSourceFeedsTransform"/>
        /// </summary>
        public LocateSourceFeedsTransform(ICompositionHost host)
        {
            _host = host;
        }

        /// <inheritdoc />
        public async Task TransformResultAsync(PackageDependencyCalculationResult packageDependencyCalculationResult, CancellationToken cancellationToken)
        {
            // The package manager is resolved from the composition host on each call, not at
            // construction.
            var packageManager = _host.GetSharedExportedValue<PackageManagerWrapper>();
            var sourceFeedsLocationResult = new SourceFeedsLocationResult();
            // Warnings go to the result's Messages only after every dependency has been tried.
            var messages = new List<PackageDependencyMessage>();
            foreach (var package in packageDependencyCalculationResult.Dependencies)
            {
                try
                {
                    var locatedFeeds = await packageManager.LocateSourceFeedsAsync(package, cancellationToken);
                    // Only the first located feed is kept and any others are ignored; an empty
                    // sequence yields null and takes the warning path.
                    var feed = locatedFeeds.FirstOrDefault();
                    if (feed == null)
                    {
                        messages.Add(CreateLocateSourceFeedsFailedWarning(package));
                        continue;
                    }
                    sourceFeedsLocationResult.Add(package.PackageName, feed);
                }
                catch (PackageManagerExecutionException pme)
                {
                    // Only this exception type is caught. Any other exception, including
                    // cancellation raised by the awaited lookup, propagates before the service is
                    // attached or the messages are added.
                    messages.Add(CreateLocateSourceFeedsFailedWarning(package, pme.UserVisibleMessage));
                }
            }

            // The location result is attached even when it holds no feeds.
            packageDependencyCalculationResult.AttachService(sourceFeedsLocationResult);
            packageDependencyCalculationResult.Messages.AddRange(messages);
            // Cancellation is checked only after the result has been updated, so a cancelled call
            // can still leave the service and messages on the result before it throws.
            cancellationToken.ThrowIfCancellationRequested(); // Maintain parity with other action implementations
        }

        /// <summary>
        /// Create an instance of <see cref="PackageDependencyMessage"/> representing the failed LocateSourceFeeds operation.
        /// </summary>
        /// <param name="package"></param>
        /// <returns></returns>
        public static PackageDependencyMessage CreateLocateSourceFeedsFailedWarning(Package package)
        {
            return new PackageDependencyMessage(
                PackageDependencyMessageSeverity.Warning,
                package.DisplayName,
                Resources.LocalizedStrings.LocateSourceFeeds_NotFoundErrorMessage);
        }

        /// <summary>
        /// Create an instance of <see cref="PackageDependencyMessage"/> representing the failed LocateSourceFeeds operation.
        /// </summary>
        /// <param name="package"></param>
        /// <param name="messageText"></param>
        /// <returns></returns>
        public static PackageDependencyMessage CreateLocateSourceFeedsFailedWarning(Package package, string messageText)
        {
            // The exception's text fills the localized template using the current culture.
            var message = string.Format(
                System.Globalization.CultureInfo.CurrentCulture,
                Resources.LocalizedStrings.LocateSourceFeeds_NotFoundDueToExceptionMessage,
                messageText);

            return new PackageDependencyMessage(
                PackageDependencyMessageSeverity.Warning,
                package.DisplayName,
                message);
        }
    }
}
