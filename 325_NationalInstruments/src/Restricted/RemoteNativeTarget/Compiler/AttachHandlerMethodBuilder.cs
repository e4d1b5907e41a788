/*
 * Turns incoming protocol message headers into deferred actions. Unflatten checks the header's
 * opcode and, for HierarchyInfo only, returns a closure that forwards the header to the shared
 * mediator; any other opcode throws.
 */
using System;
using NationalInstruments.Restricted.RemoteNativeTarget.ConnectionManager;
using NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol.CurrentGenProtocol;

namespace NationalInstruments.Restricted.RemoteNativeTarget.Compiler
{
	internal class AttachHandlerMethodBuilder : IOpCodeBasedMethodBuilder
	{
		private readonly AttachHandlerMediator _mediator;

		public AttachHandlerMethodBuilder(AttachHandlerMediator mediator)
		{
			_mediator = mediator;
		}

		public Action Unflatten(IMessageDeserializer message)
		{
			throw new NotImplementedException("Does not support non-OpCode messages");
		}

		public Action Unflatten(IReadableMessageHeader headerReader)
		{
			switch (headerReader.OpCode)
			{
				case OpCode.HierarchyInfo:
					// The header is captured, so the mediator receives it only when the caller
					// runs the returned action, not during Unflatten.
					return () => _mediator.OnHierarchyInfoReceived(headerReader);
				default:
					throw new ArgumentException($"unexpected opcode in {nameof(AttachHandlerMethodBuilder)}: {headerReader.OpCode}");
			}
		}
	}
}
