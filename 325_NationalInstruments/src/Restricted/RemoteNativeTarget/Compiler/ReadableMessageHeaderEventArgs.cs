/*
 * Event arguments carrying a received message header reader, set once at construction and exposed
 * read-only to HierarchyInfoReceived handlers.
 */
using System;
using NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol.CurrentGenProtocol;

namespace NationalInstruments.Restricted.RemoteNativeTarget.Compiler
{
	internal class ReadableMessageHeaderEventArgs : EventArgs
	{
		public ReadableMessageHeaderEventArgs(IReadableMessageHeader headerReader)
		{
			HeaderReader = headerReader;
		}

		public IReadableMessageHeader HeaderReader { get; }
	}
}
