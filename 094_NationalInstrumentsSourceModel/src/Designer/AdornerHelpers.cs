using System;
using System.ComponentModel.Composition;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Automation.Peers;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Modeling;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.Core;

namespace NationalInstruments.SourceModel.Designer
{
	/// <summary>
	/// Helps the designer with manipulating a element's on screen rectangle and nested transactions.
	/// </summary> 
	public class ResizeAdornerHelper : IResizeAdornerHelper, IAsyncTransactionCreator
	{
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="adornedElement">Element adorned by this resize helper</param>
		public ResizeAdornerHelper(FrameworkElement adornedElement)
		{
			AdornedElement = adornedElement;
			_snapHelper = new SnapMoveSizeHelper();
		}

		/// <summary>
		/// Gets the FrameworkElement that is adorned by this resize helper
		/// </summary>
		public FrameworkElement AdornedElement { get; private set; }

		/// <summary>
		/// Starts drag operation, opens async transaction if necessary, and saves the necessary state
		/// </summary>
		/// <param name="direction">Resizing direction in Drag operation</param>
		/// <param name="currentPosition">Mouse current Position</param>
		public virtual void StartDrag(ResizeDirection direction, Point currentPosition)
		{
			if (TransactionManager != null)
			{
				// Create async transaction 
				TransactionManager.BeginAsyncTransaction("Resize", this).AddTag(new BasicTag(UserResizeTransaction));
			}
			// Cleared so the first delta of this drag has no earlier nested transaction to revert.
			_lastMoveTransaction = null;
			_snapHelper.BeginMoveSize(AdornedElement);
			_moveOffset = new Point();
			var currentRect = GetCurrentRect();
			// The offset is the distance from the mouse to the edge or corner being dragged, so
			// later deltas track that edge rather than the pointer. Example: grabbing the right
			// edge at X=105 when Right is 100 stores 5, so a later mouse X of 115 is treated as
			// Right 110.
			if (direction == ResizeDirection.BottomRight)
			{
				_moveOffset.X = (currentPosition.X - currentRect.Right);
				_moveOffset.Y = (currentPosition.Y - currentRect.Bottom);
			}
			else if (direction == ResizeDirection.BottomLeft)
			{
				_moveOffset.X = (currentPosition.X - currentRect.Left);
				_moveOffset.Y = (currentPosition.Y - currentRect.Bottom);
			}
			else if (direction == ResizeDirection.TopRight)
			{
				_moveOffset.X = (currentPosition.X - currentRect.Right);
				_moveOffset.Y = (currentPosition.Y - currentRect.Top);
			}
			else if (direction == ResizeDirection.TopLeft)
			{
				_moveOffset.X = (currentPosition.X - currentRect.Left);
				_moveOffset.Y = (currentPosition.Y - currentRect.Top);
			}
			else if (direction == ResizeDirection.Left)
			{
				_moveOffset.X = (currentPosition.X - currentRect.Left);
				_moveOffset.Y = 0;
			}
			else if (direction == ResizeDirection.Right)
			{
				_moveOffset.X = (currentPosition.X - currentRect.Right);
				_moveOffset.Y = 0;
			}
			else if (direction == ResizeDirection.Top)
			{
				_moveOffset.X = 0;
				_moveOffset.Y = (currentPosition.Y - currentRect.Top);
			}
			else if (direction == ResizeDirection.Bottom)
			{
				_moveOffset.X = 0;
				_moveOffset.Y = (currentPosition.Y - currentRect.Bottom);
			}
		}

