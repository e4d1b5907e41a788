using System.Collections.Generic;
using NationalInstruments.Compiler;
using NationalInstruments.SourceModel;
using NationalInstruments.TextCode.SourceModel;

namespace NationalInstruments.TextCode.Editor.SourceModel.Internal
{
	internal class TextCodeMessageCreator : CompilerMessageCreator
	{
		private readonly string _location;
		internal string Location
		{
			get { return _location; }
		}

		public TextCodeMessageCreator(
			Element reportingNode,
			Element originatingSource,
			MessageOriginContainer messageOriginContainer,
			MessageSeverity severity,
			string transformCategory,
			CompilePhase compilePhase,
			MessageDescriptor descriptor,
			string arguments,
			string location,
			IEnumerable<IMessageAttribute> attributes,
			SpecAndQName specAndQName,
			IRedirectMessages redirector)
			: base(reportingNode,
				originatingSource,
				messageOriginContainer,
				severity,
				transformCategory,
				compilePhase,
				descriptor,
				arguments,
				attributes,
				specAndQName,
				redirector)
		{
			// The location is not passed to the base constructor, so this field is the only place
			// it is kept.
			_location = location;
		}

		/// <see cref="CompilerMessageCreator.GetMessage"/>
		/// <inheritdoc />
		public override IMessage GetMessage(Element elementOnWhichMessageWillBePlaced)
		{
			// A non-null result here is returned as is, and _location is not added to it.
			var message = TryGetTypeMismatchMessage(elementOnWhichMessageWillBePlaced);
			if (message == null)
			{
				message = new TextCodeCompilerMessage(elementOnWhichMessageWillBePlaced,
					OriginatingSource,
					Severity,
					Category,
					Phase,
					Descriptor,
					Description,
					_location,
					Attributes,
					SpecAndQName);
			}
			return message;
		}
	}
}
