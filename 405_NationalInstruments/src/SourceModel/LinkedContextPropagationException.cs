using System;
using System.Runtime.Serialization;
using System.Text;
using NationalInstruments.Linking;
using NationalInstruments.Restricted.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.SourceModel
{
	/// <summary>
	/// An exception to throw when the synchronization between two context's on propagation goes wrong. 
	/// This is a serious error condition where the state of the level is unstable and also leads to unstable state of the other end. The exception can be thrown during following cases.
	/// <list type="bullet">
	/// <item>When the propagation behavior "Mirror as Reference" is selected to a resolvable Envoy whose IdentifierDictionary is not fully in sync.</item>
	/// <item>When the propagation behavior "Definition Linking" is selected to a resolvable Definition that has marked its IsFullyInSync to <c>false</c>.</item>
	/// </list>
	/// </summary>
	[Serializable]
	public sealed class LinkedContextPropagationException : InvalidOperationException
	{
		private readonly string _propagationMessage;

		/// <summary>
		/// Initializes a new instance of the <see cref="LinkedContextPropagationException" /> class.
		/// </summary>
		public LinkedContextPropagationException()
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="LinkedContextPropagationException" /> class.
		/// </summary>
		/// <param name="message">The message that describes the error.</param>
		public LinkedContextPropagationException(string message)
			: base(message)
		{
		}

		internal LinkedContextPropagationException(string message, ITransactionPropagationBehavior propagationBehavior)
			: base(message)
		{
			// The full diagnostic text is built once, here, and Message returns it in place of the
			// plain message.
			StringBuilder builder = new StringBuilder();
			builder.AppendLine(message);
			AddTransactionItemInfo(builder, propagationBehavior);
			AddDictionaryInfo(builder, propagationBehavior);
			_propagationMessage = builder.ToString();
		}

		private static void AddTransactionItemInfo(StringBuilder builder, ITransactionPropagationBehavior behavior)
		{
			TransactionItem transactionItem = behavior.CurrentPropagatingItem;
			if (transactionItem != null)
			{
				builder.AppendLine();
				Element targetElement = transactionItem.TargetElement;
				if (targetElement != null)
				{
					builder.Append("TargetElement = ").Append(targetElement.GetType().Name);
					Content targetContent = targetElement as Content;
					if (targetContent != null)
					{
						// Only Content elements have an identifier to print; other targets print
						// just their type name.
						builder.Append(", Id = ").AppendLine(targetContent.Identifier.IdToString());
					}
					builder.AppendLine();
				}
				builder.Append(new TransactionFormatter(transactionItem));
			}
			else
			{
				// With no current item, the whole transaction is printed when it is a Transaction;
				// any other implementation adds nothing.
				Transaction transaction = behavior.PropagatingTransaction as Transaction;
				if (transaction == null)
				{
					return;
				}
				builder.AppendLine();
				builder.Append(new TransactionFormatter(transaction));
			}
		}

		private static void AddDictionaryInfo(StringBuilder builder, ITransactionPropagationBehavior behavior)
		{
			Element propagatingRootElement = behavior.PropagatingRootElement;
			Element linkedRootElement = behavior.LinkedRootElement;
			// Both roots are needed to compare their dictionaries; if either is missing, no
			// dictionary or undo information is added.
			if (propagatingRootElement == null || linkedRootElement == null)
			{
				return;
			}
			
			// The casts throw if a root's manager is not a TransactionManager.
			TransactionManager propagatingManager = (TransactionManager)propagatingRootElement.TransactionManager;
			TransactionManager linkedManager = (TransactionManager)linkedRootElement.TransactionManager;
			builder.AppendLine().Append("Original Dictionary - ").AppendLine(GetContextName(propagatingRootElement));
			builder.AppendLine(propagatingRootElement.TransactionRecruiter.IdentifierDictionary.AsFormattedString);
			builder.AppendLine().Append("Linked Dictionary - ").AppendLine(GetContextName(linkedRootElement));
			builder.AppendLine(linkedRootElement.TransactionRecruiter.IdentifierDictionary.AsFormattedString);
			AddUndoStackInfo(builder, propagatingManager, true);
			AddUndoStackInfo(builder, linkedManager, false);
		}

		private static string GetContextName(Element rootElement)
		{
			Envoy referencingEnvoy = rootElement.ElementServices.ReferencingEnvoy;
			// An envoy with an empty name gives no useful qualified name, so the element's
			// ToString is used.
			if (referencingEnvoy != null && !referencingEnvoy.Name.IsEmpty)
			{
				return QualifiedNameHelpers.MakeAbsoluteQualifiedName(referencingEnvoy).ToString();
			}
			return rootElement.ToString();
		}

		private static void AddUndoStackInfo(StringBuilder builder, TransactionManager transactionManager, bool propagatingManager)
		{
			// For the propagating side the last two undo entries are skipped, for the linked side
			// only the last; a result below zero means there is nothing to print.
			int count = propagatingManager ? transactionManager.UndoList.Count - 2 : transactionManager.UndoList.Count - 1;
			if (count < 0)
				return;
			int index = count;
			// The scan stops at the newest entry that should propagate, or at index 0, so the
			// printed range starts there and runs through count.
			for (; index > 0; --index)
			{
				if (transactionManager.UndoList[index].ShouldPropagate)
					break;
			}
			// The start and end passed cover, for example, entries 3 through 5 when the scan stops
			// at 3 and count is 5.
			transactionManager.PrintUndoStack(builder, index, count + 1);
			builder.AppendLine();
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="LinkedContextPropagationException" /> class.
		/// </summary>
		/// <param name="message">The message that describes the error.</param>
		/// <param name="inner">
		/// The exception that is the cause of the current exception, or a null reference 
		/// (<see langword="Nothing" /> in Visual Basic) if no inner exception is specified.
		/// </param>
		public LinkedContextPropagationException(string message, Exception inner)
			: base(message, inner)
		{
		}

		/// <summary>
		/// This constructor is used by deserialization; the extra propagation text is not
		/// serialized, so after a round trip Message falls back to the base message.
		/// </summary>
		private LinkedContextPropagationException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}

		/// <summary>
		///  Gets a message that describes the current exception.
		/// </summary>
		/// <value>
		/// A message that describes the current exception.
		/// </value>
		public override string Message
		{
			// Without propagation detail the normal exception message is used.
			get { return _propagationMessage ?? base.Message; }
		}
	}
}
