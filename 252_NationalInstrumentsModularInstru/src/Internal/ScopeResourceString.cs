/*
 * Looks up localized message strings for the driver's internal errors, warnings and exceptions
 * from one embedded resource set. Every property is a read-only accessor that passes a fixed key,
 * the property name with an x prefix, to a shared ResourceManager. Each read therefore calls
 * GetString again rather than keeping the string in a field. Adding a message means adding a
 * property here and a matching key in the resource file.
 */
namespace NationalInstruments.ModularInstruments.TelveRex.Internal
{
    using System;
    using System.Reflection;
    using System.Text;
    using System.Resources;

    internal static class ScopeResourceString
    {
        /// <summary>
        /// Created once, when the class is first used, for the shown resource base name inside the
        /// executing assembly. GetString resolves keys against the current UI culture and returns
        /// null for a key that is not present.
        /// </summary>
        private static readonly ResourceManager resourceManager = new ResourceManager("NationalInstruments.ModularInstruments.TelveRex.Internal.Resource", Assembly.GetExecutingAssembly());

        internal static string ErrorCode
        {
            get { return resourceManager.GetString("xErrorCode"); }
        }

        internal static string ExceptionMessagePrefix
        {
            get { return resourceManager.GetString("xExceptionMessagePrefix"); }
        }

        internal static string WarningMessagePrefix
        {
            get { return resourceManager.GetString("xWarningMessagePrefix"); }
        }

        internal static string Guid
        {
            get { return resourceManager.GetString("xGuid"); }
        }

        internal static string InvalidInstrumentHandle
        {
            get { return resourceManager.GetString("xInvalidInstrumentHandle"); }
        }

        internal static string IviScopeExtensionGroupNotSupported
        {
            get { return resourceManager.GetString("xIviScopeExtensionGroupNotSupported"); }
        }

        internal static string Message
        {
            get { return resourceManager.GetString("xMessage"); }
        }

        internal static string WarningCode
        {
            get { return resourceManager.GetString("xWarningCode"); }
        }

        internal static string ErrorQueryNotSupported
        {
            get { return resourceManager.GetString("xErrorQueryNotSupported"); }
        }

        internal static string ObjectDisposed
        {
            get { return resourceManager.GetString("xObjectDisposed"); }
        }

        internal static string ArgumentNull
        {
            get { return resourceManager.GetString("xArgumentNull"); }
        }

        internal static string ArgumentOutOfRange
        {
            get { return resourceManager.GetString("xArgumentOutOfRange"); }
        }

        internal static string TypeNotSupported
        {
            get { return resourceManager.GetString("xTypeNotSupported"); }
        }

        internal static string OperationNotSupported
        {
            get { return resourceManager.GetString("xOperationNotSupported"); }
        }

        internal static string UnknownErrorCode
        {
            get { return resourceManager.GetString("xUnknownErrorCode"); }
        }

        internal static string UnknownWarningCode
        {
            get { return resourceManager.GetString("xUnknownWarningCode"); }
        }

        internal static string IviReadOrFetchMultipleChannels
        {
            get { return resourceManager.GetString("xIviReadOrFetchMultipleChannels"); }
        }

        internal static string InvalidIAsyncResult
        {
            // Key names must match the resource file exactly, since ResourceManager lookups are
            // case-sensitive unless IgnoreCase is set.
            get { return resourceManager.GetString("xInvalidIAsyncResult"); }
        }
    }
}
