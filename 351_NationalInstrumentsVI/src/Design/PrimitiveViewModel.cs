using System;
using System.Collections.Generic;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.VI;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Represents a view model of a primitive element in a VI block diagram.
    /// </summary>
    public sealed class PrimitiveViewModel : NodeViewModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PrimitiveViewModel"/> class.
        /// </summary>
        /// <param name="element">The primitive element.</param>
        public PrimitiveViewModel(Primitive element)
            : base(element)
        {
        }

        /// <summary>
        /// Gets the primitive.
        /// </summary>
        /// <value>The primitive.</value>
        internal Primitive Primitive
        {
            // The constructor only accepts a Primitive, so this cast holds for as long as Element
            // is the element the view model was built with.
            get { return (Primitive) Element; }
        }

        /// <summary>
        /// Gets the foreground resource URI.
        /// </summary>
        /// <value>The foreground resource URI.</value>
        protected override ResourceUri ForegroundUri
        {
            get
            {
                // The icon path is built from the XML element name, so it is checked against the
                // CLR type name first; a primitive whose XML name differs from its class name
                // trips this assertion and would likely point at an icon resource that doesn't
                // match its type.
                Log.AssertAreEqual(0xA5F76121u, Primitive.GetType().Name, Primitive.XmlElementName.LocalName,
                    "unexpected names");
                // The icon is resolved by name under Resources/Diagram/Nodes in the MocCommon
                // resource assembly, so every primitive needs an image there named exactly after
                // its XML element local name; for example, an element named Subtract loads
                // Resources/Diagram/Nodes/Subtract.
                return new ResourceUri(typeof (MocCommon.MocCommonResource),
                    "Resources/Diagram/Nodes/" + Primitive.XmlElementName.LocalName);
            }
        }

        /// <summary>
        /// Gets a collection of RenderData objects that represents the view of a node.
        /// </summary>
        public override IEnumerable<RenderData> RenderData
        {
            get
            {
                // A fresh visitor is made on every read of RenderData, so the background always
                // reflects the primitive's current concrete type and no shape is cached between
                // calls.
                BackgroundVisitor visitor = new BackgroundVisitor(this);
                // Double dispatch picks the most specific Visit override for the runtime type; any
                // primitive without its own override falls back to VisitPrimitive and gets the
                // standard rectangle.
                Primitive.AcceptVisitor(visitor);
                // Null here means the visited primitive wants no background at all, as Not does.
                NineGridData backgroundData = visitor.Background;

                var imageData = new ViewModelImageData(this)
                {
                    ImageUri = ForegroundUri
                };

                // The background comes first in the array so it is drawn beneath the icon; when
                // there is no background, only the icon is returned, as a one-element array.
                return backgroundData == null
                    ? new ViewModelImageData[] { imageData }
                    : new NineGridData[] { backgroundData, imageData };
            }
        }

        /// <summary>
        /// Visitor class for acquiring the different types of primitives.
        /// </summary>
        private sealed class BackgroundVisitor : VirtualInstrumentVisitor
        {
            /// <summary>
            /// The primitive viewmodel
            /// </summary>
            private readonly PrimitiveViewModel _viewModel;

            /// <summary>
            /// Initializes a new instance of the <see cref="BackgroundVisitor"/> class.
            /// </summary>
            /// <param name="viewModel">The view model.</param>
            public BackgroundVisitor(PrimitiveViewModel viewModel)
            {
                // The visitor keeps the view model because the StockAssets factories build the
                // shape for that particular node.
                _viewModel = viewModel;
            }

            /// <summary>
            /// Gets the background used to render the primitive.
            /// </summary>
            /// <value>
            /// The background.
            /// </value>
            public NineGridData Background { get; private set; }

            /// <inheritdoc />
            /// <exception cref="System.NotSupportedException">Always throws this exception.</exception>
            public override void VisitElement(Element element)
            {
                // Reached for any element type that has no more specific Visit override here, so
                // an element kind that isn't a primitive fails loudly instead of being drawn with
                // a guessed background.
                throw new NotSupportedException($"Unsupported type: {element.GetType()}");
            }

            /// <inheritdoc />
            public override void VisitPrimitive(Primitive primitive)
            {
                // The standard rectangular shape.
                Background = StockAssets.GetPrimitiveRectangle(_viewModel);
            }

            /// <inheritdoc />
            public override void VisitNot(Not not)
            {
                // No background; only the icon is rendered.
                Background = null;
            }

            /// <inheritdoc />
            public override void VisitSelect(Select select)
            {
                // The triangle shape.
                Background = GetStandardTriangleBackground();
            }

            /// <inheritdoc />
            public override void VisitAbsoluteValue(AbsoluteValue absoluteValue)
            {
                // The triangle shape.
                Background = GetStandardTriangleBackground();
            }

            /// <inheritdoc />
            public override void VisitAddArrayElements(AddArrayElements addArrayElements)
            {
                // The triangle shape.
                Background = GetStandardTriangleBackground();
            }

            /// <inheritdoc />
            public override void VisitAndArrayElements(AndArrayElements andArrayElements)
            {
                // The triangle shape.
                Background = GetStandardTriangleBackground();
            }

            /// <inheritdoc />
            public override void VisitComplexConjugate(ComplexConjugate complexConjugate)
            {
                // The triangle shape.
                Background = GetStandardTriangleBackground();
            }

            /// <inheritdoc />
            public override void VisitDecrement(Decrement decrement)
            {
                // The triangle shape.
                Background = GetStandardTriangleBackground();
            }

            /// <inheritdoc />
            public override void VisitDivide(Divide divide)
            {
                // The triangle shape.
                Background = GetStandardTriangleBackground();
            }

            /// <inheritdoc />
            public override void VisitIncrement(Increment increment)
            {
                // The triangle shape.
                Background = GetStandardTriangleBackground();
            }

            /// <inheritdoc />
            public override void VisitIsDecimalDigit(IsDecimalDigit isDecimalDigit)
            {
                // The triangle shape.
                Background = GetStandardTriangleBackground();
            }

            /// <inheritdoc />
            public override void VisitIsEmptyArray(IsEmptyArray isEmptyArray)
            {
                // The triangle shape.
                Background = GetStandardTriangleBackground();
            }

            /// <inheritdoc />
            public override void VisitIsEmptyStringOrPath(IsEmptyStringOrPath isEmptyStringOrPath)
            {
                // The triangle shape.
                Background = GetStandardTriangleBackground();
            }

            /// <inheritdoc />
            public override void VisitIsEqualTo0(IsEqualTo0 isEqualTo0)
            {
                // The triangle shape.
                Background = GetStandardTriangleBackground();
            }

            /// <inheritdoc />
            public override void VisitIsGreaterOrEqualTo0(IsGreaterOrEqualTo0 isGreaterOrEqualTo0)
            {
                // The triangle shape.
                Background = GetStandardTriangleBackground();
            }

            /// <inheritdoc />
            public override void VisitIsGreaterThan0(IsGreaterThan0 isGreaterThan0)
            {
                // The triangle shape.
                Background = GetStandardTriangleBackground();
            }

            /// <inheritdoc />
            public override void VisitIsHexadecimalDigit(IsHexadecimalDigit isHexadecimalDigit)
            {
                // The triangle shape.
                Background = GetStandardTriangleBackground();
            }

            /// <inheritdoc />
            public override void VisitIsLessOrEqualTo0(IsLessOrEqualTo0 isLessOrEqualTo0)
            {
                // The triangle shape.
                Background = GetStandardTriangleBackground();
            }

            /// <inheritdoc />
            public override void VisitIsLessThan0(IsLessThan0 isLessThan0)
            {
                // The triangle shape.
                Background = GetStandardTriangleBackground();
            }

            /// <inheritdoc />
            public override void VisitIsNotANumberOrPathOrRefnum(IsNotANumberOrPathOrRefnum isNotANumberOrPathOrRefnum)
            {
                // The triangle shape.
                Background = GetStandardTriangleBackground();
            }

            /// <inheritdoc />
            public override void VisitIsNotEqualTo0(IsNotEqualTo0 isNotEqualTo0)
            {
                // The triangle shape.
                Background = GetStandardTriangleBackground();
            }

            /// <inheritdoc />
            public override void VisitIsOctalDigit(IsOctalDigit isOctalDigit)
            {
                // The triangle shape.
                Background = GetStandardTriangleBackground();
            }

            /// <inheritdoc />
            public override void VisitIsPrintable(IsPrintable isPrintable)
            {
                // The triangle shape.
                Background = GetStandardTriangleBackground();
            }

            /// <inheritdoc />
            public override void VisitIsWhiteSpace(IsWhiteSpace isWhiteSpace)
            {
                // The triangle shape.
                Background = GetStandardTriangleBackground();
            }

            /// <inheritdoc />
            public override void VisitLexicalClass(LexicalClass lexicalClass)
            {
                // The triangle shape.
                Background = GetStandardTriangleBackground();
            }

            /// <inheritdoc />
            public override void VisitMultiplyArrayElements(MultiplyArrayElements multiplyArrayElements)
            {
                // The triangle shape.
                Background = GetStandardTriangleBackground();
            }

            /// <inheritdoc />
            public override void VisitNegate(Negate negate)
            {
                // The triangle shape.
                Background = GetStandardTriangleBackground();
            }

            /// <inheritdoc />
            public override void VisitOrArrayElements(OrArrayElements orArrayElements)
            {
                // The triangle shape.
                Background = GetStandardTriangleBackground();
            }

            /// <inheritdoc />
            public override void VisitPolarToComplex(PolarToComplex polarToComplex)
            {
                // The triangle shape.
                Background = GetStandardTriangleBackground();
            }

            /// <inheritdoc />
            public override void VisitReciprocal(Reciprocal reciprocal)
            {
                // The triangle shape.
                Background = GetStandardTriangleBackground();
            }

            /// <inheritdoc />
            public override void VisitRealAndImaginaryToComplex(
                RealAndImaginaryToComplex realAndImaginaryToComplex)
            {
                // The triangle shape.
                Background = GetStandardTriangleBackground();
            }

            /// <inheritdoc />
            public override void VisitRoundToNearest(RoundToNearest roundToNearest)
            {
                // The triangle shape.
                Background = GetStandardTriangleBackground();
            }

            /// <inheritdoc />
            public override void VisitRoundTowardNegativeInfinity(
                RoundTowardNegativeInfinity roundTowardNegativeInfinity)
            {
                // The triangle shape.
                Background = GetStandardTriangleBackground();
            }

            /// <inheritdoc />
            public override void VisitRoundTowardPositiveInfinity(
                RoundTowardPositiveInfinity roundTowardPositiveInfinity)
            {
                // The triangle shape.
                Background = GetStandardTriangleBackground();
            }

            /// <inheritdoc />
            public override void VisitScaleByPowerOf2(ScaleByPowerOf2 scaleByPowerOf2)
            {
                // The triangle shape.
                Background = GetStandardTriangleBackground();
            }

            /// <inheritdoc />
            public override void VisitSign(Sign sign)
            {
                // The triangle shape.
                Background = GetStandardTriangleBackground();
            }

            /// <inheritdoc />
            public override void VisitSquare(Square square)
            {
                // The triangle shape.
                Background = GetStandardTriangleBackground();
            }

            /// <inheritdoc />
            public override void VisitSquareRoot(SquareRoot squareRoot)
            {
                // The triangle shape.
                Background = GetStandardTriangleBackground();
            }

            /// <inheritdoc />
            public override void VisitSubtract(Subtract subtract)
            {
                // The triangle shape.
                Background = GetStandardTriangleBackground();
            }

            /// <summary>
            /// Returns the standard "Triangle" background.
            /// </summary>
            private NineGridData GetStandardTriangleBackground()
            {
                // Every triangle-shaped primitive goes through this one helper, so changing the
                // triangle asset or its settings here changes all of them at once.
                return StockAssets.GetPrimitiveTriangle(_viewModel);
            }

            /// <inheritdoc />
            public override void VisitBooleanArrayToNumber(BooleanArrayToNumber booleanArrayToNumber)
            {
                // The standard "Bullet" shape.
                Background = GetStandardBulletBackground();
            }

            /// <inheritdoc />
            public override void VisitBooleanTo0Or1(BooleanTo0Or1 booleanTo0Or1)
            {
                // The standard "Bullet" shape.
                Background = GetStandardBulletBackground();
            }

            /// <inheritdoc />
            public override void VisitCoerceToType(CoerceToType coerceToType)
            {
                // The standard "Bullet" shape.
                Background = GetStandardBulletBackground();
            }

            /// <inheritdoc />
            public override void VisitNumberToBooleanArray(NumberToBooleanArray numberToBooleanArray)
            {
                // The standard "Bullet" shape.
                Background = GetStandardBulletBackground();
            }

            /// <inheritdoc />
            public override void VisitReverseString(ReverseString reverseString)
            {
                // The standard "Bullet" shape.
                Background = GetStandardBulletBackground();
            }

            /// <inheritdoc />
            public override void VisitToLowerCase(ToLowerCase toLowerCase)
            {
                // The standard "Bullet" shape.
                Background = GetStandardBulletBackground();
            }

            /// <inheritdoc />
            public override void VisitToUpperCase(ToUpperCase toUpperCase)
            {
                // The standard "Bullet" shape.
                Background = GetStandardBulletBackground();
            }

            /// <inheritdoc />
            public override void VisitToDoublePrecisionComplex(ToDoublePrecisionComplex toDoublePrecisionComplex)
            {
                // The standard "Bullet" shape.
                Background = GetStandardBulletBackground();
            }

            /// <inheritdoc />
            public override void VisitToDoublePrecisionFloat(ToDoublePrecisionFloat toDoublePrecisionFloat)
            {
                // The standard "Bullet" shape.
                Background = GetStandardBulletBackground();
            }

            /// <inheritdoc />
            public override void VisitToSigned8BitInteger(ToSigned8BitInteger toSigned8BitInteger)
            {
                // The standard "Bullet" shape.
                Background = GetStandardBulletBackground();
            }

            /// <inheritdoc />
            public override void VisitToSigned16BitInteger(ToSigned16BitInteger toSigned16BitInteger)
            {
                // The standard "Bullet" shape.
                Background = GetStandardBulletBackground();
            }

            /// <inheritdoc />
            public override void VisitToSigned32BitInteger(ToSigned32BitInteger toSigned32BitInteger)
            {
                // The standard "Bullet" shape.
                Background = GetStandardBulletBackground();
            }

            /// <inheritdoc />
            public override void VisitToSigned64BitInteger(ToSigned64BitInteger toSigned64BitInteger)
            {
                // The standard "Bullet" shape.
                Background = GetStandardBulletBackground();
            }

            /// <inheritdoc />
            public override void VisitToSinglePrecisionComplex(ToSinglePrecisionComplex toSinglePrecisionComplex)
            {
                // The standard "Bullet" shape.
                Background = GetStandardBulletBackground();
            }

            /// <inheritdoc />
            public override void VisitToSinglePrecisionFloat(ToSinglePrecisionFloat toSinglePrecisionFloat)
            {
                // The standard "Bullet" shape.
                Background = GetStandardBulletBackground();
            }

            /// <inheritdoc />
            public override void VisitToUnsigned8BitInteger(ToUnsigned8BitInteger toUnsigned8BitInteger)
            {
                // The standard "Bullet" shape.
                Background = GetStandardBulletBackground();
            }

            /// <inheritdoc />
            public override void VisitToUnsigned16BitInteger(ToUnsigned16BitInteger toUnsigned16BitInteger)
            {
                // The standard "Bullet" shape.
                Background = GetStandardBulletBackground();
            }

            /// <inheritdoc />
            public override void VisitToUnsigned32BitInteger(ToUnsigned32BitInteger toUnsigned32BitInteger)
            {
                // The standard "Bullet" shape.
                Background = GetStandardBulletBackground();
            }

            /// <inheritdoc />
            public override void VisitToUnsigned64BitInteger(ToUnsigned64BitInteger toUnsigned64BitInteger)
            {
                // The standard "Bullet" shape.
                Background = GetStandardBulletBackground();
            }

            /// <inheritdoc />
            public override void VisitToTimestamp(ToTimestamp toTimestamp)
            {
                // The standard "Bullet" shape.
                Background = GetStandardBulletBackground();
            }

            /// <summary>
            /// Gets the standard "Bullet" background.
            /// </summary>
            private NineGridData GetStandardBulletBackground()
            {
                // The Bullet shape is a scalable rounded edge square.
                // However the assets we have are vector drawings that work best using its native proportions.
                // So we adjust the Bullet stretch to None and set its alignment to Center
                var viewData = StockAssets.GetPrimitiveBullet(_viewModel);
                // Without Stretch.None the nine-grid would stretch the vector bullet to fill the
                // node and distort its rounded corners; centring keeps the drawing in the middle
                // of the node at its native size.
                viewData.Stretch = System.Windows.Media.Stretch.None;
                viewData.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
                viewData.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                // A new object comes from GetPrimitiveBullet on each call, and the Stretch and
                // alignment changes are applied to it before it is handed back to the caller.
                return viewData;
            }

            /// <inheritdoc />
            public override void VisitArrayToCluster(ArrayToCluster arrayToCluster)
            {
                // The rectangle shape.
                Background = GetShortRectangleBackground();
            }

            /// <inheritdoc />
            public override void VisitClusterToArray(ClusterToArray clusterToArray)
            {
                // The rectangle shape.
                Background = GetShortRectangleBackground();
            }

            /// <inheritdoc />
            public override void VisitTypeCast(TypeCast typeCast)
            {
                // The rectangle shape.
                Background = GetShortRectangleBackground();
            }

            /// <summary>
            /// Gets the standard short rectangle background.
            /// </summary>
            private NineGridData GetShortRectangleBackground()
            {
                // ArrayToCluster, ClusterToArray and TypeCast use this shorter rectangle instead
                // of the standard one that VisitPrimitive assigns.
                return StockAssets.GetPrimitiveShortRectangle(_viewModel);
            }

            /// <inheritdoc />
            public override void VisitImplies(Implies implies)
            {
                // The small rectangle shape.
                Background = StockAssets.GetPrimitiveSmallRectangle(_viewModel);
                // The assets we have are vector drawings that work best using its native proportions.
                // So we adjust the stretch to None and set its alignment to Center
                Background.Stretch = System.Windows.Media.Stretch.None;
                // Background was assigned on the line above from GetPrimitiveSmallRectangle, and
                // these settings depend on it not being null. They keep the small vector rectangle
                // at its native size and centred, the same treatment the bullet shape gets.
                Background.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
                Background.VerticalAlignment = System.Windows.VerticalAlignment.Center;
            }
        }
    }
}
