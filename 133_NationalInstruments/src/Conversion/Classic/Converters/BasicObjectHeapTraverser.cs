using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Core;
using NationalInstruments.Restricted.Conversion.Classic.Converters.BasicObjectConversionTransformations;
using ErrorReportedEventArgs = NationalInstruments.Core.ErrorReportedEventArgs;

namespace NationalInstruments.Conversion.Classic.Converters
{
	/// <summary>
	/// Utility class to simplify BasicObject heap traversals.
	/// </summary>
	public static class BasicObjectHeapTraverser
	{
		/// <summary>
		/// Traverses the object heap rooted at <paramref name="root"/> and executes the appropriate conversion
		/// process for each object on the heap according to the rules of that object type.
		/// </summary>
		/// <param name="root"> Top-level object in the heap. </param>
		/// <param name="context"> The conversion context to use. </param>
		public static async Task TraverseAsync(BasicObject root, BasicObjectConversionContext context)
		{
			Verifier.VerifyArgumentIsNotNull(context, nameof(context));

			ConversionTraverser traverser = new ConversionTraverser(context);

			try
			{
				// The handler is attached before any conversion runs, so every global error raised
				// during traversal is logged against the current object. The finally block
				// detaches it even when the traversal fails.
				Log.Global.ErrorReported += traverser.OnErrorReported;

				// Start transaction
				bool beganTransaction = !context.VirtualInstrument.IsTransactionActive();
				if (beganTransaction)
				{
					context.VirtualInstrument.BeginTransaction();
				}

				await traverser.TraverseAsync(root).ConfigureAwait(true);

				// Don't commit if it's the responsibility of some other caller.
				if (beganTransaction)
				{
					context.VirtualInstrument.CommitTransaction();
				}
			}
			catch (Exception exception) when (ExceptionHelper.ShouldExceptionBeCaught(exception))
			{
				// Any caught failure cancels the active transaction and rethrows as
				// FileConversionAbortedException. This happens even when the transaction belongs
				// to an outer caller, so the whole file is abandoned.
				throw traverser.ProcessUnhandledException(exception);
			}
			finally
			{
				Log.Global.ErrorReported -= traverser.OnErrorReported;
			}
		}

		/// <summary>
		/// Traverses the object heap rooted at <paramref name="root"/>, executing a lightweight traversal which simply
		/// visits all objects<see cref="BasicObject"/> in the heap rooted at <paramref name="root"/> without
		/// executing any of the object's conversion code. It will call the <paramref name="heapObjectCallback"/> 
		/// on the root and each of its child objects, traversing the heap in a depth-first manner.
		/// </summary>
		/// <param name="root"> The root of the heap to traverse. </param>
		/// <param name="heapObjectCallback"> The callback to execute on each object. </param>
		public static void Traverse(BasicObject root, Action<BasicObject> heapObjectCallback)
		{
			Verifier.VerifyArgumentIsNotNull(heapObjectCallback, nameof(heapObjectCallback));

			// A null root visits nothing, while a null callback is rejected.
			if (root != null)
			{
				new CallbackTraverser(heapObjectCallback).RecursiveTraverse(root);
			}
		}

		/// <summary>
		/// Traverses the object heap rooted at <paramref name="root"/>, executing a lightweight traversal which simply
		/// visits all objects<see cref="BasicObject"/> in the heap rooted at <paramref name="root"/> without
		/// executing any of the object's conversion code. It will call the <paramref name="heapObjectCallback"/> 
		/// on the root and each of its child objects, traversing the heap in a depth-first manner.
		/// </summary>
		/// <param name="root"> The root of the heap to traverse. </param>
		/// <param name="heapObjectCallback"> The callback to execute on each object. </param>
		public static async Task TraverseAsync(BasicObject root, Func<BasicObject, Task> heapObjectCallback)
		{
			Verifier.VerifyArgumentIsNotNull(heapObjectCallback, nameof(heapObjectCallback));

			// A null root visits nothing, while a null callback is rejected.
			if (root != null)
			{
				await new AsyncCallbackTraverser(heapObjectCallback).RecursiveTraverseAsync(root).ConfigureAwait(true);
			}
		}

		private class CallbackTraverser
		{
			private readonly Action<BasicObject> _heapObjectAction;

