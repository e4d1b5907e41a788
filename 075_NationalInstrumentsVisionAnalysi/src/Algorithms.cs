using System;
using System.Runtime;
using System.Collections.ObjectModel;

using NationalInstruments.Vision;
using NationalInstruments.Vision.Analysis.Internal;
using NationalInstruments.Vision.Internal;

namespace NationalInstruments.Vision.Analysis
{
	/// <summary>
	/// Represents a class that has analysis algorithm functions, such as imaging arithmetic, Concentric 
	/// Rake, peak and valley detection, image shift, caliperline tool, etc.
	/// </summary>
	public static partial class Algorithms
	{
		#region Methods

		#region Arithmetic

		#region AbsoluteDifference

		/// <summary>
		/// Calculates the absolute difference between each pixel in the first image and the corresponding 
		/// pixel of the second image.
		/// </summary>
		/// <param name="sourceA">
		/// The first image  to use in the operation.
		/// </param>
		/// <param name="sourceB">
		/// The second image  to use in the operation.
		/// </param>
		/// <param name="destination">
		/// The image in which to store the result of the operation.
		/// The image can be one of the sources, if it is of the same type.
		/// </param>
		public static void AbsoluteDifference(VisionImage sourceA, VisionImage sourceB, VisionImage destination)
		{
			// Arguments are checked in parameter order, each null test before its disposal test.
			// ThrowIfDisposed is an instance call and would raise NullReferenceException on a null
			// reference. With several bad arguments, the first one in this order is the one
			// reported.
			if (sourceA == null)
				throw new ArgumentNullException("sourceA");
			sourceA.ThrowIfDisposed();
			if (sourceB == null)
				throw new ArgumentNullException("sourceB");
			sourceB.ThrowIfDisposed();
			if (destination == null)
				throw new ArgumentNullException("destination");
			destination.ThrowIfDisposed();

			// The native call takes the destination first and the two sources after it. Keeping
			// that order matters because a swap would write the result into a source image.
			Utilities.ThrowError(VisionDll.imaqAbsoluteDifference(destination._image, sourceA._image, sourceB._image));
		}

		/// <summary>
		/// Calculates the absolute difference between each pixel in the input image and the 
		/// specified constant value.
		/// </summary>
		/// <param name="source">
		/// The image to use in the operation.
		/// </param>
		/// <param name="value">
		/// The pixel value  to use in the operation.
		/// </param>
		/// <param name="destination">
		/// The image in which to store the result of the operation.
		/// The image can be one of the sources, if it is of the same type.
		/// </param>
		public static void AbsoluteDifference(VisionImage source, PixelValue value, VisionImage destination)
		{
			if (source == null)
				throw new ArgumentNullException("source");
			source.ThrowIfDisposed();
			if (destination == null)
				throw new ArgumentNullException("destination");
			destination.ThrowIfDisposed();

			// The constant is checked against the source image's type only. This must follow the
			// null and disposal checks because it calls into source. The destination's type is not
			// compared with the value here.
			source.ThrowIfWrongType(value);
			// Destination comes first, then the source, then the constant in its native pixel
			// form.
			Utilities.ThrowError(VisionDll.imaqAbsoluteDifferenceConstant(destination._image, source._image, value.CVI_PixValue));
		}

		#endregion

		#region Add

		/// <summary>
		/// Calculates the sum of the corresponding pixels in the two input images.
		/// </summary>
		/// <param name="sourceA">
		/// The first image to use in the operation.
		/// </param>
		/// <param name="sourceB">
		/// The second image to use in the operation. 
		/// </param>
		/// <param name="destination">
		/// The image in which to store the result of the operation. 
		/// The image can be one of the sources, if it is of the same type.
		/// </param>
		public static void Add(VisionImage sourceA, VisionImage sourceB, VisionImage destination)
		{
			if (sourceA == null)
				throw new ArgumentNullException("sourceA");
			sourceA.ThrowIfDisposed();
			if (sourceB == null)
				throw new ArgumentNullException("sourceB");
			sourceB.ThrowIfDisposed();
			if (destination == null)
				throw new ArgumentNullException("destination");
			destination.ThrowIfDisposed();

			// Addition gives the same result with the sources swapped. That is not true of
			// Subtract, Divide and Modulo, whose operand order is fixed.
			Utilities.ThrowError(VisionDll.imaqAdd(destination._image, sourceA._image, sourceB._image));
		}

		/// <summary>
		/// Calculates the sum of the pixels in the input image with the specified value.
		/// </summary>
		/// <param name="source">
		/// The first image to use in the operation.
		/// </param>
		/// <param name="value">
		/// The pixel value to use in the operation.
		/// </param>
		/// <param name="destination">
		/// The image in which to store the result of the operation. 
		/// The image can be one of the sources, if it is of the same type.
		/// </param>
		public static void Add(VisionImage source, PixelValue value, VisionImage destination)
		{
			if (source == null)
				throw new ArgumentNullException("source");
			source.ThrowIfDisposed();
			if (destination == null)
				throw new ArgumentNullException("destination");
			destination.ThrowIfDisposed();

			source.ThrowIfWrongType(value);
			Utilities.ThrowError(VisionDll.imaqAddConstant(destination._image, source._image, value.CVI_PixValue));
		}

		#endregion

		#region Average

		/// <summary>
		/// Computes the average of the corresponding pixels in the two input images.
		/// </summary>
		/// <param name="sourceA">
		/// The first image to use in the operation.
		/// </param>
		/// <param name="sourceB">
		/// The second image to use in the operation. 
		/// </param>
		/// <param name="destination">
		/// The image in which to store the result of the operation. 
		/// The image can be one of the sources, if it is of the same type. 
		/// </param>
		public static void Average(VisionImage sourceA, VisionImage sourceB, VisionImage destination)
		{
			if (sourceA == null)
				throw new ArgumentNullException("sourceA");
			sourceA.ThrowIfDisposed();
			if (sourceB == null)
				throw new ArgumentNullException("sourceB");
			sourceB.ThrowIfDisposed();
			if (destination == null)
				throw new ArgumentNullException("destination");
			destination.ThrowIfDisposed();

			Utilities.ThrowError(VisionDll.imaqAverage(destination._image, sourceA._image, sourceB._image));
		}

		/// <summary>
		/// Computes the average of all the pixels in the input image and the specified value.
		/// </summary>
		/// <param name="source">
		/// The image to use in the operation.
		/// </param>
		/// <param name="value">
		/// The pixel value to use in the operation.
		/// </param>
		/// <param name="destination">
		/// The image in which to store the result of the operation. 
		/// The image can be one of the sources, if it is of the same type. 
		/// </param>
		public static void Average(VisionImage source, PixelValue value, VisionImage destination)
		{
			if (source == null)
				throw new ArgumentNullException("source");
			source.ThrowIfDisposed();
			if (destination == null)
				throw new ArgumentNullException("destination");
			destination.ThrowIfDisposed();

			source.ThrowIfWrongType(value);
			Utilities.ThrowError(VisionDll.imaqAverageConstant(destination._image, source._image, value.CVI_PixValue));
		}

		#endregion

		#region Divide

