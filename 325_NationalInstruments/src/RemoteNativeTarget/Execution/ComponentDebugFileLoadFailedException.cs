/*
 * Defines the user-visible error raised when a component debug file fails to load while a debugger
 * attaches. Both public constructors build their message from the file path, and they add storage
 * details only when an inner exception is given and recognised as a storage exception.
 */
using System;
using System.Globalization;
using System.Runtime.Serialization;
using NationalInstruments.Core;
using NationalInstruments.SourceModel.Envoys;
using _LocalizedStrings = NationalInstruments.Restricted.RemoteNativeTarget.Resources.LocalizedStrings;

namespace NationalInstruments.RemoteNativeTarget.Execution
{
    [Serializable]
    internal class ComponentDebugFileLoadFailedException : UserVisibleException
    {
        private ComponentDebugFileLoadFailedException() { }

        public ComponentDebugFileLoadFailedException(string path) :
            base(GetUserVisibleMessage(path, null))
        { }

        public ComponentDebugFileLoadFailedException(string path, Exception innerException) :
            base(GetUserVisibleMessage(path, innerException))
        { }

        protected ComponentDebugFileLoadFailedException(SerializationInfo info, StreamingContext context) :
            base(info, context)
        { }

        private static string GetUserVisibleMessage(string path, Exception innerException)
        {
            var storageMessage = string.Empty;
            // The path-only constructor passes a null inner exception here, so that path depends
            // on how IsStorageException handles null.
            if (innerException.IsStorageException())
            {
                storageMessage = StorageManagerException.GetUserVisibleMessage(innerException);
            }

            // The localized template receives the path first and the storage detail second.
            return string.Format(
                CultureInfo.CurrentCulture,
                _LocalizedStrings.DebugFileLoadFailedWhenAttachingDebuggerMessage,
                path, storageMessage);
        }
    }
}
