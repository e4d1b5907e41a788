using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace Licensing
{
    /// <summary>
    /// Abstract activation handler: subclasses supply how the raw response is fetched and parsed
    /// and how a package license record is built, and this class turns the parsed response into an
    /// ActivationResult, applying keycodes through the licensing engine on the way.
    /// </summary>
    internal abstract class ActivationHandler : NationalInstruments.LicenseManagement.EngineInterface.IActivationHandler
    {
        /// <summary>
        /// Backing delegate for ActivationCompleting. The add and remove accessors below update it
        /// without a lock, and OnActivationCompleting reads it once, so any thread may subscribe or
        /// unsubscribe while the event is raised.
        /// </summary>
        private EventHandler activationCompleting;

        public event EventHandler ActivationCompleting
        {
            add
            {
                // Lock-free subscribe. Combine builds a new delegate from a snapshot, and
                // CompareExchange stores it only if the field still holds that snapshot. If
                // another thread changed the field in between, the exchange returns the newer
                // value and the loop retries from it, so no concurrent subscription is lost.
                EventHandler eventHandler = activationCompleting;
                EventHandler eventHandler2;
                do
                {
                    eventHandler2 = eventHandler;
                    EventHandler value2 = (EventHandler)Delegate.Combine(eventHandler2, value);
                    eventHandler = Interlocked.CompareExchange(ref activationCompleting, value2, eventHandler2);
                }
                while ((object)eventHandler != eventHandler2);
            }
            remove
            {
                // Same compare-and-swap retry as add, using Delegate.Remove. Removing a handler
                // that was never added leaves the combined delegate unchanged, and the loop then
                // ends on its first pass.
                EventHandler eventHandler = activationCompleting;
                EventHandler eventHandler2;
                do
                {
                    eventHandler2 = eventHandler;
                    EventHandler value2 = (EventHandler)Delegate.Remove(eventHandler2, value);
                    eventHandler = Interlocked.CompareExchange(ref activationCompleting, value2, eventHandler2);
                }
                while ((object)eventHandler != eventHandler2);
            }
        }

        /// <summary>
        /// Synchronous activation: fetch the raw response, then process it as a real (non-preview)
        /// activation. Unlike ActivateAsync, this path does not raise ActivationCompleting.
        /// Exceptions from FetchResponse are not caught here; only parsing and result building are
        /// covered by ProcessActivation's catch.
        /// </summary>
        public NationalInstruments.LicenseManagement.Activation.ActivationResult Activate(NationalInstruments.LicenseManagement.Activation.ActivationRequest activationRequest)
        {
            var activationResponse = FetchResponse(activationRequest);
            return ProcessActivation(activationRequest, activationResponse, false);
        }

        /// <summary>
        /// Virtual so subclasses can use the conflict callback. Here resolveConflicts is ignored
        /// and the call goes to the plain Activate overload.
        /// </summary>
        public virtual NationalInstruments.LicenseManagement.Activation.ActivationResult Activate(NationalInstruments.LicenseManagement.Activation.ActivationRequest activationRequest, NationalInstruments.LicenseManagement.Activation.ResolveConflictsCallback resolveConflicts)
        {
            return Activate(activationRequest);
        }

        public async System.Threading.Tasks.Task<NationalInstruments.LicenseManagement.Activation.ActivationResult> ActivateAsync(NationalInstruments.LicenseManagement.Activation.ActivationRequest activationRequest, System.Threading.CancellationToken cancellationToken)
        {
            // The event is raised only after the fetch has completed and before the response is
            // processed, so handlers run before any keycode is applied. If the fetch throws or is
            // cancelled, the event is not raised.
            var activationResponse = await FetchResponseAsync(activationRequest, cancellationToken);

            OnActivationCompleting();
            return ProcessActivation(activationRequest, activationResponse, false);
        }

        /// <summary>
        /// Virtual overload that ignores resolveConflictsAsync and goes to the two-argument
        /// ActivateAsync, so the completing event still fires on this path.
        /// </summary>
        public virtual async System.Threading.Tasks.Task<NationalInstruments.LicenseManagement.Activation.ActivationResult> ActivateAsync(NationalInstruments.LicenseManagement.Activation.ActivationRequest activationRequest, System.Threading.CancellationToken cancellationToken, NationalInstruments.LicenseManagement.Activation.ResolveConflictsAsyncCallback resolveConflictsAsync)
        {
            return await ActivateAsync(activationRequest, cancellationToken);
        }

        /// <summary>
        /// Preview differs from Activate only in passing isPreview = true. BuildResult uses that
        /// flag to choose the Apply overload, and the event is not raised.
        /// </summary>
        public NationalInstruments.LicenseManagement.Activation.ActivationResult PreviewActivation(NationalInstruments.LicenseManagement.Activation.ActivationRequest activationRequest)
        {
            var activationResponse = FetchResponse(activationRequest);
            return ProcessActivation(activationRequest, activationResponse, true);
        }

        public async System.Threading.Tasks.Task<NationalInstruments.LicenseManagement.Activation.ActivationResult> PreviewActivationAsync(NationalInstruments.LicenseManagement.Activation.ActivationRequest activationRequest, System.Threading.CancellationToken cancellationToken)
        {
            var activationResponse = await FetchResponseAsync(activationRequest, cancellationToken);
            return ProcessActivation(activationRequest, activationResponse, true);
        }

        protected virtual void OnActivationCompleting()
        {
            // The null-conditional invoke reads the field once, so a handler removed on another
            // thread cannot make this throw between the null check and the call.
            activationCompleting?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Catch-all boundary. Any exception from ParseResponse, from BuildResult, or from the
        /// engine calls it makes is turned into FailureInvalidResponse with no package results. An
        /// exception partway through can leave earlier engine calls already done.
        /// </summary>
        protected NationalInstruments.LicenseManagement.Activation.ActivationResult ProcessActivation(NationalInstruments.LicenseManagement.Activation.ActivationRequest activationRequest, string rawResponse, bool isPreview)
        {
            try
            {
                // ParseResponse is the subclass hook. If it throws on a malformed string, the
                // catch below reports FailureInvalidResponse.
                var activationResponse = ParseResponse(rawResponse);
                return BuildResult(new App.Activation.ResponseBundle(activationRequest, activationResponse), isPreview);
            }
            catch
            {
                return new NationalInstruments.LicenseManagement.Activation.ActivationResult(NationalInstruments.LicenseManagement.Activation.ActivationResultStatus.FailureInvalidResponse, null);
            }
        }

        protected NationalInstruments.LicenseManagement.Activation.ActivationResult BuildResult(App.Activation.ResponseBundle activationResponse, bool isPreview)
        {
            // A non-null error result stops the build before any keycode is applied.
            var errorResult = GetErrorResult(activationResponse.a());
            if (errorResult != null) return errorResult;
            // Maps each package key to its keycode for the engine's Apply call. Because the
            // indexer overwrites, two responses with the same key leave only the later keycode.
            var keycodesByPackageId = new Dictionary<string, string>();

            // Entries with a null response, or with a null b() value, are left out of the keycode
            // map. GetPackageActivationResults still reports on them through its own lookups.
            var packageResponses = activationResponse.C().Values.Where(c => c?.b() != null).ToList();

            foreach (var packageResponse in packageResponses)
                keycodesByPackageId[packageResponse.b()] = packageResponse.C();

            // isPreview only chooses which Apply overload runs. The non-preview overload also gets
            // the activation source and type from the value A() returns. Everything after this
            // call, including ActivateLicense and SetUserInfo, runs the same for preview and real
            // activation.
            var packageApplyResults = isPreview
                ? NationalInstruments.LicenseManagement.Engine.ActivationService.Apply(keycodesByPackageId)
                : NationalInstruments.LicenseManagement.Engine.ActivationService.Apply(keycodesByPackageId, activationResponse.A().SourceOfActivation,
                    activationResponse.A().TypeOfActivation);
            // ToList materializes the apply results once, so the feature and batch passes below
            // both search the same list.
            return GetResultAfterSuccessfulWebRequest(activationResponse.A(), activationResponse.C(), packageApplyResults.ToList());
        }

        /// <summary>
        /// Returns null when processing may continue, and a failure result otherwise. For example,
        /// B() = 0 with a non-null A() returns null, B() = 400 returns
        /// FailureServerDownForMaintenance, and B() = 700 falls through the switch to the A() null
        /// check.
        /// </summary>
        private static NationalInstruments.LicenseManagement.Activation.ActivationResult GetErrorResult(App.Activation.ActivationResponse activationResponse)
        {
            if (activationResponse == null)
            {
                return new NationalInstruments.LicenseManagement.Activation.ActivationResult(NationalInstruments.LicenseManagement.Activation.ActivationResultStatus.FailureInvalidResponse, null);
            }

            // Codes not listed here, including 0, are not treated as top-level errors at this
            // point.
            switch (activationResponse.B())
            {
                case 100:
                    return new NationalInstruments.LicenseManagement.Activation.ActivationResult(NationalInstruments.LicenseManagement.Activation.ActivationResultStatus.FailureServerTechnicalDifficulties, null);
                case 400:
                    return new NationalInstruments.LicenseManagement.Activation.ActivationResult(NationalInstruments.LicenseManagement.Activation.ActivationResultStatus.FailureServerDownForMaintenance, null);
                case 200:
                case 300:
                case 500:
                case 600:
                case 800:
                    return new NationalInstruments.LicenseManagement.Activation.ActivationResult(NationalInstruments.LicenseManagement.Activation.ActivationResultStatus.FailureInvalidSubmission, null);
            }

            // Even when the code passes, a null A() counts as an invalid response, because
            // BuildResult reads the activation source and type from it.
            return activationResponse.A() == null
                ? new NationalInstruments.LicenseManagement.Activation.ActivationResult(NationalInstruments.LicenseManagement.Activation.ActivationResultStatus.FailureInvalidResponse, null) : null;
        }

        /// <summary>
        /// Overall status comes from the feature results only; batch results do not affect it. For
        /// example, [Success, Success] gives Success, [Success, FailureApplyingKeycodeNoChange]
        /// gives PartialSuccess, and [NoChange] gives Failure. An empty list gives Success, because
        /// All is true for no elements.
        /// </summary>
        private static NationalInstruments.LicenseManagement.Activation.ActivationResultStatus GetActivationResultStatusBasedOnPackageResults(IReadOnlyList<NationalInstruments.LicenseManagement.Activation.PackageActivationResult> packageActivationResults)
        {
            if (packageActivationResults.All(c => c.PackageActivationResultStatus == NationalInstruments.LicenseManagement.Activation.PackageActivationResultStatus.Success)) return NationalInstruments.LicenseManagement.Activation.ActivationResultStatus.Success;
            if (packageActivationResults.Any(c => c.PackageActivationResultStatus == NationalInstruments.LicenseManagement.Activation.PackageActivationResultStatus.Success)) return NationalInstruments.LicenseManagement.Activation.ActivationResultStatus.PartialSuccess;

            return NationalInstruments.LicenseManagement.Activation.ActivationResultStatus.Failure;
        }

        /// <summary>
        /// Runs the shared per-package pass over the request's PackageActivationRequests.
        /// </summary>
        private IReadOnlyList<NationalInstruments.LicenseManagement.Activation.PackageActivationResult> GetFeatureActivationResults(NationalInstruments.LicenseManagement.Activation.ActivationRequest activationRequest, IReadOnlyDictionary<NationalInstruments.LicenseManagement.Activation.PackageActivationRequest, NationalInstruments.LicenseManagement.Activation.PackageActivationResponse> responsesByRequest, IReadOnlyList<NationalInstruments.LicenseManagement.Engine.ActivationService.ActivationResult2> packageApplyResults)
        {
            return GetPackageActivationResults(activationRequest.PackageActivationRequests, responsesByRequest, packageApplyResults, activationRequest.UserInfo, activationRequest.IsEvaluation);
        }

        /// <summary>
        /// Runs the same per-package pass over BatchFeatures. On success, batch entries cause the
        /// same engine calls (ActivateLicense, SetUserInfo) as feature entries.
        /// </summary>
        private IReadOnlyList<NationalInstruments.LicenseManagement.Activation.PackageActivationResult> GetBatchFeatureActivationResults(NationalInstruments.LicenseManagement.Activation.ActivationRequest activationRequest, IReadOnlyDictionary<NationalInstruments.LicenseManagement.Activation.PackageActivationRequest, NationalInstruments.LicenseManagement.Activation.PackageActivationResponse> responsesByRequest, IReadOnlyList<NationalInstruments.LicenseManagement.Engine.ActivationService.ActivationResult2> packageApplyResults)
        {
            return GetPackageActivationResults(activationRequest.BatchFeatures, responsesByRequest, packageApplyResults, activationRequest.UserInfo, activationRequest.IsEvaluation);
        }

        /// <summary>
        /// Builds one result per request, in request order. Each request's response code is mapped
        /// to a status. On code 0, the status comes from the matching engine apply result, and a
        /// successful apply updates the licensing engine as a side effect.
        /// </summary>
        private IReadOnlyList<NationalInstruments.LicenseManagement.Activation.PackageActivationResult> GetPackageActivationResults(IEnumerable<NationalInstruments.LicenseManagement.Activation.PackageActivationRequest> packageRequests, IReadOnlyDictionary<NationalInstruments.LicenseManagement.Activation.PackageActivationRequest, NationalInstruments.LicenseManagement.Activation.PackageActivationResponse> responsesByRequests, IReadOnlyList<NationalInstruments.LicenseManagement.Engine.ActivationService.ActivationResult2> packageApplyResults, NationalInstruments.LicenseManagement.Activation.UserInfo userInfo, bool isEvaluation)
        {
            var packageActivationResults = new List<NationalInstruments.LicenseManagement.Activation.PackageActivationResult>();

            foreach (var packageRequest in packageRequests)
            {
                // A request with no response, or with a null one, is logged with its package name
                // and version and reported as an invalid submission. It causes no engine calls.
                if (!responsesByRequests.TryGetValue(packageRequest, out var response) || response == null)
                {
                    NationalInstruments.LicenseManagement.Engine.Logger.A(NationalInstruments.LicenseManagement.Engine.Logger.Category.General, ResourceStrings.Gc(),
                        new object[] { packageRequest.PackageName, packageRequest.PackageVersion });
                    packageActivationResults.Add(new NationalInstruments.LicenseManagement.Activation.PackageActivationResult(NationalInstruments.LicenseManagement.Activation.PackageActivationResultStatus.FailureFetchingKeycodeInvalidSubmission, packageRequest));
                    continue;
                }

                // Starting value for codes and apply statuses that no case below matches. For
                // example, a response code of 700, or an apply status not listed, ends as
                // FailureUnknownError.
                var activationResultStatus = NationalInstruments.LicenseManagement.Activation.PackageActivationResultStatus.FailureUnknownError;
                // Stays default unless the apply succeeds in a non-evaluation activation. Every
                // result is built with this value.
                App.Activation.ActivationCodeRecord productImage = default(App.Activation.ActivationCodeRecord);

                switch (response.B())
                {
                    case 0:
                        {
                            // First throws if no apply result has a code equal to this response's
                            // b(). That exception reaches ProcessActivation's catch, and the whole
                            // activation becomes FailureInvalidResponse instead of just this
                            // package.
                            var packageApplyResult = packageApplyResults.First(c => response.b().Equals(c.GetCode()));
                            switch (packageApplyResult.GetStatus())
                            {
                                case NationalInstruments.LicenseManagement.Engine.ApplyActivationCodeStatus.Success:
                                    activationResultStatus = NationalInstruments.LicenseManagement.Activation.PackageActivationResultStatus.Success;
                                    // Evaluation activations skip building and storing the license
                                    // record, but still record the user info below.
                                    if (!isEvaluation)
                                    {
                                        // CreatePackageLicense is the subclass hook. The license
                                        // name and version passed to ActivateLicense come from the
                                        // engine's apply result, not from the package request.
                                        productImage = CreatePackageLicense(packageRequest, response);
                                        NationalInstruments.LicenseManagement.Engine.LicensingEngine.ActivateLicense(packageApplyResult.GetActivatedLicense().GetName(),
                                            packageApplyResult.GetActivatedLicense().GetVersion(), productImage);
                                    }
                                    // The user info is stored under the requested package name and
                                    // version, which may differ from the activated license's name
                                    // and version used just above.
                                    NationalInstruments.LicenseManagement.Engine.LicensingEngine.SetUserInfo(packageRequest.PackageName,
                                        new NationalInstruments.LicenseManagement.Engine.LicensingVersion(packageRequest.PackageVersion),
                                        userInfo);
                                    break;
                                case NationalInstruments.LicenseManagement.Engine.ApplyActivationCodeStatus.DateExpired:
                                    activationResultStatus = NationalInstruments.LicenseManagement.Activation.PackageActivationResultStatus.FailureApplyingKeycodeDateExpired;
                                    break;
                                case NationalInstruments.LicenseManagement.Engine.ApplyActivationCodeStatus.DateWorseThanCurrentLicense:
                                    activationResultStatus = NationalInstruments.LicenseManagement.Activation.PackageActivationResultStatus.FailureApplyingKeycodeDateWorseThanCurrentLicense;
                                    break;
                                case NationalInstruments.LicenseManagement.Engine.ApplyActivationCodeStatus.InvalidCode:
                                    activationResultStatus = NationalInstruments.LicenseManagement.Activation.PackageActivationResultStatus.FailureApplyingKeycodeInvalidCode;
                                    break;
                                case NationalInstruments.LicenseManagement.Engine.ApplyActivationCodeStatus.NoChange:
                                    activationResultStatus = NationalInstruments.LicenseManagement.Activation.PackageActivationResultStatus.FailureApplyingKeycodeNoChange;
                                    break;
                                case NationalInstruments.LicenseManagement.Engine.ApplyActivationCodeStatus.NoMatchingLicense:
                                    activationResultStatus = NationalInstruments.LicenseManagement.Activation.PackageActivationResultStatus.FailureApplyingKeycodeNoMatchingLicense;
                                    break;
                            }

                            break;
                        }
                    case 100:
                        activationResultStatus = NationalInstruments.LicenseManagement.Activation.PackageActivationResultStatus.FailureFetchingKeycodeServerTechnicalDifficulties;
                        break;
                    case 200:
                        activationResultStatus = NationalInstruments.LicenseManagement.Activation.PackageActivationResultStatus.FailureFetchingKeycodeNoSerialNumberMatch;
                        break;
                    case 300:
                        activationResultStatus = NationalInstruments.LicenseManagement.Activation.PackageActivationResultStatus.FailureFetchingKeycodeSerialNumberFlagged;
                        break;
                    case 400:
                        activationResultStatus = NationalInstruments.LicenseManagement.Activation.PackageActivationResultStatus.FailureFetchingKeycodeServerDownForMaintenance;
                        break;
                    case 500:
                        activationResultStatus = NationalInstruments.LicenseManagement.Activation.PackageActivationResultStatus.FailureFetchingKeycodeInvalidSubmission;
                        break;
                    case 600:
                        activationResultStatus = NationalInstruments.LicenseManagement.Activation.PackageActivationResultStatus.FailureFetchingKeycodeBlockedDueToVla;
                        break;
                    case 800:
                        activationResultStatus = NationalInstruments.LicenseManagement.Activation.PackageActivationResultStatus.FailureFetchingKeycodeProductTypeMismatch;
                        break;
                }

                // The three-argument constructor is used even on failure paths, with productImage
                // still default there.
                packageActivationResults.Add(new NationalInstruments.LicenseManagement.Activation.PackageActivationResult(activationResultStatus, packageRequest, productImage));
            }

            return packageActivationResults;
        }

        private NationalInstruments.LicenseManagement.Activation.ActivationResult GetResultAfterSuccessfulWebRequest(NationalInstruments.LicenseManagement.Activation.ActivationRequest activationRequest, IReadOnlyDictionary<NationalInstruments.LicenseManagement.Activation.PackageActivationRequest, NationalInstruments.LicenseManagement.Activation.PackageActivationResponse> responsesByRequest, IReadOnlyList<NationalInstruments.LicenseManagement.Engine.ActivationService.ActivationResult2> applyPackageResults)
        {
            // Both passes run against the same responses and apply results. Features are processed
            // before batch features, so their engine side effects happen first.
            var featureActivationResults = GetFeatureActivationResults(activationRequest, responsesByRequest, applyPackageResults);
            var batchFeatureActivationResults = GetBatchFeatureActivationResults(activationRequest, responsesByRequest, applyPackageResults);
            var activationStatus = GetActivationResultStatusBasedOnPackageResults(featureActivationResults);

            // The response map is passed through unchanged, so callers can see raw per-package
            // responses even for requests reported as failures.
            return new NationalInstruments.LicenseManagement.Activation.ActivationResult(activationStatus, featureActivationResults, batchFeatureActivationResults, responsesByRequest);
        }

        /// <summary>
        /// Returns the raw response text for ProcessActivation. Exceptions thrown here reach the
        /// caller of Activate or PreviewActivation directly.
        /// </summary>
        protected abstract string FetchResponse(NationalInstruments.LicenseManagement.Activation.ActivationRequest activationRequest);

        /// <summary>
        /// Async counterpart of FetchResponse. The token is passed only to this fetch, not to the
        /// processing step.
        /// </summary>
        protected abstract Task<string> FetchResponseAsync(NationalInstruments.LicenseManagement.Activation.ActivationRequest activationRequest, CancellationToken cancellationToken);

        /// <summary>
        /// May throw or return null. A throw becomes FailureInvalidResponse in ProcessActivation,
        /// and a null result becomes FailureInvalidResponse in GetErrorResult.
        /// </summary>
        protected abstract App.Activation.ActivationResponse ParseResponse(string response);

        /// <summary>
        /// Called only for a successful apply in a non-evaluation activation. Its record is handed
        /// to the licensing engine and attached to that package's result.
        /// </summary>
        protected abstract App.Activation.ActivationCodeRecord CreatePackageLicense(NationalInstruments.LicenseManagement.Activation.PackageActivationRequest packageRequest, NationalInstruments.LicenseManagement.Activation.PackageActivationResponse packageResponse);
    }
}