		/// <summary>
		/// Divides the pixels in the first image by the corresponding pixels in the second image.
		/// </summary>
		/// <param name="sourceA">
		/// The first image to use in the operation.
		/// </param>
		/// <param name="sourceB">
		/// The second image to use in the operation. 
		/// The second image can not contain pixel values of 0. 
		/// </param>
		/// <param name="destination">
		/// The image in which to store the result of the operation. 
		/// The image can be one of the sources, if it is of the same type. 
		/// </param>
		public static void Divide(VisionImage sourceA, VisionImage sourceB, VisionImage destination)
		{
			if (sourceA == null)
				throw new ArgumentNullException("sourceA");
			sourceA.ThrowIfDisposed();
			if (sourceB == null)
				throw new ArgumentNullException("sourceB");
			sourceB.ThrowIfDisposed();
			if (destination == null)
				throw new ArgumentNullException("destination");
			destination.ThrowIfDisposed();

			// Rounding is fixed to Optimize, and no overload here lets a caller choose another
			// mode. sourceB is the divisor, so the two sources cannot be swapped.
			Utilities.ThrowError(VisionDll.imaqDivide2(destination._image, sourceA._image, sourceB._image, CVI_RoundingMode.Optimize));
		}

		/// <summary>
		/// Divides the pixels in the input image by the specified value.
		/// </summary>
		/// <param name="source">
		/// The image to use in the operation.
		/// </param>
		/// <param name="value">
		/// The pixel value to use in the operation. 
		/// The value can not be 0. 
		/// </param>
		/// <param name="destination">
		/// The image in which to store the result of the operation. 
		/// The image can be one of the sources, if it is of the same type.
		/// </param>
		public static void Divide(VisionImage source, PixelValue value, VisionImage destination)
		{
			if (source == null)
				throw new ArgumentNullException("source");
			source.ThrowIfDisposed();
			if (destination == null)
				throw new ArgumentNullException("destination");
			destination.ThrowIfDisposed();

			source.ThrowIfWrongType(value);
			// The rounding is the same fixed Optimize mode as the image-by-image Divide. The
			// constant is the divisor.
			Utilities.ThrowError(VisionDll.imaqDivideConstant2(destination._image, source._image, value.CVI_PixValue, CVI_RoundingMode.Optimize));
		}

		#endregion

		#region Max

		/// <summary>
		/// Computes the maximum of the pixels in the first image with the corresponding pixels in the second image.
		/// </summary>
		/// <param name="sourceA">
		/// The first image to use in the operation.
		/// </param>
		/// <param name="sourceB">
		/// The second image  to use in the operation. 
		/// </param>
		/// <param name="destination">
		/// The image in which to store the result of the operation. 
		/// The image can be one of the sources, if it is of the same type. 
		/// </param>
		public static void Max(VisionImage sourceA, VisionImage sourceB, VisionImage destination)
		{
			if (sourceA == null)
				throw new ArgumentNullException("sourceA");
			sourceA.ThrowIfDisposed();
			if (sourceB == null)
				throw new ArgumentNullException("sourceB");
			sourceB.ThrowIfDisposed();
			if (destination == null)
				throw new ArgumentNullException("destination");
			destination.ThrowIfDisposed();

			// Maximum gives the same result with the sources swapped.
			Utilities.ThrowError(VisionDll.imaqMax(destination._image, sourceA._image, sourceB._image));
		}

		/// <summary>
		/// Computes the maximum of the pixels in the input image with the specified value.
		/// </summary>
		/// <param name="source">
		/// The image to use in the operation.
		/// </param>
		/// <param name="value">
		/// The pixel value to use in the operation.
		/// </param>
		/// <param name="destination">
		/// The image in which to store the result of the operation. 
		/// The image can be one of the sources , if it is of the same type.
		/// </param>
		public static void Max(VisionImage source, PixelValue value, VisionImage destination)
		{
			if (source == null)
				throw new ArgumentNullException("source");
			source.ThrowIfDisposed();
			if (destination == null)
				throw new ArgumentNullException("destination");
			destination.ThrowIfDisposed();

			source.ThrowIfWrongType(value);
			Utilities.ThrowError(VisionDll.imaqMaxConstant(destination._image, source._image, value.CVI_PixValue));
		}

		#endregion

		#region Min

		/// <summary>
		/// Computes the minimum of the pixels in the first image with the corresponding pixels in the second image.
		/// </summary>
		/// <param name="sourceA">
		/// The first image to use in the operation.
		/// </param>
		/// <param name="sourceB">
		/// The second image  to use in the operation. 
		/// </param>
		/// <param name="destination">
		/// The image in which to store the result of the operation. 
		/// The image can be one of the sources, if it is of the same type. 
		/// </param>
		public static void Min(VisionImage sourceA, VisionImage sourceB, VisionImage destination)
		{
			if (sourceA == null)
				throw new ArgumentNullException("sourceA");
			sourceA.ThrowIfDisposed();
			if (sourceB == null)
				throw new ArgumentNullException("sourceB");
			sourceB.ThrowIfDisposed();
			if (destination == null)
				throw new ArgumentNullException("destination");
			destination.ThrowIfDisposed();

			// Minimum gives the same result with the sources swapped.
			Utilities.ThrowError(VisionDll.imaqMin(destination._image, sourceA._image, sourceB._image));
		}

		/// <summary>
		/// Computes the minimum of the pixels in the input image with the specified value.
		/// </summary>
		/// <param name="source">
		/// The image to use in the operation.
		/// </param>
		/// <param name="value">
		/// The pixel value to use in the operation.
		/// </param>
		/// <param name="destination">
		/// The image in which to store the result of the operation. 
		/// The image can be one of the sources , if it is of the same type.
		/// </param>
		public static void Min(VisionImage source, PixelValue value, VisionImage destination)
		{
			if (source == null)
				throw new ArgumentNullException("source");
			source.ThrowIfDisposed();
			if (destination == null)
				throw new ArgumentNullException("destination");
			destination.ThrowIfDisposed();

			source.ThrowIfWrongType(value);
			Utilities.ThrowError(VisionDll.imaqMinConstant(destination._image, source._image, value.CVI_PixValue));
		}

		#endregion

		#region Modulo

		/// <summary>
		/// Calculates the modulo operation of each pixel in the first image divided by the corresponding
		/// pixel in the second image.
		/// </summary>
		/// <param name="sourceA">
		/// The first image to use in the operation.
		/// </param>
		/// <param name="sourceB">
		/// The second image  to use in the operation. 
		/// </param>
		/// <param name="destination">
		/// The image in which to store the result of the operation. 
		/// The image can be one of the sources, if it is of the same type. 
		/// </param>
		public static void Modulo(VisionImage sourceA, VisionImage sourceB, VisionImage destination)
		{
			if (sourceA == null)
				throw new ArgumentNullException("sourceA");
			sourceA.ThrowIfDisposed();
			if (sourceB == null)
				throw new ArgumentNullException("sourceB");
			sourceB.ThrowIfDisposed();
			if (destination == null)
				throw new ArgumentNullException("destination");
			destination.ThrowIfDisposed();

			// sourceA is the dividend and sourceB the divisor, so the operands are not
			// interchangeable.
			Utilities.ThrowError(VisionDll.imaqModulo(destination._image, sourceA._image, sourceB._image));
		}

		/// <summary>
		/// Calculates the modulo operation of each pixel in the input image divided by a constant.
		/// </summary>
		/// <param name="source">
		/// The image to use in the operation.
		/// </param>
		/// <param name="value">
		/// The pixel value to use in the operation.
		/// </param>
		/// <param name="destination">
		/// The image in which to store the result of the operation. 
		/// The image can be one of the sources, if it is of the same type.
		/// </param>
		public static void Modulo(VisionImage source, PixelValue value, VisionImage destination)
		{
			if (source == null)
				throw new ArgumentNullException("source");
			source.ThrowIfDisposed();
			if (destination == null)
				throw new ArgumentNullException("destination");
			destination.ThrowIfDisposed();

			source.ThrowIfWrongType(value);
			// The constant is the divisor. Each source pixel is taken modulo this value, not the
			// reverse.
			Utilities.ThrowError(VisionDll.imaqModuloConstant(destination._image, source._image, value.CVI_PixValue));
		}

