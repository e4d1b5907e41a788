#region Using directives
using System;

using NationalInstruments.Vision.Internal;
using NationalInstruments.Vision.Analysis.Internal;

using InternalUtilities = NationalInstruments.Vision.Internal.Utilities;
using VisionDll = NationalInstruments.Vision.Analysis.Internal.VisionDll;
#endregion

namespace NationalInstruments.Vision.Analysis
{
	/// <summary>
	/// Provides a set of static methods that perform advanced analysis on machine 
	/// vision and scientific imaging applications.
	/// </summary>
	public static partial class Algorithms
	{
		#region Remove Particle

		/// <summary>
		/// Performs a size filter on the source image and places the result in the destination image. 
		/// This function analyzes the size of all objects in the image and removes those objects up 
		/// to a maximum size in pixels as specified by the number of erosions performed. This function 
		/// also removes small objects.
		/// </summary>
		/// <param name="source">A <see cref="VisionImage"/> containing the source image.</param>
		/// <param name="destination">A <see cref="VisionImage"/> containing the destination image.</param>
		/// <param name="erosions">The number of binary erosions or binary dilations to perform.</param>
		/// <param name="sizeType">An <see cref="SizeToKeep"/> indicating what to keep after erosion.</param>
		/// <param name="connectivity">One of the <see cref="Connectivity"/> enum values indicating the connectivity to use.</param>
		/// <param name="element">A <see cref="StructuringElement"/> that defines the regions that are alive.</param>
		public static void RemoveParticle(VisionImage source, VisionImage destination, int erosions, SizeToKeep sizeType, Connectivity connectivity, StructuringElement element)
		{
			// Every image is checked for null and then for disposal before any native call, so a
			// bad argument fails here in managed code and the native library never receives a
			// handle from a disposed image.
			if (source == null)
				throw new ArgumentNullException("source");
			source.ThrowIfDisposed();

			if (destination == null)
				throw new ArgumentNullException("destination");
			destination.ThrowIfDisposed();

			if (element == null)
			{
				// With no structuring element, the overload that takes IntPtr.Zero is used, so
				// nothing is converted and nothing needs disposing on this path. Note that the
				// native call takes destination first and source second.
				InternalUtilities.ThrowError(VisionDll.imaqSizeFilter(destination._image, source._image, connectivity, erosions, sizeType, IntPtr.Zero));
				return;
			}

			// The managed element is copied into its native layout here. The copy must stay alive
			// until the native call returns, which is why Dispose comes only after the call.
			CVI_StructuringElement e = new CVI_StructuringElement();
			e.ConvertFromExternal(element);
			// The try/finally makes sure the converted element is disposed even when ThrowError
			// raises an exception for a failed native status.
			try
			{
				// The element goes by ref, so the native code reads the converted struct in place
				// rather than a copy made after this point.
				InternalUtilities.ThrowError(VisionDll.imaqSizeFilter(destination._image, source._image, connectivity, erosions, sizeType, ref e));
			}
			finally
			{
				e.Dispose();
			}
		}
		#endregion

		#region GrayMorphology

		/// <summary>
		/// Performs a grayscale morphology operation on the source image and places the result in destination image.
		/// </summary>
		/// <param name="source">A <see cref="VisionImage"/> containing the source image.</param>
		/// <param name="destination">A <see cref="VisionImage"/> containing the destination image.</param>
		/// <param name="method">A <see cref="MorphologyMethod"/> constant indicating the requested operation to be performed on the image.</param>
		public static void GrayMorphology(VisionImage source, VisionImage destination, MorphologyMethod method)
		{
			// Passing null for the element sends this call down the IntPtr.Zero path of the full
			// overload.
			GrayMorphology(source, destination, method, null);
		}

		/// <summary>
		/// Performs a grayscale morphology operation on the source image and places the result in destination image.
		/// </summary>
		/// <param name="source">A <see cref="VisionImage"/> containing the source image.</param>
		/// <param name="destination">A <see cref="VisionImage"/> containing the destination image.</param>
		/// <param name="method">A <see cref="MorphologyMethod"/> constant indicating the requested operation to be performed on the image.</param>
		/// <param name="element">A <see cref="StructuringElement"/> that defines the regions that are alive.</param>
		public static void GrayMorphology(VisionImage source, VisionImage destination, MorphologyMethod method, StructuringElement element)
		{
			if (source == null)
				throw new ArgumentNullException("source");
			source.ThrowIfDisposed();

			if (destination == null)
				throw new ArgumentNullException("destination");
			destination.ThrowIfDisposed();

			if (element == null)
			{
				// Destination comes before source in the native argument order. Swapping them
				// would write the result into the caller's source image.
				InternalUtilities.ThrowError(VisionDll.imaqGrayMorphology(destination._image, source._image, method, IntPtr.Zero));
				return;
			}

			// The same conversion and dispose pattern as in RemoveParticle: convert first, call,
			// then always dispose in finally.
			CVI_StructuringElement e = new CVI_StructuringElement();
			e.ConvertFromExternal(element);
			try
			{
				InternalUtilities.ThrowError(VisionDll.imaqGrayMorphology(destination._image, source._image, method, ref e));
			}
			finally
			{
				e.Dispose();
			}
		}
		#endregion

		#region Convex Hull

		/// <summary>
		/// Computes the convex hull of the particles in the source image and places the result in the destination image,
		/// using an eight way connectivity to determine what is part of the particle. 
		/// A convex hull is the polygon of smallest area that fits around a particle.
		/// </summary>
		/// <param name="source">A <see cref="VisionImage"/> containing the source image.</param>
		/// <param name="destination">A <see cref="VisionImage"/> containing the destination image.</param>
		public static void ConvexHull(VisionImage source, VisionImage destination)
		{
			// The default connectivity for this overload is eight-way, which matches its summary.
			ConvexHull(source, destination, Connectivity.Connectivity8);
		}

		/// <summary>
		/// Computes the convex hull of the particles in the source image and places the result in the destination image,
		/// using the specified connectivity to determine what is part of the particle. 
		/// A convex hull is the polygon of smallest area that fits around a particle.
		/// </summary>
		/// <param name="source">A <see cref="VisionImage"/> containing the source image.</param>
		/// <param name="destination">A <see cref="VisionImage"/> containing the destination image.</param>
		/// <param name="connectivity">A <see cref="Connectivity"/> constant indicating whether connectivity uses four pixels or eight pixels.</param>
		public static void ConvexHull(VisionImage source, VisionImage destination, Connectivity connectivity)
		{
			if (source == null)
				throw new ArgumentNullException("source");
			source.ThrowIfDisposed();

			if (destination == null)
				throw new ArgumentNullException("destination");
			destination.ThrowIfDisposed();

			// This operation has no structuring element or ROI, so the only validation is the null
			// and disposed checks above.
			InternalUtilities.ThrowError(VisionDll.imaqConvexHull(destination._image, source._image, connectivity));
		}
		#endregion

		#region Danielsson

		/// <summary>
		/// Calculates the Danielsson distance of the source image and places the result in the destination image, 
		/// using an eight way connectivity. The image must contain at least one pixel with a value of 0. 
		/// You can use the <see cref="Particle.Threshold"/> function to create a binary image.
		/// </summary>
		/// <param name="source">A <see cref="VisionImage"/> containing the source image.</param>
		/// <param name="destination">A <see cref="VisionImage"/> containing the destination image.</param>
		public static void Danielsson(VisionImage source, VisionImage destination)
		{
			if (source == null)
				throw new ArgumentNullException("source");
			source.ThrowIfDisposed();

			if (destination == null)
				throw new ArgumentNullException("destination");
			destination.ThrowIfDisposed();

			// This wrapper does not check that the source has a zero pixel. That precondition from
			// the summary is left to the native library, and a violation shows up through
			// ThrowError.
			InternalUtilities.ThrowError(VisionDll.imaqDanielssonDistance(destination._image, source._image));
		}

