using System;
using Ivi.Driver;

namespace NationalInstruments.InstrumentFramework.MICapabilities.Common.Internal
{
    /// <summary>
    /// Class to handle the translation of driver exceptions specific to Driver-T interactions
    /// </summary>
    internal abstract class BaseDriverExceptionTranslator : IExceptionTranslator
    {
        /// <summary>
        /// The delegate defaults to the shared translation path; subclasses may replace it through
        /// the protected setter.
        /// </summary>
        public BaseDriverExceptionTranslator()
        {
            ErrorDelegate = TranslateDriverException;
        }

        public TranslateErrorDelegate ErrorDelegate { get; protected set; }

        public virtual string GetTitle(Exception error)
        {
            return string.Empty;
        }

        public virtual NotificationIdentifier NotificationIdentifier(Exception error)
        {
            return InstrumentFramework.NotificationIdentifier.InstrumentError;
        }

        /// <summary>
        /// IVI-C driver errors anywhere in the inner-exception chain are always accepted, before
        /// the driver-specific check runs.
        /// </summary>
        public bool CanTranslate(Exception e)
        {
            return IsIviCDriverException(e) || CanDriverTranslate(e);
        }

        protected abstract bool CanDriverTranslate(Exception e);

        protected abstract bool TryTranslateDriverException(Exception e, string title, out IErrorInformation errorInformation);

        /// <summary>
        /// This handles all the IviCDriver type exceptions for all drivers, and subsequently
        /// calls the driver-specific TryTranslateDriverExceptions method.
        /// </summary>
        /// <param name="e">The exception to inspect.</param>
        /// <param name="title">The title of the exception.</param>
        /// <param name="instrumentInformation">The instrument information.</param>
        /// <returns>An IErrorInformation object with the appropriate message to be used during the driver-fx interaction.</returns>
        private IErrorInformation TranslateDriverException(Exception e, string title, IInstrumentInformation instrumentInformation)
        {
            IErrorInformation errorInformation;
            if (TryTranslateDriverException(e, title, out errorInformation))
                return errorInformation;

            return new ErrorInformation(title, e.Message, string.Empty);
        }

        /// <summary>
        /// This method handles all the IviCDriver exceptions, which is the least common denominator
        /// for all drivers.
        /// </summary>
        /// <param name="e">The exception to inspect.</param>
        /// <returns>'true' if the exception is an IviCDriver instance.</returns>
        private static bool IsIviCDriverException(Exception e)
        {
            if (e is IviCDriverException)
                return true;

            return e.InnerException != null
                && IsIviCDriverException(e.InnerException);
        }
    }
}