		#endregion

		#region Multiply

		/// <summary>
		/// Multiplies the pixels in the first image with the corresponding pixels in the second image.
		/// </summary>
		/// <param name="sourceA">
		/// The first image to use in the operation.
		/// </param>
		/// <param name="sourceB">
		/// The second image to use in the operation. 
		/// </param>
		/// <param name="destination">
		/// The image in which to store the result of the operation. 
		/// The image can be one of the sources, if it is of the same type.
		/// </param>
		public static void Multiply(VisionImage sourceA, VisionImage sourceB, VisionImage destination)
		{
			if (sourceA == null)
				throw new ArgumentNullException("sourceA");
			sourceA.ThrowIfDisposed();
			if (sourceB == null)
				throw new ArgumentNullException("sourceB");
			sourceB.ThrowIfDisposed();
			if (destination == null)
				throw new ArgumentNullException("destination");
			destination.ThrowIfDisposed();

			Utilities.ThrowError(VisionDll.imaqMultiply(destination._image, sourceA._image, sourceB._image));
		}

		/// <summary>
		/// Multiplies the pixels in the input image with the specified value.
		/// </summary>
		/// <param name="source">
		/// The image to use in the operation.
		/// </param>
		/// <param name="value">
		/// The pixel value to use in the operation.
		/// </param>
		/// <param name="destination">
		/// The image in which to store the result of the operation. 
		/// The image can be one of the sources, if it is of the same type.
		/// </param>
		public static void Multiply(VisionImage source, PixelValue value, VisionImage destination)
		{
			if (source == null)
				throw new ArgumentNullException("source");
			source.ThrowIfDisposed();
			if (destination == null)
				throw new ArgumentNullException("destination");
			destination.ThrowIfDisposed();

			source.ThrowIfWrongType(value);
			Utilities.ThrowError(VisionDll.imaqMultiplyConstant(destination._image, source._image, value.CVI_PixValue));
		}

		#endregion

		#region MultiplyDivide

		/// <summary>
		/// Multiplies each pixel in the first input image by the corresponding pixel in the second
		/// input image and divides the result by the specified value.
		/// </summary>
		/// <param name="sourceA">
		/// The first image to use in the operation.
		/// </param>
		/// <param name="sourceB">
		/// The second image to use in the operation. 
		/// </param>
		/// <param name="destination">
		/// The image in which to store the result of the operation. 
		/// The image can be one of the sources, if it is of the same type.
		/// </param>
		/// <param name="value">
		/// The value by which to divide the product.
		/// </param>
		public static void MultiplyDivide(VisionImage sourceA, VisionImage sourceB, VisionImage destination, double value)
		{
			if (sourceA == null)
				throw new ArgumentNullException("sourceA");
			sourceA.ThrowIfDisposed();
			if (sourceB == null)
				throw new ArgumentNullException("sourceB");
			sourceB.ThrowIfDisposed();
			if (destination == null)
				throw new ArgumentNullException("destination");
			destination.ThrowIfDisposed();

			// The divisor is narrowed from double to float before the call, so it keeps about
			// seven significant digits. For example, 0.1 is sent as 0.100000001490116, and a
			// magnitude above about 3.4e38 becomes infinity. A value of 0 is not rejected here and
			// reaches the native call as given.
			Utilities.ThrowError(VisionDll.imaqMulDiv(destination._image, sourceA._image, sourceB._image, (float)value));
		}

		#endregion

		#region Subtract

		/// <summary>
		/// Subtracts the pixels in the second image from the corresponding pixels in the first image.
		/// </summary>
		/// <param name="sourceA">
		/// The first image to use in the operation.
		/// </param>
		/// <param name="sourceB">
		/// The second image to use in the operation.
		/// </param>
		/// <param name="destination">
		/// The image in which to store the result of the operation. 
		/// The image can be one of the sources, if it is of the same type.
		/// </param>
		public static void Subtract(VisionImage sourceA, VisionImage sourceB, VisionImage destination)
		{
			if (sourceA == null)
				throw new ArgumentNullException("sourceA");
			sourceA.ThrowIfDisposed();
			if (sourceB == null)
				throw new ArgumentNullException("sourceB");
			sourceB.ThrowIfDisposed();
			if (destination == null)
				throw new ArgumentNullException("destination");
			destination.ThrowIfDisposed();

			// The result is sourceA minus sourceB. Passing the sources the other way round gives a
			// different image.
			Utilities.ThrowError(VisionDll.imaqSubtract(destination._image, sourceA._image, sourceB._image));
		}

		/// <summary>
		/// Subtracts the specified value from the pixels in the input image.
		/// </summary>
		/// <param name="source">
		/// The image to use in the operation.
		/// </param>
		/// <param name="value">
		/// The pixel value to use in the operation.
		/// </param>
		/// <param name="destination">
		/// The image in which to store the result of the operation. 
		/// The image can be one of the sources, if it is of the same type. 
		/// </param>
		public static void Subtract(VisionImage source, PixelValue value, VisionImage destination)
		{
			if (source == null)
				throw new ArgumentNullException("source");
			source.ThrowIfDisposed();
			if (destination == null)
				throw new ArgumentNullException("destination");
			destination.ThrowIfDisposed();

			source.ThrowIfWrongType(value);
			// The constant is subtracted from each source pixel, not the pixel from the constant.
			Utilities.ThrowError(VisionDll.imaqSubtractConstant(destination._image, source._image, value.CVI_PixValue));
		}

		#endregion

		#endregion

		#region ConcentricRake

		/// <summary>
		/// Searches along concentric annuli for edges on a grayscale image.
		/// </summary>
		/// <param name="image">
		/// The image to search for the edges.
		/// </param>
		/// <param name="annulus">
		/// The annulus in which to search for the edges.
		/// </param>
		/// <returns>
		/// The results of the analysis.
		/// </returns>
		public static ConcentricRakeReport ConcentricRake(VisionImage image, AnnulusContour annulus)
		{
			// Checked here because the annulus is wrapped in a new Roi before anything else runs.
			// image and edgeOptions are checked only by the Roi overload this forwards to.
			if (annulus == null)
				throw new ArgumentNullException("annulus");

			// These are the defaults used by the shortest overloads: counter-clockwise processing,
			// all edges, a step of 5 pixels and a newly built EdgeOptions. The Roi built here
			// holds just this one annulus.
			using (Roi roi = new Roi(new Shape[] { annulus }))
			{
				return ConcentricRake(image, roi, ConcentricRakeDirection.CounterClockwise, EdgeProcess.All, 5, new EdgeOptions());
			}
		}

		/// <summary>
		/// Searches along concentric annuli for edges on a grayscale image.
		/// </summary>
		/// <param name="image">
		/// The image to search for the edges.
		/// </param>
		/// <param name="annulus">
		/// The annulus in which to search for the edges.
		/// </param>
		/// <returns>
		/// The results of the analysis.
		/// </returns>
		public static ConcentricRakeReport ConcentricRake(VisionImage image, Roi annulus)
		{
			// The defaults are the same as in the AnnulusContour form. Here the caller supplies
			// the Roi, so its shapes are passed on as they are.
			return ConcentricRake(image, annulus, ConcentricRakeDirection.CounterClockwise, EdgeProcess.All, 5, new EdgeOptions());
		}

