// Written for this part: its copy of the shared driver exception translator base (375 carries the same).
using System;
using NationalInstruments.ModularInstruments.Common;

namespace NationalInstruments.InstrumentFramework.MICapabilities.Common.Internal
{
    /// <summary>Turns a driver's exceptions into the error information the host shows.</summary>
    internal abstract class BaseDriverExceptionTranslator : IExceptionTranslator
    {
        /// <summary>IVI-C driver exceptions, wrapped or not, are translated, and those the driver part claims.</summary>
        public bool CanTranslate(Exception e)
        {
            return e.IsIviCDriverException() || CanDriverTranslate(e);
        }

        /// <summary>The driver part's translation, or else the exception's own message under the title.</summary>
        public IErrorInformation TranslateDriverException(Exception e, string title)
        {
            IErrorInformation errorInformation;
            if (TryTranslateDriverException(e, title, out errorInformation))
            {
                return errorInformation;
            }
            return new ErrorInformation(title, e.Message, string.Empty);
        }

        public virtual InstrumentFramework.NotificationIdentifier NotificationIdentifier(Exception error)
        {
            return InstrumentFramework.NotificationIdentifier.Unknown;
        }

        protected abstract bool CanDriverTranslate(Exception e);

        protected abstract bool TryTranslateDriverException(Exception e, string title, out IErrorInformation errorInformation);
    }
}