			public CallbackTraverser(Action<BasicObject> heapObjectAction)
			{
				_heapObjectAction = heapObjectAction;
			}

			/// <summary>
			/// This is real recursion, so stack depth grows with tree depth. Unlike the conversion
			/// traversal, it descends into every object's children, including an XNode's.
			/// </summary>
			public void RecursiveTraverse(BasicObject obj)
			{
				_heapObjectAction(obj);

				foreach (BasicObject child in obj.Children)
				{
					RecursiveTraverse(child);
				}
			}
		}

		private class AsyncCallbackTraverser
		{
			private readonly Func<BasicObject, Task> _heapObjectAction;

			public AsyncCallbackTraverser(Func<BasicObject, Task> heapObjectAction)
			{
				_heapObjectAction = heapObjectAction;
			}

			/// <summary>
			/// Each callback is awaited before the object's children are visited, so calls never
			/// overlap. Unlike the conversion traversal, it descends into every object's children,
			/// including an XNode's.
			/// </summary>
			public async Task RecursiveTraverseAsync(BasicObject obj)
			{
				await _heapObjectAction(obj).ConfigureAwait(true);

				foreach (BasicObject child in obj.Children)
				{
					await RecursiveTraverseAsync(child).ConfigureAwait(true);
				}
			}
		}

		private class ConversionTraverser
		{
			private readonly BasicObjectConversionContext _context;
			private readonly TransformationManager _transformationManager;
			private readonly Stack<BasicObject> _conversionStack;

			public ConversionTraverser(BasicObjectConversionContext context)
			{
				_context = context;
				_conversionStack = new Stack<BasicObject>();
				_transformationManager = _context.Host.GetSharedExportedValue<TransformationManager>();
			}

			/// <summary>
			/// Cleans up the traverser and wraps the given <paramref name="e"/> to
			/// decorate it with conversion information.
			/// </summary>
			/// <param name="e"> The exception to wrap. </param>
			public Exception ProcessUnhandledException(Exception e)
			{
				_context.VirtualInstrument.CancelTransaction();

				return WrapException(e);
			}

			/// <summary>
			/// Ensures that logged errors are labelled with the type of the object causing the errors
			/// </summary>
			public void OnErrorReported(object sender, ErrorReportedEventArgs errorReportedEventArgs)
			{
				// The event arguments are not read. Each reported error adds one conversion
				// message that names only the current object's type.
				_context.ErrorLog.LogMessage(ConversionMessageFactory.ErrorConvertingObject(CurrentObjectName));
			}

			/// <summary>
			/// The name falls back to a fixed text when no object is being converted, for example
			/// an error raised before the root is pushed or after the last pop.
			/// </summary>
			private string CurrentObjectName => _conversionStack.Count > 0
				? _conversionStack.Peek().GetType().Name
				: "unknown type";

			/// <summary>
			/// Decorates the given <paramref name="e"/> with the current object's type name
			/// and the file path.
			/// </summary>
			/// <param name="e"> The caught exception. </param>
			private Exception WrapException(Exception e)
			{
				ConversionMessage message = ConversionMessageFactory.ErrorConvertingObject(CurrentObjectName);
				return new FileConversionAbortedException(
					e,
					_context.ClassicConverter.ClassicFile.Path,
					message);
			}