		/// <summary>
		/// Searches along concentric annuli for edges on a grayscale image.
		/// </summary>
		/// <param name="image">
		/// The image to search for the edges.
		/// </param>
		/// <param name="annulus">
		/// The annulus in which to search for the edges.
		/// </param>
		/// <param name="direction">
		/// The direction in which to process the annuli pixels.
		/// </param>
		/// <returns>
		/// The results of the analysis.
		/// </returns>
		public static ConcentricRakeReport ConcentricRake(VisionImage image, AnnulusContour annulus, ConcentricRakeDirection direction)
		{
			if (annulus == null)
				throw new ArgumentNullException("annulus");

			using (Roi roi = new Roi(new Shape[] { annulus }))
			{
				return ConcentricRake(image, roi, direction, EdgeProcess.All, 5, new EdgeOptions());
			}
		}

		/// <summary>
		/// Searches along concentric annuli for edges on a grayscale image.
		/// </summary>
		/// <param name="image">
		/// The image to search for the edges.
		/// </param>
		/// <param name="annulus">
		/// The annulus in which to search for the edges.
		/// </param>
		/// <param name="direction">
		/// The direction in which to process the annuli pixels.
		/// </param>
		/// <returns>
		/// The results of the analysis.
		/// </returns>
		public static ConcentricRakeReport ConcentricRake(VisionImage image, Roi annulus, ConcentricRakeDirection direction)
		{
			// Only the direction is taken from the caller. Process, step and options keep the
			// defaults of the two-argument form.
			return ConcentricRake(image, annulus, direction, EdgeProcess.All, 5, new EdgeOptions());
		}

		/// <summary>
		/// Searches along concentric annuli for edges on a grayscale image.
		/// </summary>
		/// <param name="image">
		/// The image to search for the edges.
		/// </param>
		/// <param name="annulus">
		/// The annulus in which to search for the edges.
		/// </param>
		/// <param name="direction">
		/// The direction in which to process the annuli pixels.
		/// </param>
		/// <param name="process">
		/// The type of edge to select.
		/// </param>
		/// <returns>
		/// The results of the analysis.
		/// </returns>
		public static ConcentricRakeReport ConcentricRake(VisionImage image, AnnulusContour annulus, ConcentricRakeDirection direction, EdgeProcess process)
		{
			if (annulus == null)
				throw new ArgumentNullException("annulus");

			using (Roi roi = new Roi(new Shape[] { annulus }))
			{
				return ConcentricRake(image, roi, direction, process, 5, new EdgeOptions());
			}
		}

		/// <summary>
		/// Searches along concentric annuli for edges on a grayscale image.
		/// </summary>
		/// <param name="image">
		/// The image to search for the edges.
		/// </param>
		/// <param name="annulus">
		/// The annulus in which to search for the edges.
		/// </param>
		/// <param name="direction">
		/// The direction in which to process the annuli pixels.
		/// </param>
		/// <param name="process">
		/// The type of edge to select.
		/// </param>
		/// <returns>
		/// The results of the analysis.
		/// </returns>
		public static ConcentricRakeReport ConcentricRake(VisionImage image, Roi annulus, ConcentricRakeDirection direction, EdgeProcess process)
		{
			// Direction and process come from the caller. The step of 5 and a new EdgeOptions are
			// still defaulted.
			return ConcentricRake(image, annulus, direction, process, 5, new EdgeOptions());
		}

		/// <summary>
		/// Searches along concentric annuli for edges on a grayscale image.
		/// </summary>
		/// <param name="image">
		/// The image to search for the edges.
		/// </param>
		/// <param name="annulus">
		/// The annulus in which to search for the edges.
		/// </param>
		/// <param name="direction">
		/// The direction in which to process the annuli pixels.
		/// </param>
		/// <param name="process">
		/// The type of edge to select.
		/// </param>
		/// <param name="stepSize">
		/// The step size expressed in pixels.
		/// </param>
		/// <returns>
		/// The results of the analysis.
		/// </returns>
		public static ConcentricRakeReport ConcentricRake(VisionImage image, AnnulusContour annulus, ConcentricRakeDirection direction, EdgeProcess process, int stepSize)
		{
			if (annulus == null)
				throw new ArgumentNullException("annulus");

			using (Roi roi = new Roi(new Shape[] { annulus }))
			{
				return ConcentricRake(image, roi, direction, process, stepSize, new EdgeOptions());
			}
		}

		/// <summary>
		/// Searches along concentric annuli for edges on a grayscale image.
		/// </summary>
		/// <param name="image">
		/// The image to search for the edges.
		/// </param>
		/// <param name="annulus">
		/// The annulus in which to search for the edges.
		/// </param>
		/// <param name="direction">
		/// The direction in which to process the annuli pixels.
		/// </param>
		/// <param name="process">
		/// The type of edge to select.
		/// </param>
		/// <param name="stepSize">
		/// The step size expressed in pixels.
		/// </param>
		/// <returns>
		/// The results of the analysis.
		/// </returns>
		public static ConcentricRakeReport ConcentricRake(VisionImage image, Roi annulus, ConcentricRakeDirection direction, EdgeProcess process, int stepSize)
		{
			// Only the edge options are defaulted here, with a new instance on each call.
			return ConcentricRake(image, annulus, direction, process, stepSize, new EdgeOptions());
		}

		/// <summary>
		/// Searches along concentric annuli for edges on a grayscale image.
		/// </summary>
		/// <param name="image">
		/// The image to search for the edges.
		/// </param>
		/// <param name="annulus">
		/// The annulus in which to search for the edges.
		/// </param>
		/// <param name="direction">
		/// The direction in which to process the annuli pixels.
		/// </param>
		/// <param name="process">
		/// The type of edge to select.
		/// </param>
		/// <param name="stepSize">
		/// The step size expressed in pixels.
		/// </param>
		/// <param name="edgeOptions">
		/// Instance of the EdgeOptions class.
		/// </param>
		/// <returns>
		/// The results of the analysis.
		/// </returns>
		public static ConcentricRakeReport ConcentricRake(VisionImage image, AnnulusContour annulus, ConcentricRakeDirection direction, EdgeProcess process, int stepSize, EdgeOptions edgeOptions)
		{
			if (annulus == null)
				throw new ArgumentNullException("annulus");

			using (Roi roi = new Roi(new Shape[] { annulus }))
			{
				return ConcentricRake(image, roi, direction, process, stepSize, edgeOptions);
			}
		}

