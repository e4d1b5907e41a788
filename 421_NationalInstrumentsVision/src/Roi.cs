// Written for the build: the region of interest that the vision operations take, which no part declares. The
// contours are kept here; the native library gets a copy of them (_roi) when a call needs it, and a call that
// changes that copy is followed by PointerUpdated, which reads the contours back.
using System;
using System.Collections.ObjectModel;
using System.Runtime.InteropServices;
using NationalInstruments.Vision.Internal;

namespace NationalInstruments.Vision
{
    /// <summary>One contour of a <see cref="Roi"/>: a shape.</summary>
    [Serializable]
    public sealed class Contour
    {
        private readonly Shape _shape;

        /// <summary>
        /// Roi.Add wraps each shape in a new Contour, and the contour holds the shape by reference,
        /// so later changes to that shape's properties show through Shape.
        /// </summary>
        internal Contour(Shape shape)
        {
            _shape = shape;
        }

        public Shape Shape
        {
            get { return _shape; }
        }
    }

    /// <summary>A region of interest: a list of contours.</summary>
    public sealed class Roi : IDisposable
    {
        /// <summary>
        /// _contours is the authoritative list and _nativeRoi a native copy of it; _nativeCurrent
        /// says whether that copy still matches the list, so a read of _roi after Add or Clear
        /// rebuilds it.
        /// </summary>
        private readonly Collection<Contour> _contours = new Collection<Contour>();
        private IntPtr _nativeRoi;
        private bool _nativeCurrent;
        private bool _disposed;

        public Roi()
        {
        }

        /// <summary>
        /// A null shape is wrapped in a one-element array, so it reaches Add and fails there with
        /// ArgumentNullException for "shape", not "shapes".
        /// </summary>
        public Roi(Shape shape)
            : this(new Shape[] { shape })
        {
        }

        public Roi(Shape[] shapes)
        {
            if (shapes == null)
            {
                throw new ArgumentNullException("shapes");
            }
            // Each shape goes through Add, so a null element throws at its position after the
            // shapes before it were added.
            foreach (Shape shape in shapes)
            {
                Add(shape);
            }
        }

        /// <summary>Copies the contours of another ROI.</summary>
        public Roi(Roi roi)
        {
            if (roi == null)
            {
                throw new ArgumentNullException("roi");
            }
            roi.ThrowIfDisposed();
            // The same Contour objects go into the new list, so both ROIs hold the same shape
            // instances; _nativeCurrent starts false, so this ROI builds its own native copy on
            // first use.
            foreach (Contour contour in roi._contours)
            {
                _contours.Add(contour);
            }
        }

        /// <summary>Copies the contours of a native ROI, which stays the caller's.</summary>
        internal Roi(IntPtr roi)
        {
            // Only the contours are taken: the pointer isn't kept, and with _nativeCurrent still
            // false the first read of _roi writes a native copy that this ROI owns and disposes.
            ReadContours(roi);
        }

        public int Count
        {
            get
            {
                ThrowIfDisposed();
                return _contours.Count;
            }
        }

        public Contour this[int index]
        {
            get
            {
                ThrowIfDisposed();
                // An index outside 0 to Count - 1 throws ArgumentOutOfRangeException from the
                // collection.
                return _contours[index];
            }
        }

        public Contour Add(Shape shape)
        {
            if (shape == null)
            {
                throw new ArgumentNullException("shape");
            }
            ThrowIfDisposed();
            Contour contour = new Contour(shape);
            _contours.Add(contour);
            // The native copy is only marked stale here and rebuilt on the next read of _roi, so
            // several Adds in a row cost one rebuild.
            _nativeCurrent = false;
            return contour;
        }

        public void Clear()
        {
            ThrowIfDisposed();
            _contours.Clear();
            // Clearing marks the copy stale too, so the next _roi read replaces the native ROI
            // with an empty one.
            _nativeCurrent = false;
        }

        /// <summary>The native copy of the contours, written when the contours changed since the last call.</summary>
        internal IntPtr _roi
        {
            get
            {
                ThrowIfDisposed();
                if (!_nativeCurrent)
                {
                    WriteContours();
                }
                return _nativeRoi;
            }
        }

        /// <summary>The native ROI of an ROI, or a null pointer for no ROI.</summary>
        internal static IntPtr GetIntPtr(Roi roi)
        {
            // A null ROI maps to a null pointer, so callers can pass an optional ROI straight
            // through; ThrowIfNonNullAndDisposed is the matching check.
            return roi == null ? IntPtr.Zero : roi._roi;
        }

        /// <summary>Reads the contours back after a native call changed the native copy.</summary>
        internal void PointerUpdated()
        {
            ThrowIfDisposed();
            // Expects that _roi was read for the native call that changed the copy, so _nativeRoi
            // exists; after the read-back the list and the copy agree, hence the flag is set true.
            ReadContours(_nativeRoi);
            _nativeCurrent = true;
        }

        internal void ThrowIfDisposed()
        {
            if (_disposed)
            {
                throw new ObjectDisposedException(GetType().Name);
            }
        }

        internal static void ThrowIfNonNullAndDisposed(Roi roi)
        {
            if (roi != null)
            {
                roi.ThrowIfDisposed();
            }
        }

