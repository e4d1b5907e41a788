/*
 * Relays hierarchy-info message headers to subscribers. OnHierarchyInfoReceived wraps the header
 * in event args and raises HierarchyInfoReceived, and does nothing when no handler is attached.
 */
using System;
using NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol.CurrentGenProtocol;

namespace NationalInstruments.Restricted.RemoteNativeTarget.Compiler
{
	internal class AttachHandlerMediator
	{
		internal event EventHandler<ReadableMessageHeaderEventArgs> HierarchyInfoReceived;

		internal void OnHierarchyInfoReceived(IReadableMessageHeader headerReader)
		{
			HierarchyInfoReceived?.Invoke(this, new ReadableMessageHeaderEventArgs(headerReader));
		}
	}
}