		/// <summary>
		/// Searches along concentric annuli for edges on a grayscale image.
		/// </summary>
		/// <param name="image">
		/// The image to search for the edges.
		/// </param>
		/// <param name="annulus">
		/// The annulus in which to search for the edges.
		/// </param>
		/// <param name="direction">
		/// The direction in which to process the annuli pixels.
		/// </param>
		/// <param name="process">
		/// The type of edge to select.
		/// </param>
		/// <param name="stepSize">
		/// The step size expressed in pixels.
		/// </param>
		/// <param name="edgeOptions">
		/// Instance of the EdgeOptions class.
		/// </param>
		/// <returns>
		/// The results of the analysis.
		/// </returns>
		public static ConcentricRakeReport ConcentricRake(VisionImage image, Roi annulus, ConcentricRakeDirection direction, EdgeProcess process, int stepSize, EdgeOptions edgeOptions)
		{
			// Every ConcentricRake overload ends in this one, so all checks for the Roi form live
			// here. edgeOptions gets a null test but no disposal test.
			if (image == null)
				throw new ArgumentNullException("image");
			image.ThrowIfDisposed();
			if (annulus == null)
				throw new ArgumentNullException("annulus");
			annulus.ThrowIfDisposed();
			if (edgeOptions == null)
				throw new ArgumentNullException("edgeOptions");

			CVI_EdgeOptions2 cvi_edgeOptions = new CVI_EdgeOptions2();

			// The options are copied into a native struct passed by ref. Nothing the native call
			// writes into that struct is copied back into edgeOptions.
			cvi_edgeOptions.ConvertFromExternal(edgeOptions);

			// stepSize is not range-checked here, so a zero or negative step reaches the native
			// call unchanged. The call returns a pointer rather than a status code.
			IntPtr report = VisionDll.imaqConcentricRake2(image._image, annulus._roi, direction, process, stepSize, ref cvi_edgeOptions);
			// The returned pointer goes to ThrowError before conversion, so the conversion below
			// runs only when that call does not throw.
			Utilities.ThrowError(report);
			return Utilities.ConvertIntPtrToStructure<ConcentricRakeReport, CVI_ConcentricRakeReport2>(report, true);
		}

		#endregion

		#region DetectPeaksOrValleys

		/// <summary>
		/// Detects peaks or valleys in a one-dimensional array of pixels.
		/// </summary>
		/// <param name="dataArray">
		/// The one-dimensional array of pixels. 
		/// This is computed from a vector.
		/// </param>
		/// <param name="mode">
		/// The detection criteria.
		/// </param>
		/// <returns>
		/// The results of the analysis.
		/// </returns>
		public static Collection<PeakValleyReportItem> DetectPeaksOrValleys(double[] dataArray, PeakOrValley mode)
		{
			// The default options are a new DetectPeaksOrValleysOptions instance for each call.
			return DetectPeaksOrValleys(dataArray, mode, new DetectPeaksOrValleysOptions());
		}

		/// <summary>
		/// Detects peaks or valleys in a one-dimensional array of pixels.
		/// </summary>
		/// <param name="dataArray">
		/// The one-dimensional array of pixels. 
		/// This is computed from a vector.
		/// </param>
		/// <param name="mode">
		/// The detection criteria.
		/// </param>
		/// <param name="options">
		/// Instance of the DetectPeaksOrValleysOptions class.
		/// </param>
		/// <returns>
		/// The results of the analysis.
		/// </returns>
		public static Collection<PeakValleyReportItem> DetectPeaksOrValleys(double[] dataArray, PeakOrValley mode,
			DetectPeaksOrValleysOptions options)
		{
			// An empty array passes these checks, and its length of 0 is passed to the native call
			// as is. Only a null array or null options are rejected here.
			if (dataArray == null)
				throw new ArgumentNullException("dataArray");
			if (options == null)
				throw new ArgumentNullException("options");

			CVI_DetectExtremesOptions cvi_options = new CVI_DetectExtremesOptions();

			cvi_options.ConvertFromExternal(options);

			int NItems;
			// The count passed is the full array length, so the native code looks at every
			// element. NItems receives how many report entries sit behind the returned pointer.
			IntPtr report = VisionDll.imaqDetectExtremes(dataArray, dataArray.Length, mode, ref cvi_options, out NItems);
			Utilities.ThrowError(report);
			// NItems, not the input length, sets how many entries are read from report. The number
			// of peaks or valleys found is unrelated to the number of samples.
			return Utilities.ConvertIntPtrToCollection<PeakValleyReportItem, CVI_ExtremeReport>(report, NItems, true);
		}

		#endregion

		#region DetectRotation

		/// <summary>
		/// Determines the angular difference between two images containing one unique circle 
		/// or rotationally symmetric circular shapes.
		/// </summary>
		/// <param name="reference">
		/// The template image. 
		/// The DetectRotation() function considers this as least 
		/// rotated image.
		/// </param>
		/// <param name="test">
		/// The test image. 
		/// The DetectRotation() function considers this as most 
		/// rotated image.
		/// </param>
		/// <param name="referenceCenter">
		/// The coordinate of a circle in the reference image. 
		/// Use the optimal center.
		/// </param>
		/// <param name="testCenter">
		/// The coordinate of a circle in the test image. 
		/// Use the coordinate found in the image 
		/// closest to the reference image.
		/// </param>
		/// <param name="radius">
		/// The radius (in pixels) of the circle used in the matching.
		/// </param>
		/// <returns>
		/// The rotation angle, in degrees, that maps the test image to the reference image.
		/// </returns>
		public static double DetectRotation(VisionImage reference, VisionImage test, PointContour referenceCenter, PointContour testCenter,
			int radius)
		{
			// The search precision defaults to 5.
			return DetectRotation(reference, test, referenceCenter, testCenter, radius, 5);
		}

		/// <summary>
		/// Determines the angular difference between two images containing one unique circle 
		/// or rotationally symmetric circular shapes.
		/// </summary>
		/// <param name="reference">
		/// The template image. 
		/// The DetectRotation() function considers this as least 
		/// rotated image.
		/// </param>
		/// <param name="test">
		/// The test image. 
		/// The DetectRotation() function considers this as most 
		/// rotated image.
		/// </param>
		/// <param name="referenceCenter">
		/// The coordinate of a circle in the reference image. 
		/// Use the optimal center.
		/// </param>
		/// <param name="testCenter">
		/// The coordinate of a circle in the test image. 
		/// Use the coordinate found in the image 
		/// closest to the reference image.
		/// </param>
		/// <param name="radius">
		/// The radius (in pixels) of the circle used in the matching.
		/// </param>
		/// <param name="precision">
		/// The search precision.
		/// </param>
		/// <returns>
		/// The rotation angle, in degrees, that maps the test image to the reference image.
		/// </returns>
		public static double DetectRotation(VisionImage reference, VisionImage test, PointContour referenceCenter, PointContour testCenter, int radius, double precision)
		{
			// Only the two images get disposal tests. The two centers are checked for null only.
			if (reference == null)
				throw new ArgumentNullException("reference");
			reference.ThrowIfDisposed();
			if (test == null)
				throw new ArgumentNullException("test");
			test.ThrowIfDisposed();
			if (referenceCenter == null)
				throw new ArgumentNullException("referenceCenter");
			if (testCenter == null)
				throw new ArgumentNullException("testCenter");

			CVI_PointFloat cvi_referenceCenter = new CVI_PointFloat();
			CVI_PointFloat cvi_testCenter = new CVI_PointFloat();

			// The centers are converted to the native point form. The caller's PointContour
			// objects are only read and never written by this method.
			cvi_referenceCenter.ConvertFromExternal(referenceCenter);
			cvi_testCenter.ConvertFromExternal(testCenter);

			double rotationAngle;
			// precision is narrowed from double to float, like the divisor in MultiplyDivide.
			// radius is passed through as an int with no range check here, so zero or negative
			// values reach the native call.
			Utilities.ThrowError(VisionDll.imaqDetectRotation(reference._image, test._image, cvi_referenceCenter, cvi_testCenter, radius, (float)precision, out rotationAngle));
			// The angle is read only after ThrowError has returned, so a failed native call never
			// produces a return value.
			return rotationAngle;
		}

		#endregion

		#region EdgeTool

