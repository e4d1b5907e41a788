/*
 * Builds the exceptions the switch driver raises, but leaves throwing them to the caller, as in
 * throw SwitchExceptionBuilder.NullValue(name). Each static factory puts the localized component
 * name in front of a description and returns one specific .NET or IVI exception type. Message text
 * comes from the assembly's Resources table through a ResourceManager private to this class. The
 * private constructor prevents instances, and InvalidHandle reuses the InvalidArgument helper of
 * ExceptionBuilderBase.
 */
using Ivi.Driver;
using Ivi.Swtch;
using NationalInstruments.Restricted;
using System;
using System.Globalization;
using System.IO;
using System.Resources;
using System.Reflection;

namespace NationalInstruments.ModularInstruments.GaldaLor.Internal
{
    internal class SwitchExceptionBuilder : ExceptionBuilderBase
    {
        /// <summary>
        /// This manager is separate from Resources.ResourceManager, though it reads the same base
        /// name, so setting Resources.Culture does not affect these lookups; they follow the
        /// current thread's UI culture.
        /// </summary>
        private static readonly ResourceManager ResourceManager = new ResourceManager("NationalInstruments.ModularInstruments.GaldaLor.Internal.Resources", Assembly.GetExecutingAssembly());

        private SwitchExceptionBuilder()
        {
        }

        /// <summary>
        /// Joins the localized component name and the description with one space, using the
        /// invariant culture; the description "bad value" becomes "&lt;component name&gt; bad
        /// value". Every factory below routes its message through here, so a change here changes
        /// every message.
        /// </summary>
        private static string GetCompleteErrorDescription(string errorDescription)
        {
            return String.Format(CultureInfo.InvariantCulture, "{0} {1}", GetResourceString("xComponentName"), errorDescription);
        }

        /// <summary>
        /// ResourceManager.GetString returns null for a name that is not in the table, and
        /// String.Format renders null as empty text, so an unknown key gives a message with nothing
        /// in that place rather than an exception.
        /// </summary>
        internal static string GetResourceString(string name)
        {
            return ResourceManager.GetString(name);
        }

        internal static Exception OutOfRange(string description)
        {
            // The (message, inner) constructor is used with a null inner exception so the text
            // becomes Message; the single-string constructor would store it as ParamName instead.
            return new ArgumentOutOfRangeException(GetCompleteErrorDescription(description), (Exception)null);
        }

        internal static Exception OutOfRange(string parameterName, string description)
        {
            // Here parameterName fills ParamName, and the prefixed description becomes the
            // message.
            return new ArgumentOutOfRangeException(parameterName, GetCompleteErrorDescription(description));
        }

        internal static Exception NullValue(string parameterName)
        {
            // The message is always the localized null-argument text; only the parameter name
            // varies.
            return new ArgumentNullException(parameterName, GetCompleteErrorDescription(GetResourceString("xNullArgument")));
        }

        internal static Exception UncategorizedError(string description)
        {
            // Fallback for driver errors that match no more specific category.
            return new IviCDriverException(GetCompleteErrorDescription(description));
        }

        internal static Exception ArgumentException(string description)
        {
            return new ArgumentException(GetCompleteErrorDescription(description));
        }

        internal static Exception OperationNotValid(string description)
        {
            return new InvalidOperationException(GetCompleteErrorDescription(description));
        }

        internal static Exception IOTimeout(string description)
        {
            return new IOTimeoutException(GetCompleteErrorDescription(description));
        }

        internal static Exception UnsupportedValue(string description)
        {
            return new ValueNotSupportedException(GetCompleteErrorDescription(description));
        }

        internal static Exception UnsupportedValue(string description, string paramName)
        {
            // ValueNotSupportedException receives only a message here, so the parameter name is
            // appended on its own line, giving "...<newline>Parameter name:
            // scanAdvancedOutputConnector".
            return new ValueNotSupportedException(GetCompleteErrorDescription(description) + Environment.NewLine + String.Format(CultureInfo.InvariantCulture, "Parameter name: {0}", paramName));
        }

        internal static Exception BadOptionValue(string description)
        {
            // BadOptionValue and MissingOptionValue both return InvalidOptionValueException, so
            // catch blocks cannot tell them apart by type.
            return new InvalidOptionValueException(GetCompleteErrorDescription(description));
        }

        internal static Exception InvalidValue(string description)
        {
            // Returns the driver library's OutOfRangeException, not the
            // ArgumentOutOfRangeException that OutOfRange returns.
            return new OutOfRangeException(GetCompleteErrorDescription(description));
        }

        internal static Exception InvalidSwitchPath(string description)
        {
            return new InvalidSwitchPathException(GetCompleteErrorDescription(description));
        }

        internal static Exception InvalidScanList(string description)
        {
            return new InvalidScanListException(GetCompleteErrorDescription(description));
        }

        internal static Exception ResourceInUse(string description)
        {
            return new ResourceInUseException(GetCompleteErrorDescription(description));
        }

        internal static Exception EmptyScanList(string description)
        {
            return new EmptyScanListException(GetCompleteErrorDescription(description));
        }

        internal static Exception EmptySwitchPath(string description)
        {
            return new EmptySwitchPathException(GetCompleteErrorDescription(description));
        }

        internal static Exception ScanInProgress(string description)
        {
            return new ScanInProgressException(GetCompleteErrorDescription(description));
        }

        internal static Exception NoScanInProgress(string description)
        {
            return new NoScanInProgressException(GetCompleteErrorDescription(description));
        }

