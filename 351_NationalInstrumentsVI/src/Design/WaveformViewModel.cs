/*
 * Supplies diagram view models for the waveform versions of several primitives: absolute value,
 * add array elements, array subset and five comparisons against zero. Each class only wraps its
 * model type and draws it as two image layers, a stock primitive shape followed by a node-specific
 * glyph from the MocCommon resources. All use the triangle shape except array subset, which takes
 * a rectangle from StockAssets. Because RenderData is an iterator, each enumeration creates new
 * image data objects bound to this view model.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.MocCommon;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Built for WaveformAbsoluteValue models; the constructor adds nothing beyond the base node
    /// view model.
    /// </summary>
    internal class WaveformAbsoluteValueViewModel : NodeViewModel
    {
        public WaveformAbsoluteValueViewModel(WaveformAbsoluteValue model)
            : base(model)
        {
        }
        /// <summary>
        /// The suppressed rule concerns argument checks, and this getter takes no arguments; it
        /// builds its images from this view model alone.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "C# implicitly checks for null")]
        public override IEnumerable<RenderData> RenderData
        {
            // Two entries are yielded in a fixed order every time the property is enumerated.
            get
            {
                // The triangle comes from the platform framework resources and is yielded before
                // the glyph, so it is always the first entry callers see.
                yield return new ViewModelImageData(this) { ImageUri = new ResourceUri(typeof(PlatformFrameworkResourceKey), "Resources/Diagram/Stock_Primitive_Triangle") };
                // Only this glyph path differs between the triangle-based classes in this file.
                yield return new ViewModelImageData(this) { ImageUri = new ResourceUri(typeof(MocCommonResource), "Resources/Diagram/Nodes/AbsoluteValue") };
            }
        }
    }

    /// <summary>
    /// Takes only WaveformAddArrayElements models and pairs them with the add array elements glyph.
    /// </summary>
    internal class WaveformAddArrayElementsViewModel : NodeViewModel
    {
        public WaveformAddArrayElementsViewModel(WaveformAddArrayElements model)
            : base(model)
        {
        }
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "C# implicitly checks for null")]
        public override IEnumerable<RenderData> RenderData
        {
            get
            {
                yield return new ViewModelImageData(this) { ImageUri = new ResourceUri(typeof(PlatformFrameworkResourceKey), "Resources/Diagram/Stock_Primitive_Triangle") };
                yield return new ViewModelImageData(this) { ImageUri = new ResourceUri(typeof(MocCommonResource), "Resources/Diagram/Nodes/AddArrayElements") };
            }
        }
    }

    /// <summary>
    /// The one view model here whose base shape is a rectangle rather than the triangle.
    /// </summary>
    internal class WaveformArraySubsetViewModel : NodeViewModel
    {
        public WaveformArraySubsetViewModel(WaveformArraySubset model)
            : base(model)
        {
        }

        public override IEnumerable<RenderData> RenderData
        {
            get
            {
                // The rectangle comes from a StockAssets helper given this view model, instead of
                // a ViewModelImageData built inline.
                yield return StockAssets.GetPrimitiveRectangle(this);
                yield return new ViewModelImageData(this) { ImageUri = new ResourceUri(typeof(MocCommonResource), "Resources/Diagram/Nodes/ArraySubset") };
            }
        }
    }

    /// <summary>
    /// First of five comparison-with-zero view models; they differ only in their model type and
    /// glyph path.
    /// </summary>
    internal class WaveformIsEqualTo0ViewModel : NodeViewModel
    {
        public WaveformIsEqualTo0ViewModel(WaveformIsEqualTo0 model)
            : base(model)
        {
        }
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "C# implicitly checks for null")]
        public override IEnumerable<RenderData> RenderData
        {
            get
            {
                yield return new ViewModelImageData(this) { ImageUri = new ResourceUri(typeof(PlatformFrameworkResourceKey), "Resources/Diagram/Stock_Primitive_Triangle") };
                yield return new ViewModelImageData(this) { ImageUri = new ResourceUri(typeof(MocCommonResource), "Resources/Diagram/Nodes/IsEqualTo0") };
            }
        }
    }

    /// <summary>
    /// Pairs WaveformIsNotEqualTo0 models with the IsNotEqualTo0 glyph on the stock triangle.
    /// </summary>
    internal class WaveformIsNotEqualTo0ViewModel : NodeViewModel
    {
        public WaveformIsNotEqualTo0ViewModel(WaveformIsNotEqualTo0 model)
            : base(model)
        {
        }
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "C# implicitly checks for null")]
        public override IEnumerable<RenderData> RenderData
        {
            get
            {
                yield return new ViewModelImageData(this) { ImageUri = new ResourceUri(typeof(PlatformFrameworkResourceKey), "Resources/Diagram/Stock_Primitive_Triangle") };
                yield return new ViewModelImageData(this) { ImageUri = new ResourceUri(typeof(MocCommonResource), "Resources/Diagram/Nodes/IsNotEqualTo0") };
            }
        }
    }

    /// <summary>
    /// Pairs WaveformIsGreaterThan0 models with the IsGreaterThan0 glyph on the stock triangle.
    /// </summary>
    internal class WaveformIsGreaterThan0ViewModel : NodeViewModel
    {
        public WaveformIsGreaterThan0ViewModel(WaveformIsGreaterThan0 model)
            : base(model)
        {
        }
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "C# implicitly checks for null")]
        public override IEnumerable<RenderData> RenderData
        {
            get
            {
                yield return new ViewModelImageData(this) { ImageUri = new ResourceUri(typeof(PlatformFrameworkResourceKey), "Resources/Diagram/Stock_Primitive_Triangle") };
                yield return new ViewModelImageData(this) { ImageUri = new ResourceUri(typeof(MocCommonResource), "Resources/Diagram/Nodes/IsGreaterThan0") };
            }
        }
    }

    /// <summary>
    /// Pairs WaveformIsGreaterOrEqualTo0 models with the IsGreaterOrEqualTo0 glyph on the stock
    /// triangle.
    /// </summary>
    internal class WaveformIsGreaterOrEqualTo0ViewModel : NodeViewModel
    {
        public WaveformIsGreaterOrEqualTo0ViewModel(WaveformIsGreaterOrEqualTo0 model)
            : base(model)
        {
        }
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "C# implicitly checks for null")]
        public override IEnumerable<RenderData> RenderData
        {
            get
            {
                yield return new ViewModelImageData(this) { ImageUri = new ResourceUri(typeof(PlatformFrameworkResourceKey), "Resources/Diagram/Stock_Primitive_Triangle") };
                yield return new ViewModelImageData(this) { ImageUri = new ResourceUri(typeof(MocCommonResource), "Resources/Diagram/Nodes/IsGreaterOrEqualTo0") };
            }
        }
    }

    /// <summary>
    /// Pairs WaveformIsLessThan0 models with the IsLessThan0 glyph on the stock triangle.
    /// </summary>
    internal class WaveformIsLessThan0ViewModel : NodeViewModel
    {
        public WaveformIsLessThan0ViewModel(WaveformIsLessThan0 model)
            : base(model)
        {
        }
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "C# implicitly checks for null")]
        public override IEnumerable<RenderData> RenderData
        {
            get
            {
                yield return new ViewModelImageData(this) { ImageUri = new ResourceUri(typeof(PlatformFrameworkResourceKey), "Resources/Diagram/Stock_Primitive_Triangle") };
                yield return new ViewModelImageData(this) { ImageUri = new ResourceUri(typeof(MocCommonResource), "Resources/Diagram/Nodes/IsLessThan0") };
            }
        }
    }

    /// <summary>
    /// Pairs WaveformIsLessOrEqualTo0 models with the IsLessOrEqualTo0 glyph on the stock triangle.
    /// </summary>
    internal class WaveformIsLessOrEqualTo0ViewModel : NodeViewModel
    {
        public WaveformIsLessOrEqualTo0ViewModel(WaveformIsLessOrEqualTo0 model)
            : base(model)
        {
        }
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "C# implicitly checks for null")]
        public override IEnumerable<RenderData> RenderData
        {
            get
            {
                // As in every triangle-based class here, the triangle is yielded first and this
                // glyph second, from two different resource key types.
                yield return new ViewModelImageData(this) { ImageUri = new ResourceUri(typeof(PlatformFrameworkResourceKey), "Resources/Diagram/Stock_Primitive_Triangle") };
                yield return new ViewModelImageData(this) { ImageUri = new ResourceUri(typeof(MocCommonResource), "Resources/Diagram/Nodes/IsLessOrEqualTo0") };
            }
        }
    }
}