		#endregion

		#region Find Circles

		/// <summary>
		/// Finds a list of circles in a grayscale image. The function returns an array of 
		/// <see cref="CircleReport"/> instances describing the centers and radii of the circles as well as a 
		/// score describing the circularity and a score describing how well the circle fits 
		/// the data. A circle in this function is defined as a set of points on the particle 
		/// boundary that is as far from the center of the circle as possible. To identify these 
		/// points, the function shrinks the particle and takes snapshots of the shrinking boundary 
		/// at every step.
		/// </summary>
		/// <param name="source">A <see cref="VisionImage"/> containing the source image.</param>
		/// <param name="destination">A <see cref="VisionImage"/> containing the destination image.</param>
		/// <returns>A <see cref="System.Collections.ObjectModel.Collection{CircleReport}"/> array
		/// containing the report for the found circles.</returns>
		public static System.Collections.ObjectModel.Collection<CircleReport> FindCircles(VisionImage source, VisionImage destination)
		{
			// The default radius range is 1 to 10, so circles outside those radii are not reported
			// unless the caller supplies a range.
			return FindCircles(source, destination, new Range(1, 10));
		}

		/// <summary>
		/// Finds a list of circles in a grayscale image. The function returns an array of 
		/// <see cref="CircleReport"/> instances describing the centers 
		/// and radii of the circles as well as a score describing the circularity and a 
		/// score describing how well the circle fits the data. A circle in this function 
		/// is defined as a set of points on the particle boundary that is as far from the center 
		/// of the circle as possible. To identify these points, the function shrinks the 
		/// particle and takes snapshots of the shrinking boundary at every step. If the boundary of 
		/// the particle passes through every identified point with little error, the particle is taken 
		/// as circular. The radius of the sphere is taken as the maximum distance to one of the identified 
		/// points. To exclude certain circles from the search, the range of legal values for the radius 
		/// of the circles is set by the minimum and the maximum radii.
		/// </summary>
		/// <param name="source">A <see cref="VisionImage"/> containing the source image.</param>
		/// <param name="destination">A <see cref="VisionImage"/> containing the destination image.</param>
		/// <param name="radiusRange">A <see cref="Range"/> containing the minimum and maximum radius of the circles to find.</param>
		/// <returns>A <see cref="System.Collections.ObjectModel.Collection{CircleReport}"/> array containing the report for 
		/// the found circles.</returns>
		public static System.Collections.ObjectModel.Collection<CircleReport> FindCircles(VisionImage source, VisionImage destination, Range radiusRange)
		{
			if (source == null)
				throw new ArgumentNullException("source");
			source.ThrowIfDisposed();

			if (destination == null)
				throw new ArgumentNullException("destination");
			destination.ThrowIfDisposed();

			// The range is dereferenced below, so it is checked for null like the images.
			if (radiusRange == null)
				throw new ArgumentNullException("radiusRange");

			Int32 circleReportCount;
			// The range bounds are narrowed to float for the native call. The native call returns
			// a pointer to an array of reports, and its length comes back through
			// circleReportCount.
			IntPtr circleReport = VisionDll.imaqFindCircles(destination._image, source._image, (float)(radiusRange.Minimum), (float)(radiusRange.Maximum), out circleReportCount);
			// ThrowError is given the returned pointer itself, not a status code, so a failed
			// search raises an exception before any conversion is attempted.
			InternalUtilities.ThrowError(circleReport);

			// The pointer and the count from the same native call are handed over together. They
			// must not be mixed with values from any other call.
			return InternalUtilities.ConvertIntPtrToCollection<CircleReport, CVI_CircleReport>(circleReport, circleReportCount, true);
		}
		#endregion

		#region Label

		/// <summary>
		/// Labels each particle in a binary image in source and writes the result to destination. 
		/// The value of each pixel in the destination image is the label of the particle containing the pixel. 
		/// The value of the background is always zero. This method uses eight way connectivity.
		/// </summary>
		/// <param name="source">A <see cref="VisionImage"/> containing the source image.</param>
		/// <param name="destination">A <see cref="VisionImage"/> containing the destination image.</param>
		/// <returns>The number of particles found in the image.</returns>
		public static int Label(VisionImage source, VisionImage destination)
		{
			// The default is eight-way connectivity, as the summary states.
			return Label(source, destination, Connectivity.Connectivity8);
		}

		/// <summary>
		/// Labels each particle in a binary image in source and writes the result to destination. The value of each 
		/// pixel in the destination image is the label of the particle containing the pixel. 
		/// The value of the background is always zero. The connectivity parameter controls the method of connectivity.
		/// </summary>
		/// <param name="source">A <see cref="VisionImage"/> containing the source image.</param>
		/// <param name="destination">A <see cref="VisionImage"/> containing the destination image.</param>
		/// <param name="connectivity">A <see cref="Connectivity"/> constant indicating whether connectivity uses four 
		/// pixels or eight pixels to determine if objects are connected.</param>
		/// <returns>The number of particles found in the image.</returns>
		public static int Label(VisionImage source, VisionImage destination, Connectivity connectivity)
		{
			if (source == null)
				throw new ArgumentNullException("source");
			source.ThrowIfDisposed();

			if (destination == null)
				throw new ArgumentNullException("destination");
			destination.ThrowIfDisposed();

			Int32 particles;

			// The particle count is only valid once ThrowError has returned without an exception.
			// On failure the method throws and never returns the count.
			InternalUtilities.ThrowError(VisionDll.imaqLabel2(destination._image, source._image, connectivity, out particles));

			return particles;
		}
		#endregion

		#region Simple Morphology

		/// <summary>
		/// Performs a morphology operation on the source image and places the result in the destination image.
		/// </summary>
		/// <param name="source">A <see cref="VisionImage"/> containing the source image.</param>
		/// <param name="destination">A <see cref="VisionImage"/> containing the destination image.</param>
		/// <param name="method">A <see cref="MorphologyMethod"/> constant indicating the requested operation to be performed on the image.</param>
		public static void Morphology(VisionImage source, VisionImage destination, MorphologyMethod method)
		{
			// A null element sends this call down the path that needs no conversion.
			Morphology(source, destination, method, null);
		}

		/// <summary>
		/// Performs a morphology operation on the source image and places the result in the destination image.
		/// </summary>
		/// <param name="source">A <see cref="VisionImage"/> containing the source image.</param>
		/// <param name="destination">A <see cref="VisionImage"/> containing the destination image.</param>
		/// <param name="method">A <see cref="MorphologyMethod"/> constant indicating the requested operation to be performed on the image.</param>
		/// <param name="element">A <see cref="StructuringElement"/> that defines the regions that are alive.</param>
		public static void Morphology(VisionImage source, VisionImage destination, MorphologyMethod method, StructuringElement element)
		{
			if (source == null)
				throw new ArgumentNullException("source");
			source.ThrowIfDisposed();

			if (destination == null)
				throw new ArgumentNullException("destination");
			destination.ThrowIfDisposed();

			if (element == null)
			{
				// With no element there is nothing to convert or dispose, so the method returns
				// straight after the native call.
				InternalUtilities.ThrowError(VisionDll.imaqMorphology(destination._image, source._image, method, IntPtr.Zero));
				return;
			}

			// The element is converted only when one is supplied, and it is disposed in the
			// finally below whatever the native call does.
			CVI_StructuringElement e = new CVI_StructuringElement();
			e.ConvertFromExternal(element);

			try
			{
				InternalUtilities.ThrowError(VisionDll.imaqMorphology(destination._image, source._image, method, ref e));
			}
			finally
			{
				e.Dispose();
			}
		}
		#endregion

