using System;
using System.Linq;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Media;
using NationalInstruments.SourceModel.SilverlightSupport;

namespace NationalInstruments.SourceModel.Modeling
{
	/// <summary>
	/// Helper methods for the <see cref="IViewElement"/> interface.
	/// </summary>
	public static class IViewElementHelper
	{
		/// <summary>
		/// Creates a matrix for the view using the specified <paramref name="viewElement"/>.
		/// </summary>
		/// <param name="viewElement">ViewModel element for which to create this matrix.</param>
		/// <returns>Matrix with which to transform content of this <paramref name="viewElement"/>.</returns>
		public static Matrix GetMatrix(this IViewElement viewElement)
		{
			// Radian value of the Angle.
			double radians = (viewElement.Angle * Math.PI) / 180;

			// Create the matrix.
			Matrix matrix = new Matrix(
				Math.Cos(radians) * viewElement.Scale, -Math.Sin(radians) * viewElement.Scale,
				Math.Sin(radians) * viewElement.Scale, Math.Cos(radians) * viewElement.Scale,
				0, 0);
			// This is a rotation by Angle degrees uniformly scaled by Scale; the offsets stay
			// zero because Left/Top are added separately. Example: Angle 90 and Scale 1 give M11
			// 0, M12 -1, M21 1, M22 0, which maps (1, 0) to (0, -1).
			return matrix;
		}

		/// <summary>
		/// Transforms the point from this view element to the target coordinate space using the shapes transformations.
		/// </summary>
		/// <param name="thisViewModel">This <see cref="IViewElement"/></param>
		/// <param name="point">Point in this view model's coordinate system.</param>
		/// <param name="toViewModel">Target coordinates.</param>
		/// <returns>Transformed point.</returns>
		public static Point TransformPoint(this IViewElement thisViewModel, Point point, IViewElement toViewModel)
		{
			// The same instance on both sides needs no transform.
			if (thisViewModel == toViewModel)
			{
				return point;
			}

			if (toViewModel == null)
			{
				// Without a target element, transform relative to the origin.
				Matrix transformMatrixFromOrigin = GetTransformToOrigin(thisViewModel);
				return transformMatrixFromOrigin.Transform(point);
			}
			else
			{
				// Map up into the common ancestor, then down into the target through the inverse
				// of the target's own path.
				IViewElement commonAncestor = GetCommonAncestor(thisViewModel, toViewModel);
				if (commonAncestor != null)
				{
					Matrix transformMatrixFromThis = GetTransformToAncestor(thisViewModel, commonAncestor);
					Matrix transformMatrixToOther = GetTransformToAncestor(toViewModel, commonAncestor);
					return MatrixHelpers.Invert(transformMatrixToOther).Transform(transformMatrixFromThis.Transform(point));
				}
			}

			// This is reached when no common ancestor exists, for example when either side is not
			// an Element. The point then comes back unchanged.
			return point;
		}

		/// <summary>
		/// Transforms the given point from model space to the origin coordinates.
		/// </summary>
		/// <param name="thisViewModel">This <see cref="IViewElement"/></param>
		/// <param name="point">Point to be transformed.</param>
		/// <returns>Transformed point.</returns>
		public static Point TransformPointToOrigin(this IViewElement thisViewModel, Point point)
		{
			Matrix transformMatrix = GetTransformToOrigin(thisViewModel);
			return transformMatrix.Transform(point);
		}

		/// <summary>
		/// Transforms the rectangle from this view element to the target coordinate
		/// space using the shapes transformations.
		/// </summary>
		/// <param name="thisViewModel">This <see cref="IViewElement"/></param>
		/// <param name="rect">Rectangle in this view model's coordinate system.</param>
		/// <param name="toViewModel">Target coordinates.</param>
		/// <returns>Points transformed into the target's coordinate space.</returns>
		public static Rect TransformRect(this IViewElement thisViewModel, Rect rect, IViewElement toViewModel)
		{
			// Unlike TransformPoint, a null or unrelated target finds no ancestor, and the
			// rectangle comes back unchanged.
			IViewElement commonAncestor = GetCommonAncestor(thisViewModel, toViewModel);
			if (commonAncestor != null)
			{
				Matrix transformMatrixFromThis = GetTransformToAncestor(thisViewModel, commonAncestor);
				Matrix transformMatrixToOther = GetTransformToAncestor(toViewModel, commonAncestor);
				// Only two corners are mapped and new Rect orders them. Under rotation the result
				// spans those two points, not all four corners.
				Point topLeftPoint = new Point(rect.Left, rect.Top);
				Point bottomRightPoint = new Point(rect.Right, rect.Bottom);
				topLeftPoint = MatrixHelpers.Invert(transformMatrixToOther).Transform(transformMatrixFromThis.Transform(topLeftPoint));
				bottomRightPoint = MatrixHelpers.Invert(transformMatrixToOther).Transform(transformMatrixFromThis.Transform(bottomRightPoint));
				return new Rect(topLeftPoint, bottomRightPoint);
			}

			return rect;
		}

