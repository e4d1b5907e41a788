/*
 * Holds, as an immutable value, where one data dimension of a pipeline input comes from: its input
 * and dimension indices, source description, initial traits, scale, optional axis orientation and
 * data mapper. The scale is stored after ProxyExtensions.UnwrapObserver has been applied to it.
 */
using System.Windows.Controls;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Data;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.DataInfrastructure;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls.Internal
{
    internal struct PipelineDataDimensionInfo
    {
        public PipelineDataDimensionInfo(int inputIndex, int sourceDimension, DefaultDataItemDescription source, TraitSet initialTraits, IScale scale, Orientation? axisOrientation, IDataMapper dataMapper)
        {
            InputIndex = inputIndex;
            SourceDimension = sourceDimension;
            Source = source;
            InitialTraits = initialTraits;
            Scale = ProxyExtensions.UnwrapObserver(scale);
            AxisOrientation = axisOrientation;
            DataMapper = dataMapper;
        }
        
        public int InputIndex { get; }

        public int SourceDimension { get; }

        public DefaultDataItemDescription Source { get; }
        
        public TraitSet InitialTraits { get; }
        public IScale Scale { get; }
        public Orientation? AxisOrientation { get; }
        public IDataMapper DataMapper { get; }

        /// <summary>
        /// Reports "Invalid" when Source is null, as in a default instance. Otherwise it labels the
        /// scale by orientation, for example "[0] DataDimension[1]: Source=2, HorizontalAxis=...",
        /// or as "Scale=..." when no orientation is set.
        /// </summary>
        public override string ToString()
        {
            if (Source == null) return "Invalid";
            var scale = AxisOrientation.HasValue
                ? $"{AxisOrientation}Axis"
                : nameof(Scale);
            return CommonExtensions.FormatWithCurrentCulture(
                "[{0}] DataDimension[{1}]: Source={2}, {3}={4}",
                InputIndex, 
                SourceDimension, 
                Source.DataIndex, 
                scale, 
                Scale);
        }
    }
}
