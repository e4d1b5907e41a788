/*
 * Decides which scope-driver exceptions this provider reports on. An exception qualifies only when
 * IsIviCDriverException is true and its extracted error code is one of seven fixed codes. For a
 * qualifying exception, GetErrorCode repeats the same extraction used in the check, and the
 * exception's Message serves as both the short and the long description.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.InstrumentFramework.MICapabilities.Common.Internal;
using NationalInstruments.ModularInstruments.Common;

namespace NationalInstruments.InstrumentFramework.TelveRex.Internal.ErrorInformationProviders
{
    [ExportScopeErrorInformationProvider]
    internal class ErrorsToBePersistedErrorInformationProvider : IErrorInformationProvider
    {
        public const int OnboardPllFailedToLockErrorCode = -1074101502;
        public const int TriggerLineRequestedAlreadyInUseErrorCode = -1074107495;
        public const int RouteNotSupportedByHardwareErrorCode = -1074107505;
        public const int RouteRequiringResourcesCurrentlyInUseByAnotherRouteErrorCode = -1074107506;
        public const int PllCouldNotPhaseLockToExternalReferenceClockErrorCode = -1074115830;
        public const int SoftwareFailuerOccurredDuringOperationErrorCode = -1074118655;
        public const int FunctionNotSupportedErrorCode = -1074135023;

        /// <summary>
        /// A HashSet gives constant-time lookup in CanProvideErrorInformation. Adding a code to
        /// this initializer is all it takes for the provider to claim exceptions carrying that
        /// code.
        /// </summary>
        private readonly HashSet<int> _errorCodesToBePersisted = new HashSet<int> {
            OnboardPllFailedToLockErrorCode,
            TriggerLineRequestedAlreadyInUseErrorCode,
            RouteNotSupportedByHardwareErrorCode,
            RouteRequiringResourcesCurrentlyInUseByAnotherRouteErrorCode,
            PllCouldNotPhaseLockToExternalReferenceClockErrorCode,
            SoftwareFailuerOccurredDuringOperationErrorCode,
            FunctionNotSupportedErrorCode
        };

        public NotificationIdentifier NotificationIdentifier => default(NotificationIdentifier);

        public bool CanProvideErrorInformation(Exception exception)
        {
            // The code is extracted before the driver-exception test, so the extraction runs for
            // every exception passed in, not only driver ones.
            int errorCode = exception.GetErrorCodeFromException();
            return exception.IsIviCDriverException() && _errorCodesToBePersisted.Contains(errorCode);
        }

        public int GetErrorCode(Exception exception) => exception.GetErrorCodeFromException();

        public string GetLongDescription(Exception exception) => exception.Message;

        /// <summary>
        /// The short and long descriptions are the same text here.
        /// </summary>
        public string GetShortDescription(Exception exception) => exception.Message;
    }
}