			/// <summary>
			/// Traverses the part of the heap owned by <paramref name="root"/>. That is, it performs a depth-first
			/// traversal, beginning with <paramref name="root"/> and then traversing each child object before
			/// moving on to the next sibling object.
			/// </summary>
			/// <param name="root"> The root of the heap section to traverse. </param>
			/// <returns> A task that will complete once the heap has been traversed. </returns>
			internal async Task TraverseAsync(BasicObject root)
			{
				// An explicit stack replaces recursion so the async transformer and hook calls can
				// be awaited between phases. The root's record has no parent and no transformer.
				Stack<TraversalRecord> objectStack = new Stack<TraversalRecord>();
				objectStack.Push(new TraversalRecord(null, root, false, null, null));

				// The object stack emulates depth-first recursive traversal by keeping a record
				// of each object's parent, which allows the correct pre- and post-traversal calls
				// when the next element is popped off the stack.
				while (objectStack.Count > 0)
				{
					TraversalRecord record = objectStack.Pop();

					if (!record.PreTraversed)
					{
						// This stack has exactly one entry per object whose pre phase has started
						// and whose post phase has not finished. Its top names the object in
						// logged errors and wrapped exceptions, so the later Pop must stay paired
						// with this Push.
						_conversionStack.Push(record.ChildObject);

						// A parent transformer that handles children takes the place of the parent
						// object's own PreChildTraversed. A parent transformer without that
						// interface means neither one runs. The object's own hook is used only
						// when the parent had no transformer, and the root's null parent skips
						// this step.
						if (record.ParentTransformer is IBasicObjectConversionTransformerChildHandler parentHandler)
						{
							parentHandler.PreChildTraversed(_context, record.ParentObject, record.ChildObject);
						}
						else if (record.ParentTransformer == null)
						{
							record.ParentObject?.PreChildTraversed(_context, record.ChildObject);
						}

						IBasicObjectConversionTransformer transformer =
							await _transformationManager
								.TransformAsync(record.ChildObject, _context)
								.ConfigureAwait(continueOnCapturedContext: true);

						// Without a transformer, the object's own pre-traversal step runs instead.
						if (transformer == null)
						{
							await record.ChildObject
								.PreTraversalAsync(_context)
								.ConfigureAwait(continueOnCapturedContext: true);
						}

						// Commit transaction so all changes of ChildObject's pre traversal call are saved
						_context.VirtualInstrument.CommitAndBeginNewTransaction();

						// Push a new record on the stack to create the symmetry necessary to perform
						// the post-recursion call, which runs once all children have been handled.
						objectStack.Push(
							new TraversalRecord(record.ParentObject, record.ChildObject, preTraversed: true,
								parentTransformer: record.ParentTransformer, childTransformer: transformer));

						// The children of an XNode are not traversed.
						if (!(record.ChildObject is XNode))
						{
							// Pushing the children in reverse order makes the first child pop
							// first, so siblings are visited in their original order, as recursion
							// would visit them. Each child record carries this object's
							// transformer as its parent transformer.
							foreach (BasicObject child in record.ChildObject.Children.Reverse())
							{
								objectStack.Push(new TraversalRecord(record.ChildObject, child, false, transformer, null));
							}
						}
					}
					else
					{
						// The transformer found in the pre phase travels in the post record. A
						// non-null transformer here means the object's own PostTraversalAsync is
						// skipped.
						if (record.ChildTransformer == null)
						{
							// The object will not get post-traversed by their transformer, do it now
							await record.ChildObject
								.PostTraversalAsync(_context)
								.ConfigureAwait(continueOnCapturedContext: true);
						}

						// This uses the same rule as the pre step. The child handler runs if the
						// parent transformer has one, the parent object runs if there was no
						// transformer, and nothing runs otherwise.
						if (record.ParentTransformer is IBasicObjectConversionTransformerChildHandler parentHandler)
						{
							parentHandler.PostChildTraversed(_context, record.ParentObject, record.ChildObject);
						}
						else if (record.ParentTransformer == null)
						{
							record.ParentObject?.PostChildTraversed(_context, record.ChildObject);
						}

						// Commit transaction so all changes of the post traversal calls are saved.
						_context.VirtualInstrument.CommitAndBeginNewTransaction();

						// Account for changes in the stack caused by recursion.
						_conversionStack.Pop();
					}
				}
			}

			/// <summary>
			/// A record of each child and its parent, stored in a stack mimicking the recursion call stack
			/// of the depth-first tree traversal. At each point, it tells whether we're in the pre-recursion
			/// or post-recursion phase of traversal, which child and parent objects are involved, and which
			/// transformers have been retrieved thus far.
			/// </summary>
			private struct TraversalRecord
			{
				public readonly BasicObject ParentObject;
				public readonly BasicObject ChildObject;
				public readonly bool PreTraversed;
				public readonly IBasicObjectConversionTransformer ParentTransformer;
				public readonly IBasicObjectConversionTransformer ChildTransformer;

				public TraversalRecord(
					BasicObject parentObject,
					BasicObject childObject,
					bool preTraversed,
					IBasicObjectConversionTransformer parentTransformer,
					IBasicObjectConversionTransformer childTransformer)
				{
					ParentObject = parentObject;
					ChildObject = childObject;
					PreTraversed = preTraversed;
					ParentTransformer = parentTransformer;
					ChildTransformer = childTransformer;
				}
			}
		}
	}
}