		#region Segmentation

		/// <summary>
		/// Performs segmentation on the source image and overwrites the destination image. 
		/// Segmentation detects objects in the image and labels each pixel in the image 
		/// according to which object the pixel belongs. 
		/// The value of each pixel in the destination image is the label of the object containing that pixel.
		/// </summary>
		/// <param name="source">A <see cref="VisionImage"/> containing the source image.</param>
		/// <param name="destination">A <see cref="VisionImage"/> containing the destination image.</param>
		public static void Segmentation(VisionImage source, VisionImage destination)
		{
			if (source == null)
				throw new ArgumentNullException("source");
			source.ThrowIfDisposed();

			if (destination == null)
				throw new ArgumentNullException("destination");
			destination.ThrowIfDisposed();

			// Segmentation takes no options, so only the two image handles are passed.
			InternalUtilities.ThrowError(VisionDll.imaqSegmentation(destination._image, source._image));
		}
		#endregion

		#region Separation

		/// <summary>
		/// Removes small overlaps of objects in the image.
		/// </summary>
		/// <param name="source">A <see cref="VisionImage"/> containing the source image.</param>
		/// <param name="destination">A <see cref="VisionImage"/> containing the destination image.</param>
		public static void Separation(VisionImage source, VisionImage destination)
		{
			// The default is one erosion and no structuring element.
			Separation(source, destination, 1, null);
		}

		/// <summary>
		/// Removes small overlaps of objects in the image.
		/// </summary>
		/// <param name="source">A <see cref="VisionImage"/> containing the source image.</param>
		/// <param name="destination">A <see cref="VisionImage"/> containing the destination image.</param>
		/// <param name="erosions">The number of binary erosions to perform.</param>
		public static void Separation(VisionImage source, VisionImage destination, int erosions)
		{
			// Leaving the element null sends this call down the IntPtr.Zero path of the full
			// overload.
			Separation(source, destination, erosions, null);
		}

		/// <summary>
		/// Removes small overlaps of objects in the image.
		/// </summary>
		/// <param name="source">A <see cref="VisionImage"/> containing the source image.</param>
		/// <param name="destination">A <see cref="VisionImage"/> containing the destination image.</param>
		/// <param name="erosions">The number of binary erosions to perform.</param>
		/// <param name="element">A <see cref="StructuringElement"/> that defines the regions that are alive.</param>
		public static void Separation(VisionImage source, VisionImage destination, int erosions, StructuringElement element)
		{
			if (source == null)
				throw new ArgumentNullException("source");
			source.ThrowIfDisposed();

			if (destination == null)
				throw new ArgumentNullException("destination");
			destination.ThrowIfDisposed();

			if (element == null)
			{
				// The erosion count is passed through unchecked, so range checking for it happens
				// in the native library.
				InternalUtilities.ThrowError(VisionDll.imaqSeparation(destination._image, source._image, erosions, IntPtr.Zero));
				return;
			}

			// The same convert, call and dispose-in-finally pattern is used as for the other
			// element-taking operations.
			CVI_StructuringElement e = new CVI_StructuringElement();
			e.ConvertFromExternal(element);

			try
			{
				InternalUtilities.ThrowError(VisionDll.imaqSeparation(destination._image, source._image, erosions, ref e));
			}
			finally
			{
				e.Dispose();
			}
		}
		#endregion

		#region Simple Distance

		/// <summary>
		/// Computes the distance of the source image and places the result in the destination image, 
		/// using eight way connectivity. The image must contain at least one pixel with a value of 0. 
		/// If it does not, no distance can be calculated. You can use the <see cref="Particle.Threshold"/> function to create such an image.
		/// </summary>
		/// <param name="source">A <see cref="VisionImage"/> containing the source image.</param>
		/// <param name="destination">A <see cref="VisionImage"/> containing the destination image.</param>
		public static void Distance(VisionImage source, VisionImage destination)
		{
			// Passing null for the element makes this call use the IntPtr.Zero overload of
			// imaqSimpleDistance.
			Distance(source, destination, null);
		}

		/// <summary>
		/// Computes the distance of the source image and places the result in the destination image, 
		/// using eight way connectivity. The image must contain at least one pixel with a value of 0. 
		/// If it does not, no distance can be calculated. You can use the <see cref="Particle.Threshold"/> function to create such an image.
		/// </summary>
		/// <param name="source">A <see cref="VisionImage"/> containing the source image.</param>
		/// <param name="destination">A <see cref="VisionImage"/> containing the destination image.</param>
		/// <param name="element">A <see cref="StructuringElement"/> that defines the neighborhood-sampling area 
		/// of the pixel, where distance would be calculated.</param>
		public static void Distance(VisionImage source, VisionImage destination, StructuringElement element)
		{
			if (source == null)
				throw new ArgumentNullException("source");
			source.ThrowIfDisposed();

			if (destination == null)
				throw new ArgumentNullException("destination");
			destination.ThrowIfDisposed();

			if (element == null)
			{
				// The zero-pixel precondition in the summary is not checked here. The native
				// status reports it through ThrowError.
				InternalUtilities.ThrowError(VisionDll.imaqSimpleDistance(destination._image, source._image, IntPtr.Zero));
				return;
			}

			// The converted element must outlive the native call and is released in the finally
			// below.
			CVI_StructuringElement e = new CVI_StructuringElement();
			e.ConvertFromExternal(element);

			try
			{
				InternalUtilities.ThrowError(VisionDll.imaqSimpleDistance(destination._image, source._image, ref e));
			}
			finally
			{
				e.Dispose();
			}
		}
		#endregion

		#region Skeleton

		/// <summary>
		/// Calculates the L skeleton of an image. The skeleton is calculated by iteratively removing the points of the particles so that the particle does not break apart.
		/// </summary>
		/// <param name="source">A <see cref="VisionImage"/> containing the source image.</param>
		/// <param name="destination">A <see cref="VisionImage"/> containing the destination image.</param>
		public static void Skeleton(VisionImage source, VisionImage destination)
		{
			// The default skeleton method is L, which matches this overload's summary.
			Skeleton(source, destination, SkeletonMethod.L);
		}

		/// <summary>
		/// Calculates the the skeleton of an image. The skeleton is calculated by iteratively removing the points of the particles so that the particle 
		/// does not break apart.
		/// </summary>
		/// <param name="source">A <see cref="VisionImage"/> containing the source image.</param>
		/// <param name="destination">A <see cref="VisionImage"/> containing the destination image.</param>
		/// <param name="method">A <see cref="SkeletonMethod"/> constant indicating how the skeletonization is performed.></param>
		public static void Skeleton(VisionImage source, VisionImage destination, SkeletonMethod method)
		{
			if (source == null)
				throw new ArgumentNullException("source");
			source.ThrowIfDisposed();

			if (destination == null)
				throw new ArgumentNullException("destination");
			destination.ThrowIfDisposed();

			InternalUtilities.ThrowError(VisionDll.imaqSkeleton(destination._image, source._image, method));
		}
		#endregion

		#region GrayMorphologyReconstruct

