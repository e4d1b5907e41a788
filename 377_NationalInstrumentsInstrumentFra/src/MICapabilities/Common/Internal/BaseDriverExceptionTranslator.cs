/*
 * Turns exceptions into error information for the plug-in. CanTranslate accepts any exception with
 * an IviCDriverException somewhere in its inner-exception chain, plus any exception the derived
 * class accepts. The ErrorDelegate set in the constructor sends translation through
 * TranslateDriverException. That method tries the derived class's TryTranslateDriverException
 * first and otherwise builds a plain ErrorInformation.
 */
using Ivi.Driver;
using NationalInstruments.InstrumentFramework.MICapabilities.Common;
using System;

namespace NationalInstruments.InstrumentFramework.MICapabilities.Common.Internal
{
    /// <summary>
    /// Class is the base class for all the exception translator present in the plug-in.
    /// </summary>
    internal abstract class BaseDriverExceptionTranslator : IExceptionTranslator
    {
        #region Constructors
        public BaseDriverExceptionTranslator()
        {
            // The delegate is bound once here. Derived classes can replace it through the
            // protected setter.
            this.ErrorDelegate = new TranslateErrorDelegate(TranslateDriverException);
        }
        #endregion

        #region Properties
        public TranslateErrorDelegate ErrorDelegate { get; protected set; }
        #endregion

        #region Abstract Method
        protected abstract bool CanDriverTranslate(Exception e);

        protected abstract bool TryTranslateDriverException(Exception e, string title, out IErrorInformation errorInformation);

        public virtual string GetTitle(Exception error)
        {
            return string.Empty;
        }

        public virtual NotificationIdentifier NotificationIdentifier(Exception error)
        {
            return InstrumentFramework.NotificationIdentifier.Unknown;
        }

        #endregion

        #region Methods
        public bool CanTranslate(Exception e)
        {
            return IsIviCDriverException(e) || CanDriverTranslate(e);
        }

        /// <summary>
        /// Recurses down InnerException, so a wrapped driver exception counts at any depth. For
        /// example, an exception whose inner exception wraps an IviCDriverException returns true.
        /// </summary>
        private static bool IsIviCDriverException(Exception e)
        {
            if (e is IviCDriverException)
            {
                return true;
            }
            if (e.InnerException != null)
            {
                return IsIviCDriverException(e.InnerException);
            }
            return false;
        }

        IErrorInformation TranslateDriverException(Exception e, string title, IInstrumentInformation instrumentInformation)
        {
            IErrorInformation errorInformation;
            if (TryTranslateDriverException(e, title, out errorInformation))
            {
                return errorInformation;
            }
            // Fallback used when the derived class declines: the caller's title and the exception
            // message, with an empty third field.
            return new ErrorInformation(title, e.Message, string.Empty);
        }
        #endregion
    }
}