		/// <summary>
		/// Extracts edges along a linear region of interest specified as a line contour.
		/// </summary>
		/// <param name="image">
		/// The image containing the edges to extract.
		/// </param>
		/// <param name="roi">
		/// The linear region of interest. 
		/// Pixels lay within one pixel of the region of interest.
		/// </param>
		/// <returns>
		/// The results of the analysis.
		/// </returns>
		public static EdgeReport EdgeTool(VisionImage image, Roi roi)
		{
			// These defaults are all edges, a new EdgeOptions, and pixels processed in the ROI's
			// own direction.
			return EdgeTool(image, roi, EdgeProcess.All, new EdgeOptions(), false);
		}

		/// <summary>
		/// Extracts edges along a linear region of interest specified as a line contour.
		/// </summary>
		/// <param name="image">
		/// The image containing the edges to extract.
		/// </param>
		/// <param name="roi">
		/// The linear region of interest. 
		/// Pixels lay within one pixel of the region of interest.
		/// </param>
		/// <param name="process">
		/// The type of edge to select.
		/// </param>
		/// <returns>
		/// The results of the analysis.
		/// </returns>
		public static EdgeReport EdgeTool(VisionImage image, Roi roi, EdgeProcess process)
		{
			return EdgeTool(image, roi, process, new EdgeOptions(), false);
		}

		/// <summary>
		/// Extracts edges along a linear region of interest specified as a line contour.
		/// </summary>
		/// <param name="image">
		/// The image containing the edges to extract.
		/// </param>
		/// <param name="roi">
		/// The linear region of interest. 
		/// Pixels lay within one pixel of the region of interest.
		/// </param>
		/// <param name="process">
		/// The type of edge to select.
		/// </param>
		/// <param name="options">
		/// Instance of the edge options class.
		/// </param>
		/// <returns>
		/// The results of the analysis.
		/// </returns>
		public static EdgeReport EdgeTool(VisionImage image, Roi roi, EdgeProcess process, EdgeOptions options)
		{
			// Only the direction is defaulted here, to forward processing.
			return EdgeTool(image, roi, process, options, false);
		}

		/// <summary>
		/// Extracts edges along a linear region of interest specified as a line contour.
		/// </summary>
		/// <param name="image">
		/// The image containing the edges to extract.
		/// </param>
		/// <param name="roi">
		/// The linear region of interest. 
		/// Pixels lay within one pixel of the region of interest.
		/// </param>
		/// <param name="process">
		/// The type of edge to select.
		/// </param>
		/// <param name="options">
		/// Instance of the edge options class.
		/// </param>
		/// <param name="reverseDirection">
		/// Whether to reverse the direction in which to process the pixels. 
		/// If true, this function reverses the pixel order in the linear region 
		/// specified by the ROI. This means that you change the edge 
		/// that has index 0 and you change the polarity of the edges.
		/// </param>
		/// <returns>
		/// The results of the analysis.
		/// </returns>
		public static EdgeReport EdgeTool(VisionImage image, Roi roi, EdgeProcess process, EdgeOptions options, bool reverseDirection)
		{
			if (image == null)
				throw new ArgumentNullException("image");
			image.ThrowIfDisposed();
			if (roi == null)
				throw new ArgumentNullException("roi");
			roi.ThrowIfDisposed();
			if (options == null)
				throw new ArgumentNullException("options");

			CVI_EdgeOptions2 cvi_options = new CVI_EdgeOptions2();

			// The options are copied into a native struct passed by ref. Changes the native call
			// makes to it are not copied back into options.
			cvi_options.ConvertFromExternal(options);

			// The native flag is an unsigned integer, so the bool is mapped to 1 for reversed and
			// 0 for forward.
			IntPtr report = VisionDll.imaqEdgeTool4(image._image, roi._roi, process, ref cvi_options, (uint)(reverseDirection ? 1 : 0));
			Utilities.ThrowError(report);
			return Utilities.ConvertIntPtrToStructure<EdgeReport, CVI_EdgeReport2>(report, true);
		}

		#endregion

		#region FindEdge

		/// <summary>
		/// This function locates edges along a linear region of interest.
		/// </summary>
		/// <param name="image">
		/// The image containing the edges you want to locate.
		/// </param>
		/// <param name="roi">
		/// The area to inspect in the image. This must be a line ROI.
		/// </param>
		/// <returns>
		/// The results of the analysis.
		/// </returns>
		public static FindEdgeReport FindEdge(VisionImage image, Roi roi)
		{
			// These defaults are a new FindEdgeOptions and a new CoordinateTransform, each built
			// fresh per call.
			return FindEdge(image, roi, new FindEdgeOptions(), new CoordinateTransform());
		}

		/// <summary>
		/// This function locates edges along a linear region of interest.
		/// </summary>
		/// <param name="image">
		/// The image containing the edges you want to locate.
		/// </param>
		/// <param name="roi">
		/// The area to inspect in the image. This must be a line ROI.
		/// </param>
		/// <param name="findEdgeOptions">
		/// Edge and straight edge options.
		/// </param>
		/// <returns>
		/// The results of the analysis.
		/// </returns>
		public static FindEdgeReport FindEdge(VisionImage image, Roi roi, FindEdgeOptions findEdgeOptions)
		{
			return FindEdge(image, roi, findEdgeOptions, new CoordinateTransform());
		}

		/// <summary>
		/// This function locates edges along a linear region of interest.
		/// </summary>
		/// <param name="image">
		/// The image containing the edges you want to locate.
		/// </param>
		/// <param name="roi">
		/// The area to inspect in the image. This must be a line ROI.
		/// </param>
		/// <param name="findEdgeOptions">
		/// Edge and straight edge options.
		/// </param>
		/// <param name="transform">
		/// The reference and measurement axis systems for the found edge.
		/// </param>
		/// <returns>
		/// The results of the analysis.
		/// </returns>
		public static FindEdgeReport FindEdge(VisionImage image, Roi roi, FindEdgeOptions findEdgeOptions, CoordinateTransform transform)
		{
			if (image == null)
				throw new ArgumentNullException("image");
			image.ThrowIfDisposed();
			if (roi == null)
				throw new ArgumentNullException("roi");
			roi.ThrowIfDisposed();
			if (findEdgeOptions == null)
				throw new ArgumentNullException("findEdgeOptions");
			// A null EdgeOptions or StraightEdgeOptions inside the options object reports the
			// outer parameter name, since neither is a parameter of its own.
			if (findEdgeOptions.EdgeOptions == null)
				throw new ArgumentNullException("findEdgeOptions");
			if (findEdgeOptions.StraightEdgeOptions == null)
				throw new ArgumentNullException("findEdgeOptions");
			if (transform == null)
				throw new ArgumentNullException("transform");

			CVI_FindEdgeOptions2 cvi_findEdgeOptions = new CVI_FindEdgeOptions2();
			CVI_StraightEdgeOptions cvi_straightEdgeOptions = new CVI_StraightEdgeOptions();
			CVI_CoordinateSystem cvi_coordinateSystem = new CVI_CoordinateSystem();
			CVI_CoordinateSystem cvi_axisSystem = new CVI_CoordinateSystem();

			// The straight-edge options travel in their own native struct, converted separately
			// from the rest of findEdgeOptions. Both structs are passed to the native call.
			cvi_findEdgeOptions.ConvertFromExternal(findEdgeOptions);
			cvi_straightEdgeOptions.ConvertFromExternal(findEdgeOptions.StraightEdgeOptions);
			// The reference and measurement systems are copied into separate native structs.
			// transform itself is not written back by this method.
			cvi_coordinateSystem.ConvertFromExternal(transform.ReferenceSystem);
			cvi_axisSystem.ConvertFromExternal(transform.MeasurementSystem);

			// The reference system goes in the coordinate-system slot and the measurement system
			// in the axis-system slot. Swapping the two locals would swap their roles in the
			// search.
			IntPtr report = VisionDll.imaqFindEdge2(image._image, roi._roi, ref cvi_coordinateSystem,
				ref cvi_axisSystem, ref cvi_findEdgeOptions, ref cvi_straightEdgeOptions);
			// Conversion of the report happens only after this check has passed.
			Utilities.ThrowError(report);

			return Utilities.ConvertIntPtrToStructure<FindEdgeReport, CVI_FindEdgeReport>(report, true);
		}

