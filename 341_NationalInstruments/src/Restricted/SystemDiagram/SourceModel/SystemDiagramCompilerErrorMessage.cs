/*
 * Wraps a compiler message so that it maps onto a proxy element while still exposing the input's
 * front-end or back-end compiler details. If the input lacks those details, the phase falls back
 * to back end, the attributes to an empty sequence and the spec and qualified name to its default
 * value.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.SystemDiagram.SourceModel
{
	/// <summary>
	/// Just like a <see cref="MappedMessage"/> but is also an <see cref="IFrontOrBackEndCompilerMessage"/>
	/// </summary>
	internal class SystemDiagramCompilerErrorMessage : MappedMessage, IFrontOrBackEndCompilerMessage
	{
		private readonly IFrontOrBackEndCompilerMessage _originalMessage;

		public SystemDiagramCompilerErrorMessage(IMessage input, Element proxyTarget) : base(input, proxyTarget)
		{
			// This stays null when the input is a plain message, which is why each property below
			// checks for null first.
			_originalMessage = input as IFrontOrBackEndCompilerMessage;
		}

		public override string OriginatingSourceName => base.OriginatingSourceName;

		public CompilePhase Phase => _originalMessage == null ? CompilePhase.BackEnd : _originalMessage.Phase;

		public IEnumerable<IMessageAttribute> Attributes => _originalMessage == null ? Enumerable.Empty<IMessageAttribute>() : _originalMessage.Attributes;

		public SpecAndQName SpecAndQName => _originalMessage == null ? default(SpecAndQName) : _originalMessage.SpecAndQName;
	}
}