		/// <summary>
		/// Builds an image whose particles are composed only of pixels from the source image specified as non-zero pixels within point contours in the array.
		/// </summary>
		/// <param name="source">A <see cref="VisionImage"/> containing the source image.</param>
		/// <param name="destination">A <see cref="VisionImage"/> containing the destination image.</param>
		/// <param name="points">The point contours used as the mask.</param>
		/// <param name="method">The reconstruction operation.</param>
		/// <param name="roi">The roi within which the reconstruction operation is performed.</param>
		public static void GrayMorphologyReconstruct(VisionImage source, VisionImage destination, System.Collections.ObjectModel.Collection<PointContour> points, MorphologyReconstructOperation method, Roi roi)
		{
			// Passing a null element selects the simpler native overload in the full method.
			GrayMorphologyReconstruct(source, destination, points, method, null, roi);
		}

		/// <summary>
		/// Builds an image whose particles are composed only of pixels from the source image specified as non-zero pixels within the point contours in the array.
		/// </summary>
		/// <param name="source">A <see cref="VisionImage"/> containing the source image.</param>
		/// <param name="destination">A <see cref="VisionImage"/> containing the destination image.</param>
		/// <param name="points">The point contours used as the mask.</param>
		/// <param name="method">The reconstruction operation.</param>
		/// <param name="element">A <see cref="StructuringElement"/> that defines the regions that are alive.</param>
		/// <param name="roi">The roi within which the reconstruction operation is performed.</param>
		public static void GrayMorphologyReconstruct(VisionImage source, VisionImage destination, System.Collections.ObjectModel.Collection<PointContour> points, MorphologyReconstructOperation method, StructuringElement element, Roi roi)
		{
			if (source == null)
				throw new ArgumentNullException("source");
			source.ThrowIfDisposed();

			if (destination == null)
				throw new ArgumentNullException("destination");
			destination.ThrowIfDisposed();

			// The points are converted to an array below, so a null collection is rejected first.
			// An empty collection is allowed and gives a count of zero.
			if (points == null)
				throw new ArgumentNullException("points");

			// The point contours are copied into their native float layout. The array length
			// passed below is the number of points the native code reads.
			CVI_PointFloat[] cviPoints = InternalUtilities.ConvertCollectionToArray<PointContour, CVI_PointFloat>(points);

			// A null ROI is allowed. Only a ROI that exists but has been disposed is rejected.
			Roi.ThrowIfNonNullAndDisposed(roi);
			// The ROI is turned into a native handle once and used on whichever path runs below.
			IntPtr imaqRoi = Roi.GetIntPtr(roi);

			// Use the simpler dll function.
			if (element == null)
			{
				// In the points variant the marker image argument is IntPtr.Zero, so the native
				// code takes its mask from the point array alone.
				InternalUtilities.ThrowError(VisionDll.imaqGrayMorphologyReconstruct(destination._image, source._image, IntPtr.Zero, cviPoints, cviPoints.Length, method, IntPtr.Zero, imaqRoi));
				return;
			}

			// The element is converted only on this path and is disposed in the finally, so the
			// simpler path above never allocates one.
			CVI_StructuringElement cviElement = new CVI_StructuringElement();
			cviElement.ConvertFromExternal(element);
			try
			{
				// This call has the same argument order as the path above, except that the element
				// goes by ref instead of IntPtr.Zero.
				InternalUtilities.ThrowError(VisionDll.imaqGrayMorphologyReconstruct(destination._image, source._image, IntPtr.Zero, cviPoints, cviPoints.Length, method, ref cviElement, imaqRoi));
			}
			finally
			{
				cviElement.Dispose();
			}
		}

		/// <summary>
		/// Builds an image whose particles are composed only of pixels from the source image specified within the contour points in the array.
		/// </summary>
		/// <param name="source">A <see cref="VisionImage"/> containing the source image.</param>
		/// <param name="destination">A <see cref="VisionImage"/> containing the destination image.</param>
		/// <param name="points">The point contours used as the mask.</param>
		/// <param name="method">The reconstruction operation.</param>
		public static void GrayMorphologyReconstruct(VisionImage source, VisionImage destination, System.Collections.ObjectModel.Collection<PointContour> points, MorphologyReconstructOperation method)
		{
			// Both the element and the ROI default to null here, by way of the five-argument
			// overload.
			GrayMorphologyReconstruct(source, destination, points, method, (StructuringElement)null);
		}

		/// <summary>
		/// Builds an image whose particles are composed only of pixels from the source specified within the contour points in the array.
		/// </summary>
		/// <param name="source">A <see cref="VisionImage"/> containing the source image.</param>
		/// <param name="destination">A <see cref="VisionImage"/> containing the destination image.</param>
		/// <param name="points">The point contours used as the mask.</param>
		/// <param name="method">The reconstruction operation.</param>
		/// <param name="element">A <see cref="StructuringElement"/> that defines the regions that are alive.</param>
		public static void GrayMorphologyReconstruct(VisionImage source, VisionImage destination, System.Collections.ObjectModel.Collection<PointContour> points, MorphologyReconstructOperation method, StructuringElement element)
		{
			// Leaving the ROI null lets the full overload pass the handle that Roi.GetIntPtr gives
			// for a missing ROI.
			GrayMorphologyReconstruct(source, destination, points, method, element, null);
		}

		/// <summary>
		/// Builds an image whose particles are composed only of pixels from the source image specified within the marker image.
		/// </summary>
		/// <param name="source">A <see cref="VisionImage"/> containing the source image.</param>
		/// <param name="destination">A <see cref="VisionImage"/> containing the destination image.</param>
		/// <param name="marker">A <see cref="VisionImage"/> containing the marker image.</param>
		/// <param name="method">The reconstruction operation.</param>
		/// <param name="roi">The roi within which the reconstruction operation is performed.</param>
		public static void GrayMorphologyReconstruct(VisionImage source, VisionImage destination, VisionImage marker, MorphologyReconstructOperation method, Roi roi)
		{
			// Passing a null element selects the simpler native overload in the full marker
			// method.
			GrayMorphologyReconstruct(source, destination, marker, method, null, roi);
		}

		/// <summary>
		/// Builds an image whose particles are composed only of pixels from the source image specified within the marker image.
		/// </summary>
		/// <param name="source">A <see cref="VisionImage"/> containing the source image.</param>
		/// <param name="destination">A <see cref="VisionImage"/> containing the destination image.</param>
		/// <param name="marker">A <see cref="VisionImage"/> containing the marker image.</param>
		/// <param name="method">The reconstruction operation.</param>
		/// <param name="element">A <see cref="StructuringElement"/> that defines the regions that are alive.</param>
		/// <param name="roi">The roi within which the reconstruction operation is performed.</param>
		public static void GrayMorphologyReconstruct(VisionImage source, VisionImage destination, VisionImage marker, MorphologyReconstructOperation method, StructuringElement element, Roi roi)
		{
			if (source == null)
				throw new ArgumentNullException("source");
			source.ThrowIfDisposed();

			if (destination == null)
				throw new ArgumentNullException("destination");
			destination.ThrowIfDisposed();

			// In this variant the marker image supplies the mask, so it needs the same null and
			// disposed checks as source and destination.
			if (marker == null)
				throw new ArgumentNullException("marker");
			marker.ThrowIfDisposed();

			// A null ROI is allowed, but a disposed one is not.
			Roi.ThrowIfNonNullAndDisposed(roi);
			IntPtr imaqRoi = Roi.GetIntPtr(roi);

			// Use the simpler dll function.
			if (element == null)
			{
				// In the marker variant the point array is IntPtr.Zero with a count of 0, so the
				// native code takes its mask from marker._image alone.
				InternalUtilities.ThrowError(VisionDll.imaqGrayMorphologyReconstruct(destination._image, source._image, marker._image, IntPtr.Zero, 0, method, IntPtr.Zero, imaqRoi));
				return;
			}

			// The element is converted only when one is supplied and is always disposed in the
			// finally.
			CVI_StructuringElement cviElement = new CVI_StructuringElement();
			cviElement.ConvertFromExternal(element);
			try
			{
				// The argument layout matches the path above, with the converted element passed by
				// ref.
				InternalUtilities.ThrowError(VisionDll.imaqGrayMorphologyReconstruct(destination._image, source._image, marker._image, IntPtr.Zero, 0, method, ref cviElement, imaqRoi));
			}
			finally
			{
				cviElement.Dispose();
			}
		}