        internal static Exception NoSuchPath(string description)
        {
            return new NoSuchPathException(GetCompleteErrorDescription(description));
        }

        internal static Exception NotAConfigurationChannel(string description)
        {
            return new NotAConfigurationChannelException(GetCompleteErrorDescription(description));
        }

        internal static Exception IsConfigurationChannelException(string description)
        {
            return new IsConfigurationChannelException(GetCompleteErrorDescription(description));
        }

        internal static Exception AttemptToConnectSources(string description)
        {
            return new AttemptToConnectSourcesException(GetCompleteErrorDescription(description));
        }

        internal static Exception ExplicitConnectionExists(string description)
        {
            return new ExplicitConnectionExistsException(GetCompleteErrorDescription(description));
        }

        internal static Exception ChannelDuplicatedInLeg(string description)
        {
            return new ChannelDuplicatedInLegException(GetCompleteErrorDescription(description));
        }

        internal static Exception ChannelDuplicatedInPath(string description)
        {
            return new ChannelDuplicatedInPathException(GetCompleteErrorDescription(description));
        }

        internal static Exception PathNotFound(string description)
        {
            return new PathNotFoundException(GetCompleteErrorDescription(description));
        }

        internal static Exception CannotConnectDirectly(string description)
        {
            return new CannotConnectDirectlyException(GetCompleteErrorDescription(description));
        }

        internal static Exception ChannelsAlreadyConnected(string description)
        {
            return new ChannelsAlreadyConnectedException(GetCompleteErrorDescription(description));
        }

        internal static Exception CannotConnectToItself(string description)
        {
            return new CannotConnectToItselfException(GetCompleteErrorDescription(description));
        }

        internal static Exception MaxTimeExceeded(string description)
        {
            return new MaxTimeExceededException(GetCompleteErrorDescription(description));
        }

        internal static Exception TriggerNotSoftware(string description)
        {
            return new TriggerNotSoftwareException(GetCompleteErrorDescription(description));
        }

        internal static Exception OperationNotSupported(string description)
        {
            return new OperationNotSupportedException(GetCompleteErrorDescription(description));
        }

        internal static Exception ChannelNameRequired(string description)
        {
            // The method names speak of channels, but the exceptions are the IVI selector-name
            // types: this method returns SelectorNameRequiredException and UnknownChannelName
            // returns SelectorNameException.
            return new SelectorNameRequiredException(GetCompleteErrorDescription(description));
        }

        internal static Exception UnknownChannelName(string description)
        {
            return new SelectorNameException(GetCompleteErrorDescription(description));
        }

        internal static Exception BadOptionName(string description)
        {
            // An unknown option name is reported as UnknownOptionException.
            return new UnknownOptionException(GetCompleteErrorDescription(description));
        }

        internal static Exception IOException(string description)
        {
            return new System.IO.IOException(GetCompleteErrorDescription(description));
        }

        internal static Exception FileNotFound(string description)
        {
            return new FileNotFoundException(GetCompleteErrorDescription(description));
        }

        internal static Exception MissingOptionName(string description)
        {
            return new OptionMissingException(GetCompleteErrorDescription(description));
        }

        internal static Exception SimulationStateException()
        {
            // Takes no description; the message is always the localized simulation text.
            return new SimulationStateException(GetCompleteErrorDescription(GetResourceString("xSimulate")));
        }

        internal static Exception MissingOptionValue(string description)
        {
            return new InvalidOptionValueException(GetCompleteErrorDescription(description));
        }

        internal static Exception InvalidHandle(string argumentName, Exception ex)
        {
            // Passes ex, together with the prefixed invalid-handle text, to the base class helper.
            return ExceptionBuilderBase.InvalidArgument(argumentName, GetCompleteErrorDescription(GetResourceString("xInvalidInstrumentHandle")), ex);
        }

        internal static Exception PrecisionTimeSpanOutOfRange(string argumentName)
        {
            // The caller's argument name becomes ParamName; the message is fixed localized text.
            return new ArgumentOutOfRangeException(argumentName, GetCompleteErrorDescription(GetResourceString("xPrecisionTimeSpanOutOfRange")));
        }

        internal static Exception ChannelNull()
        {
            // ParamName is the localized channel-name label rather than an identifier from the
            // code, so it changes with the UI culture.
            return new ArgumentNullException(GetResourceString("xChannelName"), GetCompleteErrorDescription(GetResourceString("xNullArgument")));
        }

        internal static Exception ChannelOutOfRange(string channelName)
        {
            // ParamName joins the label and the offending channel: channel "ch3" gives "<channel
            // label> : ch3". The message is the unknown-channel text.
            return new ArgumentOutOfRangeException(GetResourceString("xChannelName") + " : " + channelName, GetCompleteErrorDescription(GetResourceString("xUnknownChannel")));
        }

        internal static Exception IndexOutOfRange(int index)
        {
            // The index is formatted with the current culture, unlike the invariant join, and it
            // is appended before the prefix is added. Index 5 gives "<component name> <index text>
            // :5.". The null inner exception again keeps the whole text as Message.
            return new ArgumentOutOfRangeException(GetCompleteErrorDescription(GetResourceString("xIndexOutOfRange") + String.Format(CultureInfo.CurrentCulture, " :{0}.", index)), (Exception)null);
        }

        internal static Exception ObjectDisposedException()
        {
            // The localized session label becomes ObjectName, and the prefixed disposed text
            // becomes the message.
            return new ObjectDisposedException(GetResourceString("xSession"), GetCompleteErrorDescription(GetResourceString("xObjectDisposed")));
        }
    }
}