		/// <summary>
		/// do a move, with the provided details about what direction to drag and mouse position.
		/// </summary>
		/// <param name="mousePosition">current Mouse Position</param>
		/// <param name="direction">Resizing direction in Drag operation</param>
		/// <param name="currentPosition">Mouse current Position</param>
		[SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification="TODO")]
		[SuppressMessage("Microsoft.Maintainability", "CA1505:AvoidUnmaintainableCode", Justification="TODO")]
		public virtual void DoDragDelta(Point mousePosition, ResizeDirection direction, Point currentPosition, double minWidth, double minHeight)
		{
			// It is possible that the transaction that this depends on failed and was rolled back.
			// If that's the case: do not try to perform a binding update in this transaction, nor
			// create a new transaction.
			if (TransactionManager == null || TransactionManager.ActiveTransactionOwner != this)
			{
				return;
			}
			// Removing the grab offset turns the mouse position into the position the dragged edge
			// should move to.
			currentPosition.X -= _moveOffset.X;
			currentPosition.Y -= _moveOffset.Y;
			var uiRect = GetCurrentRect();
			if (direction == ResizeDirection.BottomRight)
			{
				var moveOffset = new Point();
				moveOffset.X = currentPosition.X - uiRect.Right;
				moveOffset.Y = currentPosition.Y - uiRect.Bottom;
				var sizeMoveTypes = SizeMoveTypes.SizeRight | SizeMoveTypes.SizeBottom;

				// The snap helper may shorten or lengthen the raw offset, and the result is what
				// gets applied to the rectangle.
				var delta = _snapHelper.SnapMoveSize(sizeMoveTypes, AdornedElement, moveOffset);
				// The mouse position is shifted by the amount snapping changed, so the
				// aspect-ratio step sees the snapped corner and not the raw pointer.
				mousePosition.X += (delta.X - moveOffset.X);
				mousePosition.Y += (delta.Y - moveOffset.Y);

				uiRect.Width += delta.X;
				uiRect.Height += delta.Y;
				if (KeyboardHelpers.IsShiftKeyDown())
				{
					// The size passed here is the rectangle before this delta, taken by undoing
					// the width and height just added.
					uiRect = _snapHelper.SnapMaintainAspectRatio(uiRect, mousePosition, sizeMoveTypes, false, new Size(uiRect.Width - delta.X, uiRect.Height - delta.Y));
				}
			}
			else if (direction == ResizeDirection.BottomLeft)
			{
				var moveOffset = new Point();
				moveOffset.X = currentPosition.X - uiRect.Left;
				moveOffset.Y = currentPosition.Y - uiRect.Bottom;
				var sizeMoveTypes = SizeMoveTypes.SizeLeft | SizeMoveTypes.SizeBottom;

				var delta = _snapHelper.SnapMoveSize(sizeMoveTypes, AdornedElement, moveOffset);
				mousePosition.X += (delta.X - moveOffset.X);
				mousePosition.Y += (delta.Y - moveOffset.Y);
				Rect tempRect;
				if (KeyboardHelpers.IsShiftKeyDown())
				{
					var sizedRect = _snapHelper.SnapMaintainAspectRatio(uiRect, mousePosition, sizeMoveTypes, false, new Size(uiRect.Width, uiRect.Height));
					// Unlike the bottom-right corner, the left and top corners clamp the
					// aspect-locked size to the minimum.
					sizedRect.Width = Math.Max(sizedRect.Width, minWidth);
					sizedRect.Height = Math.Max(sizedRect.Height, minHeight);
					tempRect = sizedRect;
				}
				else
				{
					var sizedRect = uiRect;
					sizedRect.X = uiRect.Left + delta.X;
					sizedRect.Width = uiRect.Width - delta.X;
					sizedRect.Height = uiRect.Height + delta.Y;
					tempRect = sizedRect;
				}
				// Correct the position of the rectangle, if the size didn't go through
				var desiredRight = uiRect.Right;
				var newRight = tempRect.Right;
				
				// Dragging the left edge must leave the top-right corner fixed. If clamping or
				// aspect locking moved it, the rectangle is shifted back so the opposite corner
				// stays in place.
				if (!UIElementHelpers.TopRight(uiRect).Equals(UIElementHelpers.TopRight(tempRect)))
				{
					tempRect = UIElementHelpers.Offseted(tempRect, (desiredRight - newRight), uiRect.Top - tempRect.Top);
				}
				uiRect = tempRect;
			}
			else if (direction == ResizeDirection.TopRight)
			{
				var moveOffset = new Point();
				moveOffset.X = currentPosition.X - uiRect.Right;
				moveOffset.Y = currentPosition.Y - uiRect.Top;
				var sizeMoveTypes = SizeMoveTypes.SizeTop | SizeMoveTypes.SizeRight;

				var delta = _snapHelper.SnapMoveSize(sizeMoveTypes, AdornedElement, moveOffset);
				mousePosition.X += (delta.X - moveOffset.X);
				mousePosition.Y += (delta.Y - moveOffset.Y);

				Rect tempRect;
				if (KeyboardHelpers.IsShiftKeyDown())
				{
					var sizedRect = _snapHelper.SnapMaintainAspectRatio(uiRect, mousePosition, sizeMoveTypes, false, new Size(uiRect.Width, uiRect.Height));
					sizedRect.Width = Math.Max(sizedRect.Width, minWidth);
					sizedRect.Height = Math.Max(sizedRect.Height, minHeight);
					tempRect = sizedRect;
				}
				else
				{
					var sizedRect = uiRect;
					var desiredTop = sizedRect.Top + delta.Y;
					var desiredHeight = sizedRect.Height - delta.Y;
					sizedRect.Y = desiredTop;
					sizedRect.Height = desiredHeight;
					sizedRect.Width += delta.X;
					tempRect = sizedRect;
				}
				// Correct the position of the rectangle, if the size didn't go through
				var desiredBottom = uiRect.Bottom;
				var newBottom = tempRect.Bottom;
				
				// For the top-right corner the bottom-left corner is the anchor and is restored in
				// the same way.
				if (!UIElementHelpers.BottomLeft(uiRect).Equals(UIElementHelpers.BottomLeft(tempRect)))
				{
					tempRect = UIElementHelpers.Offseted(tempRect, uiRect.Left - tempRect.Left, (desiredBottom - newBottom));
				}
				uiRect = tempRect;
			}
			else if (direction == ResizeDirection.TopLeft)
			{
				var moveOffset = new Point();
				moveOffset.X = currentPosition.X - uiRect.Left;
				moveOffset.Y = currentPosition.Y - uiRect.Top;
				var sizeMoveTypes = SizeMoveTypes.SizeLeft | SizeMoveTypes.SizeTop;

				var delta = _snapHelper.SnapMoveSize(sizeMoveTypes, AdornedElement, moveOffset);
				mousePosition.X += (delta.X - moveOffset.X);
				mousePosition.Y += (delta.Y - moveOffset.Y);

				Rect tempRect;
				if (KeyboardHelpers.IsShiftKeyDown())
				{
					var sizedRect = _snapHelper.SnapMaintainAspectRatio(uiRect, mousePosition, sizeMoveTypes, false, new Size(uiRect.Width, uiRect.Height));
					sizedRect.Width = Math.Max(sizedRect.Width, minWidth);
					sizedRect.Height = Math.Max(sizedRect.Height, minHeight);
					tempRect = sizedRect;
				}
				else
				{
					// This starts from an empty Rect and sets all four values, so every field
					// comes from uiRect and the delta.
					var sizedRect = new Rect();
					sizedRect.X = uiRect.Left + delta.X;
					sizedRect.Y = uiRect.Top + delta.Y;
					sizedRect.Width = uiRect.Width - delta.X;
					sizedRect.Height = uiRect.Height - delta.Y;
					tempRect = sizedRect;
				}
				// Correct the position of the rectangle, if the size didn't go through
				var desiredBottomRight = UIElementHelpers.BottomRight(uiRect);
				var newBottomRight = UIElementHelpers.BottomRight(tempRect);

				// For the top-left corner the bottom-right corner is the anchor.
				if (!UIElementHelpers.BottomRight(uiRect).Equals(UIElementHelpers.BottomRight(tempRect)))
				{
					tempRect = UIElementHelpers.Offseted(tempRect, desiredBottomRight.X - newBottomRight.X, desiredBottomRight.Y - newBottomRight.Y);
				}
				uiRect = tempRect;
			}
			else if (direction == ResizeDirection.Right)
			{
				var originalRect = uiRect;
				var dragDelta = new Point();
				dragDelta.X = currentPosition.X - uiRect.Right;
				dragDelta.Y = 0;
				var sizeMoveTypes = SizeMoveTypes.SizeRight;

				var delta = _snapHelper.SnapMoveSize(sizeMoveTypes, AdornedElement, dragDelta);
				originalRect.Width += delta.X;
				uiRect = originalRect;
			}
			else if (direction == ResizeDirection.Left)
			{
				var dragDelta = new Point();
				dragDelta.X = currentPosition.X - uiRect.Left;
				dragDelta.Y = 0;
				var sizeMoveTypes = SizeMoveTypes.SizeLeft;

				var delta = _snapHelper.SnapMoveSize(sizeMoveTypes, AdornedElement, dragDelta);
				var tempRect = uiRect;
				var newX = uiRect.Left + delta.X;
				var newWidth = uiRect.Width - delta.X;
				tempRect.X = newX;
				tempRect.Width = newWidth;
				// Correct the position of the rectangle, if the size didn't go through
				var desiredRight = uiRect.Right;
				var newRight = tempRect.Right;
				// When the width change does not take full effect, the right edge is moved back so
				// only the left edge appears to move.
				if (uiRect.Right != tempRect.Right)
				{
					tempRect = UIElementHelpers.Offseted(tempRect, desiredRight - newRight, 0);
				}
				uiRect = tempRect;
			}
			else if (direction == ResizeDirection.Top)
			{
				var tempRect = uiRect;
				var dragDelta = new Point();
				dragDelta.X = 0;
				dragDelta.Y = currentPosition.Y - uiRect.Top;
				var sizeMoveTypes = SizeMoveTypes.SizeTop;

				var delta = _snapHelper.SnapMoveSize(sizeMoveTypes, AdornedElement, dragDelta);
				var newY = uiRect.Top + delta.Y;
				var newHeight = uiRect.Height - delta.Y;
				tempRect.Y = newY;
				tempRect.Height = newHeight;
				// Correct the position of the rectangle, if the size didn't go through
				var desiredBottom = uiRect.Bottom;
				var newBottom = tempRect.Bottom;
				// The bottom edge is the anchor when dragging the top edge.
				if (uiRect.Bottom != tempRect.Bottom)
				{
					tempRect = UIElementHelpers.Offseted(tempRect, 0, desiredBottom - newBottom);
				}
				uiRect = tempRect;
			}
			else if (direction == ResizeDirection.Bottom)
			{
				var dragDelta = new Point();
				dragDelta.X = 0;
				dragDelta.Y = currentPosition.Y - uiRect.Bottom;
				var sizeMoveTypes = SizeMoveTypes.SizeBottom;

				var delta = _snapHelper.SnapMoveSize(sizeMoveTypes, AdornedElement, dragDelta);
				uiRect.Height += delta.Y;
			}
			// Attempt to set the rectangle of the element to the newly calculated size
			// This must be done in a nested transaction, because a rule the user authored
			// may cause validation to fail, and the element to be moved back into place.
			using (TransactionManager.BeginAtomicAction())
			{
				// Each drag step first reverts the previous committed step and then applies the
				// whole rectangle again. The callback's delta is zero on the first try and the
				// too-small correction on a retry.
				_lastMoveTransaction = SizingRevertRecommitHelper.RevertRecommitAction(TransactionManager, uiRect, "Resize", (startData, delta, transaction)
				 => 
				{
					// A correction that would make the width or height negative is refused, and
					// returning false leaves that attempt uncommitted.
					if ((uiRect.Width - delta.X >= 0) && (uiRect.Height - delta.Y >= 0))
					{
						var isLeft = (direction == ResizeDirection.Left || direction == ResizeDirection.TopLeft || direction == ResizeDirection.BottomLeft);
						var isTop = (direction == ResizeDirection.TopLeft || direction == ResizeDirection.Top || direction == ResizeDirection.TopRight);
						// The correction is taken from the width or height. For left or top drags
						// the origin also moves by the same amount, so the opposite edge stays
						// put.
						var newX = isLeft ? uiRect.X + delta.X : uiRect.X;
						var newY = isTop ? uiRect.Y + delta.Y : uiRect.Y;
						SetNewRect(new Rect(newX, newY, uiRect.Width - delta.X, uiRect.Height - delta.Y));
						return true;
					}
					return false;
				}, () =>
					{
						//nothing to do revert of a 0 action is null.
						if (_lastMoveTransaction != null && _lastMoveTransaction.Status == TransactionResultStatus.Committed)
						{
							var toReturn = _lastMoveTransaction;
							_lastMoveTransaction.RevertCommittedNestedTransaction();
							_lastMoveTransaction = null;
							return toReturn;
						}
						return null;
					});
			}
		}

