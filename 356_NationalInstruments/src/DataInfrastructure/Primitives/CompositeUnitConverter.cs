using System;
using NationalInstruments.Internal;
using NationalInstruments.Restricted;

namespace NationalInstruments.DataInfrastructure.Primitives
{
    /// <summary>
    /// Two way <see cref="IUnitConverter{TData}"/> are created using two <see cref="UnitConverter"/> objects.
    /// </summary>
    /// <typeparam name="TData">Type of data to be converted.</typeparam>
    [Serializable]
    public sealed class CompositeUnitConverter<TData> : IUnitConverter<TData>
    {
        private const string LogCategory = "Composite Unit Converter";
        /// <summary>
        /// _fromConverter converts From to To, and _toConverter converts back, from To to From.
        /// </summary>
        private readonly IUnitConverter<TData> _fromConverter;
        private readonly IUnitConverter<TData> _toConverter;

        /// <summary>
        /// Creates a unit converter from fromConverter and toConverter.
        /// </summary>
        /// <param name="fromConverter">Unit converter to convert from.</param>
        /// <param name="toConverter">Unit converter to convert to.</param>
        public CompositeUnitConverter(IUnitConverter<TData> fromConverter, IUnitConverter<TData> toConverter)
        {
            fromConverter.NotNull(nameof(fromConverter));
            // The two converters must be mirror images: the first's From must equal the second's
            // To, and the first's To must equal the second's From.
            toConverter.NotNull(nameof(toConverter)).Satisfies(
                (fromConverter.From == toConverter.To) && (toConverter.From == fromConverter.To),
                "Converters must support complimentary units.");

            _fromConverter = fromConverter;
            _toConverter = toConverter;

            // A converter that cannot convert is still accepted; only a warning is logged.
            if (!FromConverter.CanConvert)
            {
                Log.Warning(LogCategory, "Given '{0}' to '{1}' converter returns false for CanConvert: {2}", From, To, FromConverter);
            }

            if (!ToConverter.CanConvert)
            {
                Log.Warning(LogCategory, "Given '{0}' to '{1}' converter returns false for CanConvert: {2}", To, From, ToConverter);
            }
        }

        /// <summary>
        /// Gets the unit converter from unit.
        /// </summary>
        public IUnitConverter<TData> FromConverter
        {
            get { return _fromConverter; }
        }

        /// <summary>
        /// Gets the unit converter to unit.
        /// </summary>
        public IUnitConverter<TData> ToConverter
        {
            get { return _toConverter; }
        }

        #region IUnitConverter<TData> Members

        /// <inheritdoc />
        public Unit From
        {
            get { return FromConverter.From; }
        }

        /// <inheritdoc />
        public Unit To
        {
            // Both units come from FromConverter, so To is the reverse converter's From.
            get { return FromConverter.To; }
        }

        /// <inheritdoc />
        public bool CanConvert
        {
            get { return FromConverter.CanConvert; }
        }

        /// <inheritdoc />
        public bool CanConvertBack
        {
            get { return ToConverter.CanConvert; }
        }

        /// <inheritdoc />
        public bool TryConvert(TData value, out TData result)
        {
            return FromConverter.TryConvert(value, out result);
        }

        /// <inheritdoc />
        public bool TryConvertBack(TData value, out TData result)
        {
            // The reverse direction uses ToConverter's forward TryConvert, since ToConverter
            // converts from To back to From.
            return ToConverter.TryConvert(value, out result);
        }

        #endregion

        /// <summary>
        /// Gets a formatted string describing the <see cref="CompositeUnitConverter{TData}"/>
        /// </summary>
        /// <returns>Formatted string describing the converter.</returns>
        public override string ToString()
        {
            return "CompositeUnitConverter<{0}>: From={1}, To={2}".FormatWithCurrentCulture(typeof(TData).Name, From, To);
        }
    }
}