		/// <summary>
		/// Builds an image whose particles are composed only of pixels from the source image specified within the marker image.
		/// </summary>
		/// <param name="source">A <see cref="VisionImage"/> containing the source image.</param>
		/// <param name="destination">A <see cref="VisionImage"/> containing the destination image.</param>
		/// <param name="marker">A <see cref="VisionImage"/> containing the marker image.</param>
		/// <param name="method">The reconstruction operation.</param>
		public static void GrayMorphologyReconstruct(VisionImage source, VisionImage destination, VisionImage marker, MorphologyReconstructOperation method)
		{
			// The element and the ROI both default to null.
			GrayMorphologyReconstruct(source, destination, marker, method, (StructuringElement)null);
		}

		/// <summary>
		/// Builds an image whose particles are composed only of pixels from the source specified within the marker image.
		/// </summary>
		/// <param name="source">A <see cref="VisionImage"/> containing the source image.</param>
		/// <param name="destination">A <see cref="VisionImage"/> containing the destination image.</param>
		/// <param name="marker">A <see cref="VisionImage"/> containing the marker image.</param>
		/// <param name="method">The reconstruction operation.</param>
		/// <param name="element">A <see cref="StructuringElement"/> that defines the regions that are alive.</param>
		public static void GrayMorphologyReconstruct(VisionImage source, VisionImage destination, VisionImage marker, MorphologyReconstructOperation method, StructuringElement element)
		{
			// Leaving the ROI null sends a null-ROI handle to the full overload.
			GrayMorphologyReconstruct(source, destination, marker, method, element, null);
		}
		#endregion

		#region MorphologyReconstruct

		/// <summary>
		/// Builds an image whose particles are composed only of pixels from the source image specified as non-zero pixels within point contours in the array.
		/// </summary>
		/// <param name="source">A <see cref="VisionImage"/> containing the source image.</param>
		/// <param name="destination">A <see cref="VisionImage"/> containing the destination image.</param>
		/// <param name="points">The point contours used as the mask.</param>
		/// <param name="method">The reconstruction operation.</param>
		/// <param name="roi">The roi within which the reconstruction operation is performed.</param>
		public static void MorphologyReconstruct(VisionImage source, VisionImage destination, System.Collections.ObjectModel.Collection<PointContour> points, MorphologyReconstructOperation method, Roi roi)
		{
			// The default connectivity is eight-way, and the caller's ROI is kept.
			MorphologyReconstruct(source, destination, points, method, Connectivity.Connectivity8, roi);
		}

		/// <summary>
		/// Builds an image whose particles are composed only of pixels from the source image specified as non-zero pixels within point contours in the array.
		/// </summary>
		/// <param name="source">A <see cref="VisionImage"/> containing the source image.</param>
		/// <param name="destination">A <see cref="VisionImage"/> containing the destination image.</param>
		/// <param name="points">The point contours used as the mask.</param>
		/// <param name="method">The reconstruction operation.</param>
		/// <param name="connectivity">A <see cref="Connectivity"/> constant indicating whether connectivity uses four pixels or eight pixels.</param>
		/// <param name="roi">The roi within which the reconstruction operation is performed.</param>
		public static void MorphologyReconstruct(VisionImage source, VisionImage destination, System.Collections.ObjectModel.Collection<PointContour> points, MorphologyReconstructOperation method, Connectivity connectivity, Roi roi)
		{
			if (source == null)
				throw new ArgumentNullException("source");
			source.ThrowIfDisposed();

			if (destination == null)
				throw new ArgumentNullException("destination");
			destination.ThrowIfDisposed();

			// The points are converted to an array below, so null is rejected here. An empty
			// collection gives a zero-length array and a count of 0.
			if (points == null)
				throw new ArgumentNullException("points");

			// The array length becomes the point count passed to the native call, so the two
			// always agree.
			CVI_PointFloat[] cviPoints = InternalUtilities.ConvertCollectionToArray<PointContour, CVI_PointFloat>(points);

			// A null ROI is allowed. Only a disposed ROI is rejected.
			Roi.ThrowIfNonNullAndDisposed(roi);
			IntPtr imaqRoi = Roi.GetIntPtr(roi);

			// The marker argument is IntPtr.Zero because in this variant the point array supplies
			// the mask.
			InternalUtilities.ThrowError(VisionDll.imaqMorphologyReconstruct(destination._image, source._image, IntPtr.Zero, cviPoints, cviPoints.Length, method, connectivity, imaqRoi));
		}

		/// <summary>
		/// Builds an image whose particles are composed only of pixels from the source image specified within the contour points in the array.
		/// </summary>
		/// <param name="source">A <see cref="VisionImage"/> containing the source image.</param>
		/// <param name="destination">A <see cref="VisionImage"/> containing the destination image.</param>
		/// <param name="points">The point contours used as the mask.</param>
		/// <param name="method">The reconstruction operation.</param>
		public static void MorphologyReconstruct(VisionImage source, VisionImage destination, System.Collections.ObjectModel.Collection<PointContour> points, MorphologyReconstructOperation method)
		{
			// This overload adds eight-way connectivity and then a null ROI through the
			// five-argument overload.
			MorphologyReconstruct(source, destination, points, method, Connectivity.Connectivity8);
		}

		/// <summary>
		/// Builds an image whose particles are composed only of pixels from the source specified within the contour points in the array.
		/// </summary>
		/// <param name="source">A <see cref="VisionImage"/> containing the source image.</param>
		/// <param name="destination">A <see cref="VisionImage"/> containing the destination image.</param>
		/// <param name="points">The point contours used as the mask.</param>
		/// <param name="method">The reconstruction operation.</param>
		/// <param name="connectivity">A <see cref="Connectivity"/> constant indicating whether connectivity uses four pixels or eight pixels.</param>
		public static void MorphologyReconstruct(VisionImage source, VisionImage destination, System.Collections.ObjectModel.Collection<PointContour> points, MorphologyReconstructOperation method, Connectivity connectivity)
		{
			// The ROI defaults to null.
			MorphologyReconstruct(source, destination, points, method, connectivity, null);
		}

		/// <summary>
		/// Builds an image whose particles are composed only of pixels from the source image specified within the marker image.
		/// </summary>
		/// <param name="source">A <see cref="VisionImage"/> containing the source image.</param>
		/// <param name="destination">A <see cref="VisionImage"/> containing the destination image.</param>
		/// <param name="marker">A <see cref="VisionImage"/> containing the marker image.</param>
		/// <param name="method">The reconstruction operation.</param>
		/// <param name="roi">The roi within which the reconstruction operation is performed.</param>
		public static void MorphologyReconstruct(VisionImage source, VisionImage destination, VisionImage marker, MorphologyReconstructOperation method, Roi roi)
		{
			// The default connectivity is eight-way, and the caller's ROI is passed through.
			MorphologyReconstruct(source, destination, marker, method, Connectivity.Connectivity8, roi);
		}