        private void WriteContours()
        {
            // The first write creates the native ROI; later writes build a new one and dispose the
            // old one only after the new one passed ThrowError, so a failed create leaves the
            // previous copy in place.
            if (_nativeRoi == IntPtr.Zero)
            {
                _nativeRoi = VisionDllCommon.imaqCreateROI();
                Utilities.ThrowError(_nativeRoi);
            }
            else
            {
                // The native copy is rebuilt: a new one replaces the old.
                IntPtr fresh = VisionDllCommon.imaqCreateROI();
                Utilities.ThrowError(fresh);
                VisionDllCommon.imaqDispose(_nativeRoi);
                _nativeRoi = fresh;
            }
            foreach (Contour contour in _contours)
            {
                Utilities.ThrowError(AddNativeContour(_nativeRoi, contour.Shape));
            }
            // Set only after every contour was added, so if ThrowError throws partway the flag
            // stays false and the next read of _roi rebuilds from the start.
            _nativeCurrent = true;
        }

        private static int AddNativeContour(IntPtr roi, Shape shape)
        {
            CVI_Point point = new CVI_Point();
            CVI_Rectangle rectangle = new CVI_Rectangle();
            if (shape is PointContour)
            {
                point.ConvertFromExternal((PointContour)shape);
                return VisionDllCommon.imaqAddPointContour(roi, point);
            }
            if (shape is LineContour)
            {
                LineContour line = (LineContour)shape;
                CVI_Point end = new CVI_Point();
                point.ConvertFromExternal(line.Start);
                end.ConvertFromExternal(line.End);
                return VisionDllCommon.imaqAddLineContour(roi, point, end);
            }
            // OvalContour derives from RectangleContour, so it has to be tested before it; with
            // the order swapped every oval would be added as a rectangle.
            if (shape is OvalContour)
            {
                rectangle.ConvertFromExternal((OvalContour)shape);
                return VisionDllCommon.imaqAddOvalContour(roi, rectangle);
            }
            if (shape is RectangleContour)
            {
                rectangle.ConvertFromExternal((RectangleContour)shape);
                return VisionDllCommon.imaqAddRectContour(roi, rectangle);
            }
            if (shape is AnnulusContour)
            {
                CVI_Annulus annulus = new CVI_Annulus();
                annulus.ConvertFromExternal((AnnulusContour)shape);
                return VisionDllCommon.imaqAddAnnulusContour(roi, annulus);
            }
            // Any shape not matched above is cast to PolygonContour, so a shape of another type
            // throws InvalidCastException here.
            Collection<PointContour> polygon = ((PolygonContour)shape).Points;
            CVI_Point[] points = Utilities.ConvertCollectionToArray<PointContour, CVI_Point>(polygon);
            return VisionDllCommon.imaqAddClosedContour(roi, points, points.Length);
        }

        private void ReadContours(IntPtr roi)
        {
            // The list is cleared first, so the result is exactly the native ROI's contours in its
            // order; a count of 0 leaves this ROI empty.
            _contours.Clear();
            int count = VisionDllCommon.imaqGetContourCount(roi);
            Utilities.ThrowError();
            for (int i = 0; i < count; i++)
            {
                // The info block is freed in the finally block below even when ToShape throws, so
                // a failing contour doesn't leave its native description behind.
                IntPtr infoPointer = VisionDllCommon.imaqGetContourInfo(roi, i);
                Utilities.ThrowError(infoPointer);
                CVI_ContourInfo info = Utilities.ConvertIntPtrToStructure<CVI_ContourInfo>(infoPointer, false);
                try
                {
                    _contours.Add(new Contour(ToShape(info)));
                }
                finally
                {
                    VisionDllCommon.imaqDispose(infoPointer);
                }
            }
        }

        // Points, lines, rectangles and ovals (top-left and bottom-right corners) and polygons come as their points;
        // an annulus comes as its own structure.
        private static Shape ToShape(CVI_ContourInfo info)
        {
            // An annulus is built from info.annulus and never reads the points array.
            if (info.type == CVI_ContourType.Annulus)
            {
                return info.annulus.ConvertToExternal();
            }
            // The cases below index points 0 and 1 directly, so a point contour needs at least one
            // entry and a line, rectangle or oval two.
            CVI_Point[] points = Utilities.ConvertIntPtrTo1DStructureArray<CVI_Point>(info.points, info.numPoints, false);
            switch (info.type)
            {
                case CVI_ContourType.Point:
                    return points[0].ConvertToExternal();
                case CVI_ContourType.Line:
                    return new LineContour(points[0].ConvertToExternal(), points[1].ConvertToExternal());
                case CVI_ContourType.Rectangle:
                    // Width and height come from the corner difference: corners (10, 20) and (40,
                    // 60) give RectangleContour(10, 20, 30, 40); ovals are read the same way.
                    return new RectangleContour(points[0].x, points[0].y, points[1].x - points[0].x, points[1].y - points[0].y);
                case CVI_ContourType.Oval:
                    return new OvalContour(points[0].x, points[0].y, points[1].x - points[0].x, points[1].y - points[0].y);
                // Polygons and any other contour type end here and become a PolygonContour through
                // all numPoints points.
                default:
                    Collection<PointContour> polygon = new Collection<PointContour>();
                    foreach (CVI_Point point in points)
                    {
                        polygon.Add(point.ConvertToExternal());
                    }
                    return new PolygonContour(polygon);
            }
        }

        public void Dispose()
        {
            if (!_disposed)
            {
                // _disposed is set first and a second Dispose does nothing; the contour list isn't
                // cleared, but Count, the indexer, Add, Clear and _roi throw
                // ObjectDisposedException from now on.
                _disposed = true;
                if (_nativeRoi != IntPtr.Zero)
                {
                    VisionDllCommon.imaqDispose(_nativeRoi);
                    _nativeRoi = IntPtr.Zero;
                }
            }
        }
    }
}