		/// <summary>
		/// Creates the transformation of maps this element's coordinate system to its ancestor's coordinates.
		/// </summary>
		/// <param name="thisViewModel">This <see cref="IViewElement"/></param>
		/// <param name="ancestorViewModel">The ancestor view model.</param>
		/// <returns>The transformation into the ancestor's coordinates.</returns>
		[SuppressMessage("Microsoft.Usage", "CA1806:DoNotIgnoreMethodResults", MessageId = "System.Windows.Point", Justification = "TODO")]
		private static Matrix GetTransformToAncestor(this IViewElement thisViewModel, IViewElement ancestorViewModel)
		{
			Matrix totalTransform = Matrix.Identity;
			IViewElement element = thisViewModel;
			// The walk stops below the ancestor, so the ancestor's own transform is never
			// included. An element with no parent also adds nothing, so a root reached first
			// contributes no offset.
			while (element != null && element != ancestorViewModel)
			{
				if (element.GetParent() != null)
				{
					// Each element adds its rotation and scale, then its Left/Top offset.
					totalTransform = MatrixHelpers.Multiply(totalTransform, element.GetMatrix());
					totalTransform = MatrixHelpers.Multiply(totalTransform, new Matrix(1, 0, 0, 1, element.Left, element.Top));
					element = element.GetParent();
				}
				else
				{
					element = null;
				}
			}

			return totalTransform;
		}

		/// <summary>
		/// Creates the transformation that maps this element's coordinate system to the origin coordinates.
		/// </summary>
		/// <param name="thisViewModel">This <see cref="IViewElement"/></param>
		/// <returns>The transformation into the origin coordinates.</returns>
		[SuppressMessage("Microsoft.Usage", "CA1806:DoNotIgnoreMethodResults", MessageId = "System.Windows.Point", Justification = "TODO")]
		private static Matrix GetTransformToOrigin(this IViewElement thisViewModel)
		{
			Matrix totalTransform = Matrix.Identity;
			// Unlike GetTransformToAncestor, this includes the root's own matrix and Left/Top
			// offset.
			for (IViewElement element = thisViewModel; element != null; element = element.GetParent())
			{
				totalTransform = MatrixHelpers.Multiply(totalTransform, element.GetMatrix());
				totalTransform = MatrixHelpers.Multiply(totalTransform, new Matrix(1, 0, 0, 1, element.Left, element.Top));
			}

			return totalTransform;
		}

		/// <summary>
		/// Get the parent <see cref="IViewElement"/> of this element, if there is one available.
		/// </summary>
		/// <param name="thisViewModel">This <see cref="IViewElement"/></param>
		/// <returns>The parent <see cref="IViewElement"/> if there is one, otherwise null.</returns>
		private static IViewElement GetParent(this IViewElement thisViewModel)
		{
			// Only an Element can have a parent here. Anything else, or a parent that is not an
			// IViewElement, counts as a root.
			var element = thisViewModel as Element;
			if (element != null && element.Parent != null)
			{
				return element.Parent as IViewElement;
			}
			return null;
		}

		/// <summary>
		/// Get the common <see cref="IViewElement"/> ancestor of thisViewModel and otherViewModel, if there is one available.
		/// </summary>
		/// <param name="thisViewModel">This <see cref="IViewElement"/></param>
		/// <param name="otherViewModel">The <see cref="IViewElement"/> to find the common ancestor with.</param>
		/// <returns>The common <see cref="IViewElement"/> ancestor, or null if one does not exist.</returns>
		private static IViewElement GetCommonAncestor(this IViewElement thisViewModel, IViewElement otherViewModel)
		{
			// Both sides must be Elements, and the shared ancestor must also be an IViewElement;
			// otherwise the result is null.
			var thisElement = thisViewModel as Element;
			var otherElement = otherViewModel as Element;
			if (thisElement != null && otherElement != null)
			{
				var commonElement = thisElement.GetCommonAncestor(otherElement);
				if (commonElement != null)
				{
					return commonElement as IViewElement;
				}
			}
			return null;
		}
	}
}
