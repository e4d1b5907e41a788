/*
 * Translates the activation outcomes of the interaction layer into the public enums.
 * Client.ActivatePackagesSilently uses them for its overall return and its list of results per
 * package, and WizardResponse.GetActivationResult uses them for single requests. The mapping is by
 * name, so the numeric values of the two enums do not have to line up.
 */
using IC = NationalInstruments.LicenseManagement.ClientInteraction;

namespace NationalInstruments.LicenseManagement
{
    internal static partial class Converters
    {
        /// <summary>
        /// Any value outside the seven named cases becomes Failure, not UnknownError. A caller
        /// therefore cannot tell an unmapped internal result from a plain failure.
        /// </summary>
        public static ActivationResult ToActivationResult(this IC.ActivationResult activationResult)
        {
            switch (activationResult)
            {
                case IC.ActivationResult.Success:
                    return ActivationResult.Success;
                case IC.ActivationResult.Failure:
                    return ActivationResult.Failure;
                case IC.ActivationResult.FailureLicenseFileNotPresent:
                    return ActivationResult.FailureLicenseFileNotPresent;
                case IC.ActivationResult.Canceled:
                    return ActivationResult.Canceled;
                case IC.ActivationResult.ServerError:
                    return ActivationResult.ServerError;
                case IC.ActivationResult.NetworkConnectionError:
                    return ActivationResult.NetworkConnectionError;
                case IC.ActivationResult.UnknownError:
                    return ActivationResult.UnknownError;
                default:
                    return ActivationResult.Failure;
            }
        }

        /// <summary>
        /// This value is the overall result of a silent activation of several packages. A value
        /// outside the six named cases becomes Failure, which is the same answer as a batch in
        /// which no package was activated.
        /// </summary>
        public static MultipleActivationResult ToMultipleActivationResult(this IC.MultipleActivationResult activationResult)
        {
            switch (activationResult)
            {
                case IC.MultipleActivationResult.Success:
                    return MultipleActivationResult.Success;
                case IC.MultipleActivationResult.PartialSuccess:
                    return MultipleActivationResult.PartialSuccess;
                case IC.MultipleActivationResult.Failure:
                    return MultipleActivationResult.Failure;
                case IC.MultipleActivationResult.FailureCanceled:
                    return MultipleActivationResult.FailureCanceled;
                case IC.MultipleActivationResult.FailureNetwork:
                    return MultipleActivationResult.FailureNetwork;
                case IC.MultipleActivationResult.FailureUnknown:
                    return MultipleActivationResult.FailureUnknown;
                default:
                    return MultipleActivationResult.Failure;
            }
        }
    }
}
