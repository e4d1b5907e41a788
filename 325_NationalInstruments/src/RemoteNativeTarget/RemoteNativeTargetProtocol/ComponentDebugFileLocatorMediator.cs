/*
 * Parses the ComponentDebugFilePaths reply into a list of path strings and hands it to subscribers
 * of ComponentDebugFilePathsReceived through a deferred action.
 */
using System;
using System.Collections.Generic;
using NationalInstruments.Restricted.RemoteNativeTarget.ConnectionManager;
using NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol;
using NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol.CurrentGenProtocol;

namespace NationalInstruments.RemoteNativeTarget.RemoteNativeTargetProtocol
{
    internal class ComponentDebugFileLocatorMediator : BaseAsyncMethodBuilder
    {
        public event EventHandler<IReadOnlyList<string>> ComponentDebugFilePathsReceived;

        protected override Action UnflattenCore(MethodId methodId, IMessageDeserializer message)
        {
            if (methodId == MethodId.ComponentDebugFilePaths)
            {
                // The payload is a big-endian count followed by that many strings. A negative
                // count makes the List capacity constructor throw ArgumentOutOfRangeException, and
                // zero gives an empty list.
                int count = message.ReadSigned32(ByteOrder.BigEndian);
                var locations = new List<string>(count);
                for (int i = 0; i < count; ++i)
                {
                    locations.Add(message.ReadLabVIEWEncodedString(ByteOrder.BigEndian));
                }
                return () => OnComponentDebugFilePathsReceived(locations);
            }

            // Any other method id is rejected rather than ignored.
            throw new ArgumentException($"Unsupported {nameof(MethodId)}: {methodId}");
        }

        private void OnComponentDebugFilePathsReceived(List<string> locations)
        {
            ComponentDebugFilePathsReceived?.Invoke(this, locations);
        }
    }
}
