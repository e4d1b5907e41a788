using System;
using System.Collections;
using System.Drawing.Design;
using System.Drawing;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Security.Permissions;
using NationalInstruments.Restricted;
using NationalInstruments.UI.Converters;

namespace NationalInstruments.UI
{
    /// <summary>
    /// Implements an abstract base class that adjusts positions for points.
    /// </summary>
    [Serializable]
    [Editor("NationalInstruments.UI.Internal.Design.PointAlignmentEditor, NationalInstruments.UI.Design, Version=19.0.45.49154, Culture=neutral, PublicKeyToken=4febd62461bf11a4", typeof(UITypeEditor))]
    [TypeConverter(typeof(PointAlignmentConverter))]
    public abstract class PointAlignment :
        Alignment
    {
        // The singletons corresponding to instances of each derived class
        private static PointAlignment _auto;
        /// <summary>
        /// Each field is filled the first time its property is read and then reused. The check and
        /// the assignment are not locked, so concurrent first reads can build separate instances.
        /// </summary>
        private static PointAlignment _bottomCenter;
        private static PointAlignment _bottomLeft;
        private static PointAlignment _bottomRight;
        private static PointAlignment _middleCenter;
        private static PointAlignment _middleLeft;
        private static PointAlignment _middleRight;
        private static PointAlignment _topLeft;
        private static PointAlignment _topRight;
        private static PointAlignment _topCenter;
        private static PointAlignment _none;

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the PointAlignment class.
        /// </summary>
        protected PointAlignment()
        {
        }

        #endregion
        #region Properties        
        /// <summary>
        /// Gets the Type of this class.
        /// </summary>
        /// <value>The Type of this class.</value>
        public sealed override Type UnderlyingType
        {
            get
            {
                // Sealed so that every derived alignment reports PointAlignment as its type,
                // including the private ones.
                return typeof(PointAlignment);
            }
        }

        /// <summary>
        /// Gets a PointAlignment object that represents a new auto alignment.
        /// </summary>
        /// <value>A PointAlignment object that represents a new auto alignment.</value>
        public static PointAlignment Auto
        {
            get
            {
                if (_auto == null)
                {
                    _auto = new AutoAlignment();
                }
                return _auto;
            }
        }

        /// <summary>
        /// Gets a PointAlignment object that represents a new bottom-center alignment.
        /// </summary>
        /// <value>A PointAlignment object that represents a new bottom-center alignment.</value>
        public static PointAlignment BottomCenter
        {
            get
            {
                if (_bottomCenter == null)
                {
                    // The string passed here becomes the Name of the alignment.
                    _bottomCenter = new XYPositionAlignment("BottomCenter", XPosition.Center, YPosition.Bottom);
                }
                return _bottomCenter;
            }
        }

        /// <summary>
        /// Gets a PointAlignment object that represents a new bottom-left alignment.
        /// </summary>
        /// <value>A PointAlignment object that represents a new bottom-left alignment.</value>
        public static PointAlignment BottomLeft
        {
            get
            {
                if (_bottomLeft == null)
                {
                    _bottomLeft = new XYPositionAlignment("BottomLeft", XPosition.Left, YPosition.Bottom);
                }
                return _bottomLeft;
            }
        }

        /// <summary>
        /// Gets a PointAlignment object that represents a new bottom-right alignment.
        /// </summary>
        /// <value>A PointAlignment object that represents a new bottom-right alignment.</value>
        public static PointAlignment BottomRight
        {
            get
            {
                if (_bottomRight == null)
                {
                    _bottomRight = new XYPositionAlignment("BottomRight", XPosition.Right, YPosition.Bottom);
                }
                return _bottomRight;
            }
        }

        /// <summary>
        /// Gets a PointAlignment object that represents a new middle-center alignment.
        /// </summary>
        /// <value>A PointAlignment object that represents a new middle-center alignment.</value>
        public static PointAlignment MiddleCenter
        {
            get
            {
                if (_middleCenter == null)
                {
                    _middleCenter = new XYPositionAlignment("MiddleCenter", XPosition.Center, YPosition.Middle);
                }
                return _middleCenter;
            }
        }

        /// <summary>
        /// Gets a PointAlignment object that represents a new middle-left alignment.
        /// </summary>
        /// <value>A PointAlignment object that represents a new middle-left alignment.</value>
        public static PointAlignment MiddleLeft
        {
            get
            {
                if (_middleLeft == null)
                {
                    _middleLeft = new XYPositionAlignment("MiddleLeft", XPosition.Left, YPosition.Middle);
                }
                return _middleLeft;
            }
        }

        /// <summary>
        /// Gets a PointAlignment object that represents a new middle-right alignment.
        /// </summary>
        /// <value>A PointAlignment object that represents a new middle-right alignment.</value>
        public static PointAlignment MiddleRight
        {
            get
            {
                if (_middleRight == null)
                {
                    _middleRight = new XYPositionAlignment("MiddleRight", XPosition.Right, YPosition.Middle);
                }
                return _middleRight;
            }
        }

        /// <summary>
        /// Gets a PointAlignment object that represents a new top-left alignment.
        /// </summary>
        /// <value>A PointAlignment object that represents a new top-left alignment.</value>
        public static PointAlignment TopLeft
        {
            get
            {
                if (_topLeft == null)
                {
                    _topLeft = new XYPositionAlignment("TopLeft", XPosition.Left, YPosition.Top);
                }
                return _topLeft;
            }
        }

        /// <summary>
        /// Gets a PointAlignment object that represents a new top-right alignment.
        /// </summary>
        /// <value>A PointAlignment object that represents a new top-right alignment.</value>
        public static PointAlignment TopRight
        {
            get
            {
                if (_topRight == null)
                {
                    _topRight = new XYPositionAlignment("TopRight", XPosition.Right, YPosition.Top);
                }
                return _topRight;
            }
        }

        /// <summary>
        /// Gets a PointAlignment object that represents a new top-center alignment.
        /// </summary>
        /// <value>A PointAlignment object that represents a new top-center alignment.</value>
        public static PointAlignment TopCenter
        {
            get
            {
                if (_topCenter == null)
                {
                    _topCenter = new XYPositionAlignment("TopCenter", XPosition.Center, YPosition.Top);
                }
                return _topCenter;
            }
        }

        /// <summary>
        /// Gets a PointAlignment object that represents a new no alignment.
        /// </summary>		
        /// <value>A PointAlignment object that represents a new no alignment.</value>
        public static PointAlignment None
        {
            get
            {
                if (_none == null)
                {
                    _none = new NoneAlignment();
                }
                return _none;
            }
        }
        #endregion

        #region Implementations

        /// <summary>
        /// A class that has no alignment to a reference point.
        /// </summary>
        private class NoneAlignment : PointAlignment
        {
            #region Properties

            /// <summary>
            /// Gets the name of this type of alignment.
            /// </summary>
            /// <value>The name of this type of alignment.</value>
            public override string Name
            {
                get
                {
                    return "None";
                }
            }
            #endregion

            #region Methods

            /// <summary>
            /// Adjusts the position of the item in the context such that the reference point
            /// and the item are aligned in some manner.
            /// </summary>
            /// <param name="context">The context object of the item being adjusted.</param>
            /// <param name="args">The input arguments.</param>
            /// <returns>The adjusted position.</returns>
            public override PointF AdjustPosition(object context, AlignmentArgs args)
            {
                // args is not null-checked here, unlike the other alignments, so a null argument
                // throws a NullReferenceException.
                return args.ReferencePoint;
            }
            #endregion
        }

        /// <summary>
        /// A derived class for performing position alignment for specified x 
        /// and y position alignment for a given point.
        /// </summary>
        private class XYPositionAlignment : PointAlignment
        {
            private string _name;
            private XPosition _xPosition;
            private YPosition _yPosition;

            #region Constructors

            /// <summary>
            /// Initializes a new instance of the XYPositionAlignment class.
            /// </summary>
            /// <param name="name">Alignment name.</param>
            /// <param name="xPosition">Horizontal alignment position.</param>
            /// <param name="yPosition">Vertical alignment position.</param>
            public XYPositionAlignment(string name, XPosition xPosition, YPosition yPosition)
            {
                _name = name;
                _xPosition = xPosition;
                _yPosition = yPosition;
            }
            #endregion

            #region Properties

            /// <summary>
            /// Gets the name of this type of alignment.
            /// </summary>
            /// <value>The name of this type of alignment.</value>
            public override string Name
            {
                get { return _name; }
            }
            #endregion

            #region Methods
            /// <summary>
            /// Adjusts the position of the item in the context such that the reference point
            /// and the item are aligned in some manner.
            /// </summary>
            /// <param name="context">The context object of the item being adjusted.</param>
            /// <param name="args">The input arguments.</param>
            /// <returns>The adjusted position.</returns>
            public override PointF AdjustPosition(object context, AlignmentArgs args)
            {
                if (args == null)
                {
                    throw ExceptionBuilderBase.ArgumentNull("args");
                }

                return AdjustPositionImpl(context, args);
            }

            private PointF AdjustPositionImpl(object context, AlignmentArgs args)
            {
                PointF referencePoint = args.ReferencePoint;
                SizeF itemSize = args.ItemSize;
                float x = 0;
                float y = 0;

                switch (_xPosition)
                {
                    case XPosition.Left:
                        // Left puts the item wholly left of the point, with its right edge XOffset
                        // before it. For example, with the point at 100, width 30 and offset 5, x
                        // = 65.
                        x = referencePoint.X - itemSize.Width - args.XOffset;
                        break;
                    case XPosition.Center:
                        // Centering ignores XOffset.
                        x = referencePoint.X - itemSize.Width / 2;
                        break;
                    case XPosition.Right:
                        x = referencePoint.X + args.XOffset;
                        break;
                }

                switch (_yPosition)
                {
                    case YPosition.Top:
                        // Top puts the item wholly above the point, with its bottom edge YOffset
                        // above it.
                        y = referencePoint.Y - itemSize.Height - args.YOffset;
                        break;
                    case YPosition.Middle:
                        // Middle ignores YOffset.
                        y = referencePoint.Y - itemSize.Height / 2;
                        break;
                    case YPosition.Bottom:
                        y = referencePoint.Y + args.YOffset;
                        break;
                }

                return new PointF(x, y);
            }
            #endregion
        }

        /// <summary>
        /// A derived class for performing auto alignment for a given point.
        /// </summary>
        private class AutoAlignment : PointAlignment
        {
            private class QuadrantInfo : IComparable
            {
                private Alignment _alignment;
                private RectangleF _bounds;
                private float _area;

                public QuadrantInfo(Alignment alignment, RectangleF bounds)
                {
                    _alignment = alignment;
                    _bounds = bounds;
                    // Abs keeps the area non-negative when the point lies past an edge and a width
                    // or height is negative.
                    _area = Math.Abs(_bounds.Width * _bounds.Height);
                }

                public Alignment Alignment
                {
                    get { return _alignment; }
                }

                public float Area
                {
                    get { return _area; }
                }

                /// <summary>
                /// Larger areas sort first, so after Sort the roomiest quadrant is at index 0.
                /// Anything that is not a QuadrantInfo compares as -1.
                /// </summary>
                public int CompareTo(object obj)
                {
                    int nResult = -1;
                    QuadrantInfo info = obj as QuadrantInfo;
                    if (info != null)
                    {
                        if (this.Area > info.Area)
                        {
                            nResult = -1;
                        }
                        else if (this.Area == info.Area)
                        {
                            nResult = 0;
                        }
                        else
                        {
                            nResult = 1;
                        }
                    }
                    return nResult;
                }
            }

            #region Properties

            /// <summary>
            /// Gets the name of this type of alignment.
            /// </summary>
            /// <value>The name of this type of alignment.</value>
            public override string Name
            {
                get
                {
                    return "Auto";
                }
            }
            #endregion

            #region Methods


            /// <summary>
            /// Adjusts the position of the item in the context such that the reference point
            /// and the item are aligned in some manner.
            /// </summary>
            /// <param name="context">The context object of the item being adjusted.</param>
            /// <param name="args">The input arguments.</param>
            /// <returns>The adjusted position.</returns>
            public override PointF AdjustPosition(object context, AlignmentArgs args)
            {
                if (args == null)
                {
                    throw ExceptionBuilderBase.ArgumentNull("args");
                }

                PointF resultPoint = PointF.Empty;

                // A context may implement the service itself or hand it out as a service provider;
                // the direct interface is tried first.
                IAutoAlignmentService autoAlignmentService = context as IAutoAlignmentService;
                if (autoAlignmentService == null)
                {
                    IServiceProvider serviceProvider = context as IServiceProvider;
                    if (serviceProvider != null)
                    {
                        autoAlignmentService = serviceProvider.GetService(typeof(IAutoAlignmentService)) as IAutoAlignmentService;
                    }
                }

                if (autoAlignmentService != null)
                {
                    resultPoint = autoAlignmentService.AdjustPosition(context, args);
                }
                else if (((RectangleF)args.ContextBounds).Contains(args.ReferencePoint))
                {
                    resultPoint = AdjustPositionImpl(context, args);
                }
                else
                {
                    resultPoint = BoundsAlignment.Auto.AdjustPosition(context, args);
                }

                return resultPoint;
            }

            private static PointF AdjustPositionImpl(object context, AlignmentArgs args)
            {
                Alignment alignment = GetAlignment(context, args);
                return alignment.AdjustPosition(context, args);
            }

            private static Alignment GetAlignment(object context, AlignmentArgs args)
            {
                PointF referencePoint = args.ReferencePoint;
                Rectangle contextBounds = args.ContextBounds;

                // These are the distances from the point to each edge, and they size the four
                // quadrants around it.
                float dy1 = referencePoint.Y - contextBounds.Top;
                float dy2 = contextBounds.Bottom - referencePoint.Y;
                float dx1 = referencePoint.X - contextBounds.Left;
                float dx2 = contextBounds.Right - referencePoint.X;

                ArrayList list = new ArrayList();
                // This order also settles ties. ArrayList.Sort is not stable, so which of two
                // equal-area quadrants wins is not fixed by this order.
                list.Add(new QuadrantInfo(TopRight, new RectangleF(referencePoint.X, (float)contextBounds.Top, dx2, dy1)));
                list.Add(new QuadrantInfo(TopLeft, new RectangleF((float)contextBounds.Left, (float)contextBounds.Top, dx1, dy1)));
                list.Add(new QuadrantInfo(BottomLeft, new RectangleF((float)contextBounds.Left, referencePoint.Y, dx1, dy2)));
                list.Add(new QuadrantInfo(BottomRight, new RectangleF(referencePoint.X, referencePoint.Y, dx2, dy2)));
                list.Sort();

                // The label goes toward the quadrant with the most room. For example, a point near
                // the bottom-left corner picks TopRight.
                return ((QuadrantInfo)list[0]).Alignment;
            }
            #endregion
        }

        /// <summary>
        /// The X positions of an alignment.
        /// </summary>
        private enum XPosition
        {
            /// <summary>
            /// The left edge is aligned to the reference point.
            /// </summary>
            Left,

            /// <summary>
            /// The center is aligned to the reference point.
            /// </summary>
            Center,

            /// <summary>
            /// The right edge is aligned to the reference point.
            /// </summary>
            Right
        }

        /// <summary>
        /// The Y positions of an alignment.
        /// </summary>
        private enum YPosition
        {
            /// <summary>
            /// The top edge is aligned to the reference point.
            /// </summary>
            Top,

            /// <summary>
            /// The middle is aligned to the reference point.
            /// </summary>
            Middle,

            /// <summary>
            /// The bottom edge is aligned to the reference point.
            /// </summary>
            Bottom
        }
        #endregion
    }
}
