// The activation model that the engine sends to the activation service and reads back, which no part holds: only the
// members the tree calls.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using App.Activation;
using NationalInstruments.LicenseManagement.ClientInteraction;

namespace NationalInstruments.LicenseManagement.Activation
{
    /// <summary>A request to activate packages for a user on this computer.</summary>
    public class ActivationRequest
    {
        public ActivationRequest(UserInfo userInfo, IEnumerable<PackageActivationRequest> packageActivationRequests, SourceOfActivation sourceOfActivation, TypeOfActivation typeOfActivation, bool isEvaluation)
        {
            UserInfo = userInfo;
            PackageActivationRequests = packageActivationRequests.ToList();
            SourceOfActivation = sourceOfActivation;
            TypeOfActivation = typeOfActivation;
            IsEvaluation = isEvaluation;
        }

        /// <summary>The version of this engine, sent with every request.</summary>
        public static string IxridexVersion => typeof(ActivationRequest).Assembly.GetName().Version.ToString();

        public UserInfo UserInfo { get; }

        public IReadOnlyList<PackageActivationRequest> PackageActivationRequests { get; }

        /// <summary>Features activated along with the packages; none unless the caller adds them.</summary>
        public IList<PackageActivationRequest> BatchFeatures { get; } = new List<PackageActivationRequest>();

        public SourceOfActivation SourceOfActivation { get; }

        public TypeOfActivation TypeOfActivation { get; }

        public bool IsEvaluation { get; }

        public string ComputerId => EngineInterface.LicensingEngine.ComputerId;

        // The activation service's form fields. Their layout is the service's and is not in the tree, so they carry
        // nothing.
        public string GetRequestField1() => null;

        public string GetRequestField2() => null;

        public string GetRequestField3() => null;

        public string GetRequestField4() => null;

        public string GetRequestField5() => null;

        public string GetRequestField6() => null;

        public string GetRequestField7() => null;

        public string GetRequestField8() => null;
    }

    /// <summary>A package to activate, with the serial number it is activated with.</summary>
    public class PackageActivationRequest
    {
        public PackageActivationRequest(string packageName, string packageVersion)
        {
            PackageName = packageName;
            PackageVersion = packageVersion;
        }

        public string PackageName { get; }

        public string PackageVersion { get; }

        public string LicenseVersion { get; set; }

        public string ExpirationDate { get; set; }

        public string EntitlementLineId { get; set; }

        public string EntitlementLineHash { get; set; }

        public string SerialNumber { get; set; }
    }

    /// <summary>What the activation service answered for one package.</summary>
    public class PackageActivationResponse
    {
        private readonly string packageName;
        private readonly int statusCode;
        private readonly string keycode;
        private readonly string transactionId;
        private readonly string serialNumber;

        public PackageActivationResponse(string packageName, string packageVersion, int statusCode, string keycode, string transactionId, string serialNumber)
        {
            this.packageName = packageName;
            PackageVersion = packageVersion;
            this.statusCode = statusCode;
            this.keycode = keycode;
            this.transactionId = transactionId;
            this.serialNumber = serialNumber;
            ConflictResolutionData = new ConflictResolutionData(packageName, serialNumber, DateTimeOffset.MinValue);
        }

        internal PackageActivationResponse(string packageName, string packageVersion, int statusCode, string keycode, string transactionId, ExpirationInfo expirationInfo, string details)
            : this(packageName, packageVersion, statusCode, keycode, transactionId, (string)null)
        {
            ExpirationInfo = expirationInfo;
            Details = details;
        }

        public string PackageVersion { get; }

        internal ExpirationInfo ExpirationInfo { get; }

        public string Details { get; }

        /// <summary>What tells this answer apart from the others for the same package; its end date is unknown (MinValue) unless the service gave one.</summary>
        public ConflictResolutionData ConflictResolutionData { get; }

        /// <summary>The service's status code; 0 means the keycode was issued.</summary>
        public int B() => statusCode;

        /// <summary>The package the answer is for.</summary>
        public string b() => packageName;

        public string C() => keycode;

        public string c() => transactionId;

        /// <summary>The serial number the service activated with, or null.</summary>
        public string D() => serialNumber;
    }

    public class PackageActivationResult
    {
        public PackageActivationResult(PackageActivationResultStatus packageActivationResultStatus, PackageActivationRequest packageActivationRequest)
        {
            PackageActivationResultStatus = packageActivationResultStatus;
            PackageActivationRequest = packageActivationRequest;
        }

        internal PackageActivationResult(PackageActivationResultStatus packageActivationResultStatus, PackageActivationRequest packageActivationRequest, ActivationCodeRecord activationRecord)
            : this(packageActivationResultStatus, packageActivationRequest)
        {
            ActivationRecord = activationRecord;
        }

        public PackageActivationResultStatus PackageActivationResultStatus { get; }

        public PackageActivationRequest PackageActivationRequest { get; }

        internal ActivationCodeRecord ActivationRecord { get; }
    }

    /// <summary>The result of an activation: its status and each package's result.</summary>
    public class ActivationResult
    {
        public ActivationResult(ActivationResultStatus status, IReadOnlyList<PackageActivationResult> packageActivationResults)
            : this(status, packageActivationResults, null, null)
        {
        }

