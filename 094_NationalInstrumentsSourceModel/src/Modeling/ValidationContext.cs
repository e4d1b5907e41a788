using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
namespace NationalInstruments.SourceModel.Modeling
{
	/// <summary>
	/// A ValidationContext represents the context in which validation is being performed. Validators
	/// use a validation context to add messages contained in their validation.
	/// </summary>
	public class ValidationContext
	{
		/// <summary>
		/// Initializes a new instance of the ValidationContext class.
		/// </summary>
		/// <param name="target">The element this validation context is performing validation on.</param>
		/// <param name="state">The validation state this validation context was created for.</param>
		public ValidationContext(Element target, ValidationState state)
		{
			// Target is attached to every message recorded through this context.
			Target = target;
			State = state;
			Messages = new List<Message>();
		}

		/// <summary>
		/// Gets the element validation is being performed on.
		/// </summary>
		public Element Target { get; private set; }

		/// <summary>
		/// Gets the validation state for which this context was created.
		/// </summary>
		public ValidationState State { get; private set; }

		/// <summary>
		/// Gets a list of the Messages associated with the validation performed in this context. Individual
		/// validators record messages here, and they are later aggregated by the Element.
		/// </summary>
		[SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists", Justification = "TODO")]
		public List<Message> Messages { get; private set; }

		/// <summary>
		/// Gets a value indicating whether there were any errors accumulated in this validation context.
		/// </summary>
		public bool IsValid
		{
			get
			{
				// Any error makes the context invalid; warnings alone never do, and an empty
				// message list counts as valid.
				return !Messages
					.Where(m => m.Severity == MessageSeverity.Error)
					.Any();
			}
		}

		/// <summary>
		/// Asserts that the provided boolean value is true. If the value is false, an error is recorded.
		/// </summary>
		public void Assert(bool condition)
		{
			// A failed assert without text still records an error, carrying an empty string as its
			// text.
			this.Assert(condition, string.Empty);
		}

		/// <summary>
		/// Asserts that the provided boolean value is true. If the value is false, an error is recorded.
		/// </summary>
		public void Assert(bool condition, string text)
		{
			if (!condition)
			{
				// Every message recorded here uses the "Validation" category and code 0, so
				// messages differ only by severity and text.
				Messages.Add(new Message(Target, MessageSeverity.Error, "Validation", 0, new[] { text }));
			}
		}

		/// <summary>
		/// Records a failure for validation with a given message.
		/// </summary>
		public void Fail(string messageText)
		{
			// Fail always records an error, unlike Assert, which records one only when the
			// condition is false.
			Messages.Add(new Message(Target, MessageSeverity.Error, "Validation", 0, new[] { messageText }));
		}

		/// <summary>
		/// Records a warning for validation.
		/// </summary>
		public void Warn(string warningMessage)
		{
			// Warnings are kept in the same list as errors but do not affect IsValid.
			Messages.Add(new Message(Target, MessageSeverity.Warning, "Validation", 0, new[] { warningMessage }));
		}
	}
}