		/// <summary>
		/// Gets the rectangle of the framework element, this is called through the ResizeAdornerHelper
		/// </summary>
		/// <returns>Current Rectangle for the AdornedElement</returns>
		[SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate", Justification="TODO")]
		public virtual Rect GetCurrentRect()
		{
			return DesignerNodeHelpers.GetElementRect(AdornedElement);
		}

		/// <summary>
		/// Sets the new rectangle of framework element, this is called through the ResizeAdornerHelper
		/// </summary>
		/// <param name="newRect">New Rectangle for the AdornedElement</param>
		public virtual void SetNewRect(Rect newRect)
		{
			DesignerNodeHelpers.SetElementRect(AdornedElement, newRect);
		}

		/// <summary>
		/// Gets the TransactionManager
		/// </summary>
		public virtual ITransactionManager TransactionManager
		{
			get
			{
				// Get the business object
				var businessObject = DesignerNodeHelpers.GetModelForVisual(AdornedElement);
				return businessObject != null ? businessObject.TransactionManager : null;
			}
		}

		/// <summary>
		/// Complete the active transaction.  Cancel indicates whether the transaction should be cancelled
		/// if it committed a change.
		/// </summary>
		/// <param name="cancel">Flag to denote whether to cancel the active transaction</param>
		public void CompleteTransaction(bool cancel)
		{
			// Snap state is cleared even when this helper no longer owns the transaction.
			_snapHelper.Clear();
			if (TransactionManager != null && TransactionManager.ActiveTransactionOwner == this)
			{
				// The cancel argument decides whether the transaction is rolled back.
				TransactionManager.EndAsyncTransaction(this, cancel);
			}
		}

		/// <summary>
		/// Called when a new transaction starts while this one is active; commits the current one.
		/// </summary>
		/// <param name="newTransaction">The creator of the new transaction</param>
		/// <returns>The transfer policy</returns>
		public TransactionTransferPolicy NewTransactionStarting(IAsyncTransactionCreator newTransaction)
		{
			// Any new transaction that starts while a resize is active causes the resize to be
			// committed rather than abandoned.
			return TransactionTransferPolicy.CommitCurrent;
		}

		// Private member variables
		// Used to keep track of the Snap point during the last move
		private readonly SnapMoveSizeHelper _snapHelper;
		/// <summary>
		/// Holds the grab offset set in StartDrag. It is zero until a drag starts.
		/// </summary>
		private Point _moveOffset = new Point();

		/// <summary>Stores the nested transaction name of the user resize.</summary>
		public static readonly string UserResizeTransaction = "ResizeTransaction";
		private ICompletedTransaction _lastMoveTransaction;
	}