        public ActivationResult(ActivationResultStatus status, IReadOnlyList<PackageActivationResult> packageActivationResults, IReadOnlyList<PackageActivationResult> batchFeatureActivationResults, IReadOnlyDictionary<PackageActivationRequest, PackageActivationResponse> responsesByRequest)
        {
            Status = status;
            PackageActivationResults = packageActivationResults ?? new PackageActivationResult[0];
            BatchFeatureActivationResults = batchFeatureActivationResults ?? new PackageActivationResult[0];
            ResponsesByRequest = responsesByRequest ?? new Dictionary<PackageActivationRequest, PackageActivationResponse>();
        }

        public ActivationResultStatus Status { get; }

        public IReadOnlyList<PackageActivationResult> PackageActivationResults { get; }

        public IReadOnlyList<PackageActivationResult> BatchFeatureActivationResults { get; }

        public IReadOnlyDictionary<PackageActivationRequest, PackageActivationResponse> ResponsesByRequest { get; }

        /// <summary>The result of the package's request; a request the activation didn't cover failed for an unknown reason.</summary>
        /// <summary>The result the service's answer for the package says, or null when it didn't answer for it.</summary>
        public PackageActivationResultStatus? GetPackageActivationResultFromResponses(string packageName, string packageVersion)
        {
            var response = ResponsesByRequest.FirstOrDefault(x => x.Key.PackageName == packageName && x.Key.PackageVersion == packageVersion).Value;
            if (response == null)
            {
                return null;
            }

            switch (response.B())
            {
                case 0:
                    return PackageActivationResultStatus.Success;
                case 100:
                    return PackageActivationResultStatus.FailureFetchingKeycodeServerTechnicalDifficulties;
                case 200:
                    return PackageActivationResultStatus.FailureFetchingKeycodeNoSerialNumberMatch;
                case 300:
                    return PackageActivationResultStatus.FailureFetchingKeycodeSerialNumberFlagged;
                case 400:
                    return PackageActivationResultStatus.FailureFetchingKeycodeServerDownForMaintenance;
                case 500:
                    return PackageActivationResultStatus.FailureFetchingKeycodeInvalidSubmission;
                case 600:
                    return PackageActivationResultStatus.FailureFetchingKeycodeBlockedDueToVla;
                case 800:
                    return PackageActivationResultStatus.FailureFetchingKeycodeProductTypeMismatch;
                default:
                    return PackageActivationResultStatus.FailureUnknownError;
            }
        }

        public PackageActivationResultStatus GetPackageActivationResult(PackageActivationRequest packageActivationRequest)
        {
            return PackageActivationResults.Concat(BatchFeatureActivationResults).FirstOrDefault(x => ReferenceEquals(x.PackageActivationRequest, packageActivationRequest))?.PackageActivationResultStatus
                ?? PackageActivationResultStatus.FailureUnknownError;
        }
    }

    public enum ActivationResultStatus
    {
        Success,
        PartialSuccess,
        Failure,
        FailureInvalidSubmission,
        FailureInvalidResponse,
        FailureTimeOut,
        FailureServerTechnicalDifficulties,
        FailureServerDownForMaintenance,
        FailureNetworkConnectionError,
        FailureCanceledByUser,
        VSMSConnectionFailed,
    }

    public enum PackageActivationResultStatus
    {
        Success,
        Succeeded = Success,
        FailureUnknownError,
        FailureFetchingKeycodeServerTechnicalDifficulties,
        FailureFetchingKeycodeServerDownForMaintenance,
        FailureFetchingKeycodeNoSerialNumberMatch,
        FailureFetchingKeycodeSerialNumberFlagged,
        FailureFetchingKeycodeInvalidSubmission,
        FailureFetchingKeycodeBlockedDueToVla,
        FailureFetchingKeycodeProductTypeMismatch,
        FailureApplyingKeycodeInvalidCode,
        FailureApplyingKeycodeNoMatchingLicense,
        FailureApplyingKeycodeNoChange,
        FailureApplyingKeycodeDateExpired,
        FailureApplyingKeycodeDateWorseThanCurrentLicense,
        Failed,
        InvalidPermissions,
        NotOnServer,
        UnableToConnectToNationalInstrumentsRegistrationManager,
    }

    /// <summary>Chooses between the answers the service gave for the same packages; true when resolved.</summary>
    public delegate bool ResolveConflictsCallback(IReadOnlyDictionary<PackageActivationRequest, IEnumerable<PackageActivationResponse>> conflicts);

    public delegate Task<ConflictResolutionResult> ResolveConflictsAsyncCallback(IReadOnlyDictionary<PackageActivationRequest, IEnumerable<PackageActivationResponse>> conflicts);

    /// <summary>What the user is shown to choose between answers for the same package.</summary>
    public class ConflictResolutionData
    {
        public ConflictResolutionData(string packageDisplayName, string serialNumber, DateTimeOffset expirationDate)
        {
            PackageDisplayName = packageDisplayName;
            SerialNumber = serialNumber;
            ExpirationDate = expirationDate;
        }

        public string PackageDisplayName { get; }

        public string SerialNumber { get; }

        /// <summary>MinValue when unknown, MaxValue when the licence doesn't end.</summary>
        public DateTimeOffset ExpirationDate { get; }
    }

    /// <summary>What the user chose for the conflicts: whether they were resolved, and the answer kept for each request.</summary>
    public class ConflictResolutionResult
    {
        public ConflictResolutionResult(bool resolved, IDictionary<PackageActivationRequest, PackageActivationResponse> resolvedConflicts)
        {
            Resolved = resolved;
            ResolvedConflicts = resolvedConflicts;
        }

        public bool Resolved { get; }

        public IDictionary<PackageActivationRequest, PackageActivationResponse> ResolvedConflicts { get; }
    }
}