		#endregion

		#region FindTransformRectangle

		/// <summary>
		/// Locates around the most prominent rectangle that resides in an ROI. 
		/// The function returns a measurement axis system.
		/// </summary>
		/// <param name="image">
		/// The image containing the rectangle you want to detect.
		/// </param>
		/// <param name="roi">
		/// The area to inspect in the image. This must be a rectangle ROI.
		/// </param>
		/// <returns>
		/// The results of the analysis.
		/// </returns>
		public static FindTransformReport FindTransformRectangle(VisionImage image, Roi roi)
		{
			// These defaults are FindReference mode, a new CoordinateTransform and new rectangle
			// options.
			return FindTransformRectangle(image, roi, FindTransformMode.FindReference, new CoordinateTransform(), new FindTransformRectOptions());
		}

		/// <summary>
		/// Locates around the most prominent rectangle that resides in an ROI. 
		/// The function returns a measurement axis system.
		/// </summary>
		/// <param name="image">
		/// The image containing the rectangle you want to detect.
		/// </param>
		/// <param name="roi">
		/// The area to inspect in the image. This must be a rectangle ROI.
		/// </param>
		/// <param name="mode">
		/// The type of search to be performed.
		/// The modes available are:
		/// FindReference\n
		/// LearnReference
		/// </param>
		/// <returns>
		/// The results of the analysis.
		/// </returns>
		public static FindTransformReport FindTransformRectangle(VisionImage image, Roi roi, FindTransformMode mode)
		{
			return FindTransformRectangle(image, roi, mode, new CoordinateTransform(), new FindTransformRectOptions());
		}

		/// <summary>
		/// Locates around the most prominent rectangle that resides in an ROI. 
		/// The function returns a measurement axis system.
		/// </summary>
		/// <param name="image">
		/// The image containing the rectangle you want to detect.
		/// </param>
		/// <param name="roi">
		/// The area to inspect in the image. This must be a rectangle ROI.
		/// </param>
		/// <param name="mode">
		/// The type of search to be performed
		/// The modes available are:
		/// FindReference\n
		/// LearnReference
		/// </param>
		/// <param name="transform">
		/// A structure that contains the reference and measurement axis systems for the rectangle.
		/// </param>
		/// <returns>
		/// The results of the analysis.
		/// </returns>
		public static FindTransformReport FindTransformRectangle(VisionImage image, Roi roi, FindTransformMode mode, CoordinateTransform transform)
		{
			return FindTransformRectangle(image, roi, mode, transform, new FindTransformRectOptions());
		}

		/// <summary>
		/// Locates around the most prominent rectangle that resides in an ROI. 
		/// The function returns a measurement axis system.
		/// </summary>
		/// <param name="image">
		/// The image containing the rectangle you want to detect.
		/// </param>
		/// <param name="roi">
		/// The area to inspect in the image. This must be a rectangle ROI.
		/// </param>
		/// <param name="mode">
		/// The type of search to be performed.
		/// The modes available are:
		/// FindReference\n
		/// LearnReference
		/// </param>
		/// <param name="transform">
		/// A structure that contains the reference and measurement axis systems for the rectangle.
		/// </param>
		/// <param name="findTransformRectOptions">
		/// Edge and straight edge options.
		/// </param>
		/// <returns>
		/// The results of the analysis.
		/// </returns>
		public static FindTransformReport FindTransformRectangle(VisionImage image, Roi roi, FindTransformMode mode, CoordinateTransform transform, FindTransformRectOptions findTransformRectOptions)
		{
			if (image == null)
				throw new ArgumentNullException("image");
			image.ThrowIfDisposed();
			if (roi == null)
				throw new ArgumentNullException("roi");
			roi.ThrowIfDisposed();
			if (transform == null)
				throw new ArgumentNullException("transform");
			if (findTransformRectOptions == null)
				throw new ArgumentNullException("findTransformRectOptions");
			// Null nested option objects report the outer parameter name, as in FindEdge.
			if (findTransformRectOptions.EdgeOptions == null)
				throw new ArgumentNullException("findTransformRectOptions");
			if (findTransformRectOptions.StraightEdgeOptions == null)
				throw new ArgumentNullException("findTransformRectOptions");

			CVI_FindTransformRectOptions2 cvi_findTransformRectOptions = new CVI_FindTransformRectOptions2();
			CVI_StraightEdgeOptions cvi_straightEdgeOptions = new CVI_StraightEdgeOptions();
			CVI_CoordinateSystem cvi_referenceSystem = new CVI_CoordinateSystem();
			CVI_CoordinateSystem cvi_measurementSystem = new CVI_CoordinateSystem();
			CVI_AxisReport cvi_axisReport = new CVI_AxisReport();

			cvi_findTransformRectOptions.ConvertFromExternal(findTransformRectOptions);
			// Straight-edge options go in their own native struct beside the rectangle options,
			// and both are passed by ref below.
			cvi_straightEdgeOptions.ConvertFromExternal(findTransformRectOptions.StraightEdgeOptions);
			cvi_referenceSystem.ConvertFromExternal(transform.ReferenceSystem);
			cvi_measurementSystem.ConvertFromExternal(transform.MeasurementSystem);

			// Both coordinate systems are passed by ref, so the native call can write into them.
			// The report below is built from these locals after the call, not from the caller's
			// transform.
			Utilities.ThrowError(VisionDll.imaqFindTransformRect2(image._image, roi._roi, mode, ref cvi_referenceSystem, ref cvi_measurementSystem, ref cvi_findTransformRectOptions, ref cvi_straightEdgeOptions, out cvi_axisReport));

			// The caller's transform is never assigned by this method. Whatever the native call
			// leaves in the two systems comes back only through this new report.
			FindTransformReport report = new FindTransformReport();

			report.AxisReport = cvi_axisReport.ConvertToExternal();
			// report.Transform is dereferenced without a check, so a new FindTransformReport must
			// already hold a non-null Transform. Otherwise this line throws NullReferenceException
			// after the native work has been done.
			report.Transform.ReferenceSystem = cvi_referenceSystem.ConvertToExternal();
			report.Transform.MeasurementSystem = cvi_measurementSystem.ConvertToExternal();

			return report;
		}

		#endregion

		#region FindTransformRectangles

		/// <summary>
		/// Locates two most prominent rectangles that reside in one or two ROIs. 
		/// The function returns a measurement axis system.
		/// </summary>
		/// <param name="image">
		/// The image containing the rectangle you want to detect.
		/// </param>
		/// <param name="primaryRoi">
		/// The area to inspect in the image. This must be a rectangle ROI.
		/// </param>
		/// <param name="secondaryRoi">
		/// The area to inspect in the image. This must be a rectangle ROI.
		/// The rectangles in the primary and secondary ROIs must be nonoverlapping 
		/// but they can be adjacent to each other.
		/// </param>
		/// <returns>
		/// The results of the analysis.
		/// </returns>
		public static FindTransformReport FindTransformRectangles(VisionImage image, Roi primaryRoi, Roi secondaryRoi)
		{
			// The defaults match the single-rectangle form, with FindTransformRectsOptions in
			// place of the single-rectangle options.
			return FindTransformRectangles(image, primaryRoi, secondaryRoi, FindTransformMode.FindReference, new CoordinateTransform(), new FindTransformRectsOptions());
		}