	/// <summary>
	/// Defines a way to revert and recommit an inner transaction.
	/// </summary>
	public static class SizingRevertRecommitHelper
	{
		/// <summary>
		/// Performs the inner transaction, but first reverts any committed changes for the user transaction.
		/// There is a little bit of special behavior if the inner sizing transaction fails with the constraint to the minimum size.
		/// </summary>
		/// <param name="manager">ITransactionManager that is performing the action</param>
		/// <param name="startData">Dat that is to be passed in on the first and second invocations</param>
		/// <param name="actionName">Action name, used by inner transactions</param>
		/// <param name="action">Function that is performed in the action</param>
		/// <param name="revertAction">Function that performs the overall revert by returning the an already calculated revert
		/// transaction, but does nothing when the inner transaction failed</param>
		/// <returns>Completed nested transaction, or null if there was no transaction</returns>
		public static ICompletedTransaction RevertRecommitAction(
			ITransactionManager manager,
			Object startData,
			String actionName,
			Func<Object, Point, IActiveTransaction, bool> action,
			Func<ICompletedTransaction> revertAction)
		{
			// The previous step is reverted before the new transaction opens, so the new rectangle
			// applies to the unresized state.
			var revertTransaction = revertAction();
			ICompletedTransaction innerTransaction = null;
			using (var userMovedTransaction = manager.BeginTransaction(actionName, TransactionPurpose.NonUser))
			{
				// The first attempt uses a zero delta, which applies startData as it is.
				if (action(startData, new Point(), userMovedTransaction))
				{
					innerTransaction = userMovedTransaction.Commit();
				}
			}
			if (innerTransaction.Status == TransactionResultStatus.FatalError)
			{
				// we have reverted for fataling, so don't undo this
				var sizeTooSmallTag = innerTransaction.Tags.FirstOrDefault(x => x.TagName == CoreBatchRule.ResizeTooSmallTransactionTag);
				if (sizeTooSmallTag != null)
				{
					// attempt to resize smaller to make the entire transaction valid
					Point tooSmallDelta = (Point)((ObjectTag)sizeTooSmallTag).TagValue;
					// The tag is removed before the retry, so this correction is read only once.
					innerTransaction.RemoveTag(CoreBatchRule.ResizeTooSmallTransactionTag);
					using (IActiveTransaction transaction = manager.BeginTransaction(actionName, TransactionPurpose.NonUser))
					{
						if (action(startData, tooSmallDelta, transaction))
						{
							innerTransaction = transaction.Commit();
						}
					}
				}
			}
			// If every attempt failed, the previously reverted step is recommitted so the element
			// returns to its last good size, and that step is returned as current.
			if (innerTransaction.Status == TransactionResultStatus.FatalError && revertTransaction != null)
			{
				// if we get here all of our transactions have reverted and we should put the order back in the original order
				// we still previously shouldn't have done anything, so we should be ok doing this now
				revertTransaction.RecommitCommittedNestedTransaction();
				// don't return something fatal since that's has recorded that we haven't moved
				return revertTransaction;
			}
			if (innerTransaction.Status != TransactionResultStatus.FatalError)
			{          // otherwise everything went well
				return innerTransaction;
			}
			// This return is reached only when both attempts were fatal and there was no earlier
			// step to restore.
			return null;
		}
		
	}
}