		/// <summary>
		/// Builds an image whose particles are composed only of pixels from the source image specified within the marker image.
		/// </summary>
		/// <param name="source">A <see cref="VisionImage"/> containing the source image.</param>
		/// <param name="destination">A <see cref="VisionImage"/> containing the destination image.</param>
		/// <param name="marker">A <see cref="VisionImage"/> containing the marker image.</param>
		/// <param name="method">The reconstruction operation.</param>
		/// <param name="connectivity">A <see cref="Connectivity"/> constant indicating whether connectivity uses four pixels or eight pixels.</param>
		/// <param name="roi">The roi within which the reconstruction operation is performed.</param>
		public static void MorphologyReconstruct(VisionImage source, VisionImage destination, VisionImage marker, MorphologyReconstructOperation method, Connectivity connectivity, Roi roi)
		{
			if (source == null)
				throw new ArgumentNullException("source");
			source.ThrowIfDisposed();

			if (destination == null)
				throw new ArgumentNullException("destination");
			destination.ThrowIfDisposed();

			// The marker image is passed as a native handle below, so it must be non-null and not
			// disposed.
			if (marker == null)
				throw new ArgumentNullException("marker");
			marker.ThrowIfDisposed();

			// A null ROI is allowed. Only a disposed one is rejected.
			Roi.ThrowIfNonNullAndDisposed(roi);
			IntPtr imaqRoi = Roi.GetIntPtr(roi);

			// The point array is IntPtr.Zero with a count of 0, so the native code takes its mask
			// from marker._image alone.
			InternalUtilities.ThrowError(VisionDll.imaqMorphologyReconstruct
				(destination._image, source._image, marker._image, IntPtr.Zero, 0, method, connectivity, imaqRoi));
		}

		/// <summary>
		/// Builds an image whose particles are composed only of pixels from the source image specified within the marker image.
		/// </summary>
		/// <param name="source">A <see cref="VisionImage"/> containing the source image.</param>
		/// <param name="destination">A <see cref="VisionImage"/> containing the destination image.</param>
		/// <param name="marker">A <see cref="VisionImage"/> containing the marker image.</param>
		/// <param name="method">The reconstruction operation.</param>
		public static void MorphologyReconstruct(VisionImage source, VisionImage destination, VisionImage marker, MorphologyReconstructOperation method)
		{
			// Eight-way connectivity is used, and the ROI defaults to null.
			MorphologyReconstruct(source, destination, marker, method, Connectivity.Connectivity8);
		}

		/// <summary>
		/// Builds an image whose particles are composed only of pixels from the source specified within the marker image.
		/// </summary>
		/// <param name="source">A <see cref="VisionImage"/> containing the source image.</param>
		/// <param name="destination">A <see cref="VisionImage"/> containing the destination image.</param>
		/// <param name="marker">A <see cref="VisionImage"/> containing the marker image.</param>
		/// <param name="method">The reconstruction operation.</param>
		/// <param name="connectivity">A <see cref="Connectivity"/> constant indicating whether connectivity uses four pixels or eight pixels.</param>
		public static void MorphologyReconstruct(VisionImage source, VisionImage destination, VisionImage marker, MorphologyReconstructOperation method, Connectivity connectivity)
		{
			// The ROI defaults to null.
			MorphologyReconstruct(source, destination, marker, method, connectivity, null);
		}
		#endregion

		#region And

		/// <summary>
		/// Performs a bitwise AND operation between two images.
		/// </summary>
		/// <param name="sourceA">A <see cref="VisionImage"/> containing the first source image.</param>
		/// <param name="sourceB">A <see cref="VisionImage"/> containing the second source image.</param>
		/// <param name="destination">A <see cref="VisionImage"/> containing the result image.</param>
		public static void And(VisionImage sourceA, VisionImage sourceB, VisionImage destination)
		{
			// All three images are checked, because each is passed to the native call as a handle.
			if (sourceA == null)
				throw new ArgumentNullException("sourceA");
			sourceA.ThrowIfDisposed();

			if (sourceB == null)
				throw new ArgumentNullException("sourceB");
			sourceB.ThrowIfDisposed();

			if (destination == null)
				throw new ArgumentNullException("destination");
			destination.ThrowIfDisposed();

			// The destination comes first, followed by the two operands.
			InternalUtilities.ThrowError(VisionDll.imaqAnd(destination._image, sourceA._image, sourceB._image));
		}

		/// <summary>
		/// Performs a bitwise AND operation between the pixel values of an image and a constant.
		/// </summary>
		/// <param name="source">A <see cref="VisionImage"/> containing the source image.</param>
		/// <param name="value">A <see cref="PixelValue"/> containing the value to AND with the image pixel values.</param>
		/// <param name="destination">A <see cref="VisionImage"/> containing the result image.</param>
		public static void And(VisionImage source, PixelValue value, VisionImage destination)
		{
			if (source == null)
				throw new ArgumentNullException("source");
			source.ThrowIfDisposed();

			if (destination == null)
				throw new ArgumentNullException("destination");
			destination.ThrowIfDisposed();

			// The constant must match the source image's pixel type before its native form is
			// passed. A mismatch throws here, before any native work is done.
			source.ThrowIfWrongType(value);

			// Only the native representation of the constant, CVI_PixValue, crosses into the
			// native library.
			InternalUtilities.ThrowError(VisionDll.imaqAndConstant(destination._image, source._image, value.CVI_PixValue));
		}
		#endregion

		#region Compare

		/// <summary>
		/// Performs a pixel-by-pixel comparison between two images. 
		/// The comparison is specified by the comparison function parameter.
		/// </summary>
		/// <param name="sourceA">A <see cref="VisionImage"/> containing the first source image.</param>
		/// <param name="sourceB">A <see cref="VisionImage"/> containing the second source image.</param>
		/// <param name="destination">A <see cref="VisionImage"/> containing the result image.</param>
		/// <param name="comparisonFunction">A <see cref="ComparisonFunction"/> constant indicating the operation to perform a comparison between two images.</param>
		public static void Compare(VisionImage sourceA, VisionImage sourceB, VisionImage destination, ComparisonFunction comparisonFunction)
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

			// The comparison function is passed through unchanged, so any value outside the enum
			// is reported by the native status.
			InternalUtilities.ThrowError(VisionDll.imaqCompare(destination._image, sourceA._image, sourceB._image, comparisonFunction));
		}

		/// <summary>
		/// Performs a pixel-by-pixel comparison between an image and a constant. 
		/// The comparison is specified by the comparison function parameter.
		/// </summary>
		/// <param name="source">A <see cref="VisionImage"/> containing the source image.</param>
		/// <param name="value">A <see cref="PixelValue"/> containing the value to use as a comparide with the image pixel values.</param>
		/// <param name="destination">A <see cref="VisionImage"/> containing the result image.</param>
		/// <param name="comparisonFunction">A <see cref="ComparisonFunction"/> constant indicating the operation to perform a comparison between two images.</param>
		public static void Compare(VisionImage source, PixelValue value, VisionImage destination, ComparisonFunction comparisonFunction)
		{
			if (source == null)
				throw new ArgumentNullException("source");
			source.ThrowIfDisposed();

			if (destination == null)
				throw new ArgumentNullException("destination");
			destination.ThrowIfDisposed();

			// The constant's type must match the source image before the comparison is made.
			source.ThrowIfWrongType(value);

			InternalUtilities.ThrowError(VisionDll.imaqCompareConstant(destination._image, source._image, value.CVI_PixValue, comparisonFunction));
		}
		#endregion

		#region LogicalDifference

		/// <summary>
		/// Performs a bitwise XOR operation between two images.
		/// </summary>
		/// <param name="sourceA">A <see cref="VisionImage"/> containing the first source image.</param>
		/// <param name="sourceB">A <see cref="VisionImage"/> containing the second source image.</param>
		/// <param name="destination">A <see cref="VisionImage"/> containing the result image.</param>
		public static void LogicalDifference(VisionImage sourceA, VisionImage sourceB, VisionImage destination)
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

