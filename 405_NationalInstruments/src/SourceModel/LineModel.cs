using System;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.SourceModel
{
    // Written new: a line shape drawn from one point to another (341's system hardware arrow is one; the designer's
    // z-order rules leave lines out). Its bounds are the box the two points span.

    /// <summary>
    /// A shape that is a line between two points.
    /// </summary>
    public abstract class LineModel : ShapeModel
    {
        /// <summary>The thickness of the line's stroke.</summary>
        public static readonly PropertySymbol StrokeThicknessSymbol = ExposePropertySymbol<LineModel>(nameof(StrokeThickness), 1f, PropertySerializers.FloatSerializer);

        /// <summary>The name of the placement helper that places a new line (by drawing it).</summary>
        public static readonly PropertySymbol PlacementHelperSymbol = ExposePropertySymbol<LineModel>(nameof(PlacementHelper), string.Empty, PropertySerializers.StringSerializer);

        /// <summary>The name of the shape builder that draws the line.</summary>
        public static readonly PropertySymbol ShapeBuilderSymbol = ExposePropertySymbol<LineModel>(nameof(ShapeBuilder), string.Empty, PropertySerializers.StringSerializer);

        /// <summary>Initializes a new line.</summary>
        protected LineModel()
        {
        }

        /// <summary>Gets or sets the thickness of the line's stroke.</summary>
        public float StrokeThickness
        {
            get => ImmediateValueOrDefault<float>(StrokeThicknessSymbol);
            set => SetOrReplaceImmediateValue(StrokeThicknessSymbol, value);
        }

        /// <summary>Gets or sets the name of the placement helper that places a new line.</summary>
        public string PlacementHelper
        {
            get => ImmediateValueOrDefault<string>(PlacementHelperSymbol);
            set => SetOrReplaceImmediateValue(PlacementHelperSymbol, value);
        }

        /// <summary>Gets or sets the name of the shape builder that draws the line.</summary>
        public string ShapeBuilder
        {
            get => ImmediateValueOrDefault<string>(ShapeBuilderSymbol);
            set => SetOrReplaceImmediateValue(ShapeBuilderSymbol, value);
        }

        /// <summary>
        /// Lays the line from its head to its tail: its bounds become the box the two points span.
        /// </summary>
        /// <param name="headCoordinate">The head of the line.</param>
        /// <param name="tailCoordinate">The tail of the line.</param>
        public virtual void UpdateArrowGeometry(SMPoint headCoordinate, SMPoint tailCoordinate)
        {
            Left = Math.Min(headCoordinate.X, tailCoordinate.X);
            Top = Math.Min(headCoordinate.Y, tailCoordinate.Y);
            Width = Math.Abs(headCoordinate.X - tailCoordinate.X);
            Height = Math.Abs(headCoordinate.Y - tailCoordinate.Y);
        }
    }
}