		/// <summary>
		/// Locates two most prominent rectangles that reside in one or two ROIs. 
		/// The function returns a measurement axis system.
		/// </summary>
		/// <param name="image">
		/// The image containing the rectangle you want to detect.
		/// </param>
		/// <param name="primaryRoi">
		/// The area to inspect in the image. This must be a rectangle ROI.
		/// </param>
		/// <param name="secondaryRoi">
		/// The area to inspect in the image. This must be a rectangle ROI.
		/// The rectangles in the primary and secondary ROIs must be nonoverlapping 
		/// but they can be adjacent to each other.
		/// </param>
		/// <param name="mode">
		/// The type of search to be performed.
		/// The modes available are:
		/// FindReference\n
		/// LearnReference
		/// </param>
		/// <returns>
		/// The results of the analysis.
		/// </returns>
		public static FindTransformReport FindTransformRectangles(VisionImage image, Roi primaryRoi, Roi secondaryRoi, FindTransformMode mode)
		{
			return FindTransformRectangles(image, primaryRoi, secondaryRoi, mode, new CoordinateTransform(), new FindTransformRectsOptions());
		}

		/// <summary>
		/// Locates two most prominent rectangles that reside in one or two ROIs. 
		/// The function returns a measurement axis system.
		/// </summary>
		/// <param name="image">
		/// The image containing the rectangle you want to detect.
		/// </param>
		/// <param name="primaryRoi">
		/// The area to inspect in the image. This must be a rectangle ROI.
		/// </param>
		/// <param name="secondaryRoi">
		/// The area to inspect in the image. This must be a rectangle ROI.
		/// The rectangles in the primary and secondary ROIs must be nonoverlapping 
		/// but they can be adjacent to each other.
		/// </param>
		/// <param name="mode">
		/// The type of search to be performed.
		/// The modes available are:
		/// FindReference\n
		/// LearnReference
		/// </param>
		/// <param name="transform">
		/// A structure that contains the reference and measurement axis systems for the rectangles.
		/// </param>
		/// <returns>
		/// The results of the analysis.
		/// </returns>
		public static FindTransformReport FindTransformRectangles(VisionImage image, Roi primaryRoi, Roi secondaryRoi, FindTransformMode mode, CoordinateTransform transform)
		{
			return FindTransformRectangles(image, primaryRoi, secondaryRoi, mode, transform, new FindTransformRectsOptions());
		}

		/// <summary>
		/// Locates two most prominent rectangles that reside in one or two ROIs. 
		/// The function returns a measurement axis system.
		/// </summary>
		/// <param name="image">
		/// The image containing the rectangle you want to detect.
		/// </param>
		/// <param name="primaryRoi">
		/// The area to inspect in the image. This must be a rectangle ROI.
		/// </param>
		/// <param name="secondaryRoi">
		/// The area to inspect in the image. This must be a rectangle ROI.
		/// The rectangles in the primary and secondary ROIs must be nonoverlapping 
		/// but they can be adjacent to each other.
		/// </param>
		/// <param name="mode">
		/// The type of search to be performed.
		/// The modes available are:
		/// FindReference\n
		/// LearnReference
		/// </param>
		/// <param name="transform">
		/// A structure that contains the reference and measurement axis systems for the rectangles.
		/// </param>
		/// <param name="findTransformRectsOptions">
		/// Edge and straight Edge Options.
		/// </param>
		/// <returns>
		/// The results of the analysis.
		/// </returns>
		public static FindTransformReport FindTransformRectangles(VisionImage image, Roi primaryRoi, Roi secondaryRoi, FindTransformMode mode, CoordinateTransform transform, FindTransformRectsOptions findTransformRectsOptions)
		{
			if (image == null)
				throw new ArgumentNullException("image");
			image.ThrowIfDisposed();
			if (primaryRoi == null)
				throw new ArgumentNullException("primaryRoi");
			primaryRoi.ThrowIfDisposed();
			// secondaryRoi is required here just like primaryRoi, so passing null is rejected
			// rather than treated as a single-ROI search.
			if (secondaryRoi == null)
				throw new ArgumentNullException("secondaryRoi");
			secondaryRoi.ThrowIfDisposed();
			if (transform == null)
				throw new ArgumentNullException("transform");
			if (findTransformRectsOptions == null)
				throw new ArgumentNullException("findTransformRectsOptions");
			// All four nested option objects must be present. A missing one reports the outer
			// parameter name.
			if (findTransformRectsOptions.PrimaryEdgeOptions == null)
				throw new ArgumentNullException("findTransformRectsOptions");
			if (findTransformRectsOptions.SecondaryEdgeOptions == null)
				throw new ArgumentNullException("findTransformRectsOptions");
			if (findTransformRectsOptions.PrimaryStraightEdgeOptions == null)
				throw new ArgumentNullException("findTransformRectsOptions");
			if (findTransformRectsOptions.SecondaryStraightEdgeOptions == null)
				throw new ArgumentNullException("findTransformRectsOptions");

			CVI_FindTransformRectsOptions2 cvi_findTransformRectsOptions = new CVI_FindTransformRectsOptions2();
			CVI_StraightEdgeOptions cvi_primaryStraightEdgeOptions = new CVI_StraightEdgeOptions();
			CVI_StraightEdgeOptions cvi_secondaryStraightEdgeOptions = new CVI_StraightEdgeOptions();
			CVI_CoordinateSystem cvi_referenceSystem = new CVI_CoordinateSystem();
			CVI_CoordinateSystem cvi_measurementSystem = new CVI_CoordinateSystem();
			CVI_AxisReport cvi_axisReport = new CVI_AxisReport();

			cvi_findTransformRectsOptions.ConvertFromExternal(findTransformRectsOptions);
			// Primary and secondary straight-edge options are converted into separate native
			// structs, each from its own property. They are passed in that order in the native
			// call below.
			cvi_primaryStraightEdgeOptions.ConvertFromExternal(findTransformRectsOptions.PrimaryStraightEdgeOptions);
			cvi_secondaryStraightEdgeOptions.ConvertFromExternal(findTransformRectsOptions.SecondaryStraightEdgeOptions);
			cvi_referenceSystem.ConvertFromExternal(transform.ReferenceSystem);
			cvi_measurementSystem.ConvertFromExternal(transform.MeasurementSystem);

			// Both systems are passed by ref here as well, so the report below carries the values
			// the native call left in them. The primary ROI and primary straight-edge options come
			// before the secondary ones, and the two pairs must not be crossed.
			Utilities.ThrowError(VisionDll.imaqFindTransformRects2(image._image, primaryRoi._roi, secondaryRoi._roi, mode, ref cvi_referenceSystem, ref cvi_measurementSystem, ref cvi_findTransformRectsOptions, ref cvi_primaryStraightEdgeOptions, ref cvi_secondaryStraightEdgeOptions, out cvi_axisReport));

			FindTransformReport report = new FindTransformReport();

			// As in the single-rectangle form, transform is not written back. The axis report and
			// both systems reach the caller only through this report.
			report.AxisReport = cvi_axisReport.ConvertToExternal();
			report.Transform.ReferenceSystem = cvi_referenceSystem.ConvertToExternal();
			report.Transform.MeasurementSystem = cvi_measurementSystem.ConvertToExternal();

			return report;
		}

		#endregion

		#endregion
	}
}