			// This calls imaqLogicalDifference, the same name as this method.
			InternalUtilities.ThrowError(VisionDll.imaqLogicalDifference(destination._image, sourceA._image, sourceB._image));
		}

		/// <summary>
		/// Performs a bitwise XOR operation between the pixel values of an image and a constant.
		/// </summary>
		/// <param name="source">A <see cref="VisionImage"/> containing the source image.</param>
		/// <param name="value">A <see cref="PixelValue"/> containing the value to XOR with the image pixel values.</param>
		/// <param name="destination">A <see cref="VisionImage"/> containing the result image.</param>
		public static void LogicalDifference(VisionImage source, PixelValue value, VisionImage destination)
		{
			if (source == null)
				throw new ArgumentNullException("source");
			source.ThrowIfDisposed();

			if (destination == null)
				throw new ArgumentNullException("destination");
			destination.ThrowIfDisposed();

			// The constant is checked against the source pixel type before it is marshalled.
			source.ThrowIfWrongType(value);

			InternalUtilities.ThrowError(VisionDll.imaqLogicalDifferenceConstant(destination._image, source._image, value.CVI_PixValue));
		}
		#endregion

		#region Nand

		/// <summary>
		/// Performs a bitwise NAND operation between two images.
		/// </summary>
		/// <param name="sourceA">A <see cref="VisionImage"/> containing the first source image.</param>
		/// <param name="sourceB">A <see cref="VisionImage"/> containing the second source image.</param>
		/// <param name="destination">A <see cref="VisionImage"/> containing the result image.</param>
		public static void Nand(VisionImage sourceA, VisionImage sourceB, VisionImage destination)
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

			InternalUtilities.ThrowError(VisionDll.imaqNand(destination._image, sourceA._image, sourceB._image));
		}

		/// <summary>
		/// Performs a bitwise NAND operation between the pixel values of an image and a constant.
		/// </summary>
		/// <param name="source">A <see cref="VisionImage"/> containing the source image.</param>
		/// <param name="value">A <see cref="PixelValue"/> containing the value to NAND with the image pixel values.</param>
		/// <param name="destination">A <see cref="VisionImage"/> containing the result image.</param>
		public static void Nand(VisionImage source, PixelValue value, VisionImage destination)
		{
			if (source == null)
				throw new ArgumentNullException("source");
			source.ThrowIfDisposed();

			if (destination == null)
				throw new ArgumentNullException("destination");
			destination.ThrowIfDisposed();

			// The constant must match the source image's pixel type.
			source.ThrowIfWrongType(value);

			InternalUtilities.ThrowError(VisionDll.imaqNandConstant(destination._image, source._image, value.CVI_PixValue));
		}
		#endregion

		#region Nor

		/// <summary>
		/// Performs a bitwise NOR operation between two images.
		/// </summary>
		/// <param name="sourceA">A <see cref="VisionImage"/> containing the first source image.</param>
		/// <param name="sourceB">A <see cref="VisionImage"/> containing the second source image.</param>
		/// <param name="destination">A <see cref="VisionImage"/> containing the result image.</param>
		public static void Nor(VisionImage sourceA, VisionImage sourceB, VisionImage destination)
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

			InternalUtilities.ThrowError(VisionDll.imaqNor(destination._image, sourceA._image, sourceB._image));
		}

		/// <summary>
		/// Performs a bitwise NOR operation between the pixel values of an image and a constant.
		/// </summary>
		/// <param name="source">A <see cref="VisionImage"/> containing the source image.</param>
		/// <param name="value">A <see cref="PixelValue"/> containing the value to NOR with the image pixel values.</param>
		/// <param name="destination">A <see cref="VisionImage"/> containing the result image.</param>
		public static void Nor(VisionImage source, PixelValue value, VisionImage destination)
		{
			if (source == null)
				throw new ArgumentNullException("source");
			source.ThrowIfDisposed();

			if (destination == null)
				throw new ArgumentNullException("destination");
			destination.ThrowIfDisposed();

			// The constant must match the source image's pixel type.
			source.ThrowIfWrongType(value);

			InternalUtilities.ThrowError(VisionDll.imaqNorConstant(destination._image, source._image, value.CVI_PixValue));
		}
		#endregion

		#region Or
		/// <summary>
		/// Performs a bitwise OR operation between two images.
		/// </summary>
		/// <param name="sourceA">A <see cref="VisionImage"/> containing the first source image.</param>
		/// <param name="sourceB">A <see cref="VisionImage"/> containing the second source image.</param>
		/// <param name="destination">A <see cref="VisionImage"/> containing the result image.</param>
		public static void Or(VisionImage sourceA, VisionImage sourceB, VisionImage destination)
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

			InternalUtilities.ThrowError(VisionDll.imaqOr(destination._image, sourceA._image, sourceB._image));
		}

		/// <summary>
		/// Performs a bitwise OR operation between the pixel values of an image and a constant.
		/// </summary>
		/// <param name="source">A <see cref="VisionImage"/> containing the source image.</param>
		/// <param name="value">A <see cref="PixelValue"/> containing the value to OR with the image pixel values.</param>
		/// <param name="destination">A <see cref="VisionImage"/> containing the result image.</param>
		public static void Or(VisionImage source, PixelValue value, VisionImage destination)
		{
			if (source == null)
				throw new ArgumentNullException("source");
			source.ThrowIfDisposed();

			if (destination == null)
				throw new ArgumentNullException("destination");
			destination.ThrowIfDisposed();

			// The constant must match the source image's pixel type.
			source.ThrowIfWrongType(value);

			InternalUtilities.ThrowError(VisionDll.imaqOrConstant(destination._image, source._image, value.CVI_PixValue));
		}
		#endregion

		#region Xnor

		/// <summary>
		/// Performs a bitwise NXOR (exclusive NOR) operation between two images.
		/// </summary>
		/// <param name="sourceA">A <see cref="VisionImage"/> containing the first source image.</param>
		/// <param name="sourceB">A <see cref="VisionImage"/> containing the second source image.</param>
		/// <param name="destination">A <see cref="VisionImage"/> containing the result image.</param>
		public static void Xnor(VisionImage sourceA, VisionImage sourceB, VisionImage destination)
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

			InternalUtilities.ThrowError(VisionDll.imaqXnor(destination._image, sourceA._image, sourceB._image));
		}

		/// <summary>
		/// Performs a bitwise NXOR (exclusive NOR) operation between the pixel values of an image and a constant.
		/// </summary>
		/// <param name="source">A <see cref="VisionImage"/> containing the source image.</param>
		/// <param name="value">A <see cref="PixelValue"/> containing the value to NXOR with the image pixel values.</param>
		/// <param name="destination">A <see cref="VisionImage"/> containing the result image.</param>
		public static void Xnor(VisionImage source, PixelValue value, VisionImage destination)
		{
			if (source == null)
				throw new ArgumentNullException("source");
			source.ThrowIfDisposed();

			if (destination == null)
				throw new ArgumentNullException("destination");
			destination.ThrowIfDisposed();

			// The constant must match the source image's pixel type.
			source.ThrowIfWrongType(value);

			InternalUtilities.ThrowError(VisionDll.imaqXnorConstant(destination._image, source._image, value.CVI_PixValue));
		}
		#endregion

		#region Xor

		/// <summary>
		/// Performs a bitwise XOR (exclusive OR) operation between two images.
		/// </summary>
		/// <param name="sourceA">A <see cref="VisionImage"/> containing the first source image.</param>
		/// <param name="sourceB">A <see cref="VisionImage"/> containing the second source image.</param>
		/// <param name="destination">A <see cref="VisionImage"/> containing the result image.</param>
		public static void Xor(VisionImage sourceA, VisionImage sourceB, VisionImage destination)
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

			InternalUtilities.ThrowError(VisionDll.imaqXor(destination._image, sourceA._image, sourceB._image));
		}

		/// <summary>
		/// Performs a bitwise XOR (exclusive OR) operation between the pixel values of an image and a constant.
		/// </summary>
		/// <param name="source">A <see cref="VisionImage"/> containing the source image.</param>
		/// <param name="value">A <see cref="PixelValue"/> containing the value to XOR with the image pixel values.</param>
		/// <param name="destination">A <see cref="VisionImage"/> containing the result image.</param>
		public static void Xor(VisionImage source, PixelValue value, VisionImage destination)
		{
			if (source == null)
				throw new ArgumentNullException("source");
			source.ThrowIfDisposed();

			if (destination == null)
				throw new ArgumentNullException("destination");
			destination.ThrowIfDisposed();

			// The constant must match the source image's pixel type.
			source.ThrowIfWrongType(value);

			InternalUtilities.ThrowError(VisionDll.imaqXorConstant(destination._image, source._image, value.CVI_PixValue));
		}
		#endregion

		#region ParticleFilter

		/// <summary>
		/// Filters particles based on their characteristics such as area and center of mass. 
		/// If a particle has values within the specified ranges for all criteria, 
		/// it is written to the destination image.
		/// </summary>
		/// <param name="source">A <see cref="VisionImage"/> containing the source image.</param>
		/// <param name="destination">A <see cref="VisionImage"/> containing the destination image.</param>
		/// <param name="criteria">A <see cref="System.Collections.ObjectModel.Collection{ParticleFilterCriteria}"/> containing the criteria to look for in the particles.</param>
		/// <returns>The number of particles that pass the filter.</returns>
		public static int ParticleFilter(VisionImage source, VisionImage destination, System.Collections.ObjectModel.Collection<ParticleFilterCriteria> criteria)
		{
			// A freshly built options object supplies the default filter behaviour, and no ROI is
			// used.
			ParticleFilterOptions options = new ParticleFilterOptions();
			return ParticleFilter(source, destination, criteria, options, null);
		}

		/// <summary>
		/// Filters particles based on their characteristics such as area and center of mass. 
		/// If a particle has values within the specified ranges for all criteria, 
		/// it is written to the destination image.
		/// </summary>
		/// <param name="source">A <see cref="VisionImage"/> containing the source image.</param>
		/// <param name="destination">A <see cref="VisionImage"/> containing the destination image.</param>
		/// <param name="criteria">A <see cref="System.Collections.ObjectModel.Collection{ParticleFilterCriteria}"/> containing the criteria to look for in the particles.</param>
		/// <param name="options">A <see cref="ParticleFilterOptions"/> containing the options to use for the filtering.</param>
		/// <returns>The number of particles that pass the filter.</returns>
		public static int ParticleFilter(VisionImage source, VisionImage destination, System.Collections.ObjectModel.Collection<ParticleFilterCriteria> criteria, ParticleFilterOptions options)
		{
			// The ROI defaults to null, so the whole image is processed.
			return ParticleFilter(source, destination, criteria, options, null);
		}

		/// <summary>
		/// Filters particles based on their characteristics such as area and center of mass.
		/// If a particle has values within the specified ranges for all criteria, 
		/// it is written to the destination image.
		/// </summary>
		/// <param name="source">A <see cref="VisionImage"/> containing the source image.</param>
		/// <param name="destination">A <see cref="VisionImage"/> containing the destination image.</param>
		/// <param name="criteria">A <see cref="System.Collections.ObjectModel.Collection{ParticleFilterCriteria}"/> containing the criteria to look for in the particles.</param>
		/// <param name="options">A <see cref="ParticleFilterOptions"/> containing the options to use for the filtering.</param>
		/// <param name="roi">A <see cref="Roi"/> to select which regions to process within the image.</param>
		/// <returns>The number of particles that pass the filter.</returns>
		public static int ParticleFilter(VisionImage source, VisionImage destination, System.Collections.ObjectModel.Collection<ParticleFilterCriteria> criteria, ParticleFilterOptions options, Roi roi)
		{
			if (source == null)
				throw new ArgumentNullException("source");
			source.ThrowIfDisposed();

			if (destination == null)
				throw new ArgumentNullException("destination");
			destination.ThrowIfDisposed();

			// The criteria are converted to an array below, so null is rejected here. An empty
			// collection gives a count of zero.
			if (criteria == null)
				throw new ArgumentNullException("criteria");

			// The options are dereferenced during conversion, so null is rejected here rather than
			// failing later.
			if (options == null)
				throw new ArgumentNullException("options");

			// A null ROI is allowed. Only a disposed one is rejected.
			Roi.ThrowIfNonNullAndDisposed(roi);
			IntPtr imaqRoi = Roi.GetIntPtr(roi);

			// The array length passed below is the number of criteria the native code reads, so
			// the array and the count always agree.
			CVI_ParticleFilterCriteria2[] cviCriteria = InternalUtilities.ConvertCollectionToArray<ParticleFilterCriteria, CVI_ParticleFilterCriteria2>(criteria);

			CVI_ParticleFilterOptions2 cviOptions = new CVI_ParticleFilterOptions2();

			// The options are copied into their native struct and passed by ref to the native
			// call.
			cviOptions.ConvertFromExternal(options);

			int particles;

			// The count of passing particles is read only after ThrowError has accepted the native
			// status.
			InternalUtilities.ThrowError(VisionDll.imaqParticleFilter4(destination._image, source._image, cviCriteria, cviCriteria.Length, ref cviOptions, imaqRoi, out particles));

			return particles;
		}
		#endregion

		#region ParticleMeasurements

		/// <summary>
		/// Computes the specified measurements on the particles in the image.
		/// </summary>
		/// <param name="image">A <see cref="VisionImage"/> containing the source image.</param>
		/// <param name="measurements">A <see cref="System.Collections.ObjectModel.Collection{MeasurementType}"/> containing the measurements to apply to the image.</param>
		/// <returns>The measurements found on the image.</returns>
		public static ParticleMeasurementsReport ParticleMeasurements(VisionImage image, System.Collections.ObjectModel.Collection<MeasurementType> measurements)
		{
			// The defaults are eight-way connectivity and pixel calibration mode.
			return ParticleMeasurements(image, measurements, Connectivity.Connectivity8, ParticleMeasurementsCalibrationMode.Pixel);
		}

		/// <summary>
		/// Computes the specified measurements on the particles in the image.
		/// </summary>
		/// <param name="image">A <see cref="VisionImage"/> containing the source image.</param>
		/// <param name="measurements">A <see cref="System.Collections.ObjectModel.Collection{MeasurementType}"/> containing the measurements to apply to the image.</param>
		/// <param name="connectivity">A <see cref="Connectivity"/> constant indicating whether connectivity uses four pixels or eight pixels.</param>
		/// <returns>The measurements found on the image.</returns>
		public static ParticleMeasurementsReport ParticleMeasurements(VisionImage image, System.Collections.ObjectModel.Collection<MeasurementType> measurements, Connectivity connectivity)
		{
			// Pixel calibration mode is the default when only the connectivity is given.
			return ParticleMeasurements(image, measurements, connectivity, ParticleMeasurementsCalibrationMode.Pixel);
		}

		#endregion
	}
}
