using System;
using NationalInstruments.Restricted;

namespace NationalInstruments.DataInfrastructure.Primitives
{
    /// <summary>
    /// A converter that reverses the conversion of another converter.
    /// </summary>
    /// <typeparam name="TData">The data type that the converter converts.</typeparam>
    [Serializable]
    public sealed class ReversedUnitConverter<TData> : IUnitConverter<TData>
    {
        /// <summary>
        /// Every member forwards to this converter with directions swapped.
        /// </summary>
        private readonly IUnitConverter<TData> _converter;

        /// <summary>
        /// Initializes a new instance of the <see cref="ReversedUnitConverter{TData}"/> class.
        /// </summary>
        /// <param name="converter">The converter to reverse.</param>
        public ReversedUnitConverter(IUnitConverter<TData> converter)
        {
            // Rejected here so a null is not discovered later on first forwarding.
            converter.GuardParam(nameof(converter)).NotNull();

            this._converter = converter;
        }

        /// <summary>
        /// Gets the represented converter.
        /// </summary>
        public IUnitConverter<TData> Converter => this._converter;

        /// <summary>
        /// Gets the source unit type.
        /// </summary>
        public Unit From => this.Converter.To;

        /// <summary>
        /// Gets the target unit type.
        /// </summary>
        public Unit To => this.Converter.From;

        /// <summary>
        /// Gets a value indicating whether this instance is able to convert.
        /// </summary>
        /// <value>
        /// <see langword="true" /> if this instance is able to convert; otherwise, <see langword="false" />.
        /// </value>
        public bool CanConvert => this.Converter.CanConvertBack;

        /// <summary>
        /// Gets a value indicating whether this instance is able to convert back.
        /// </summary>
        /// <value>
        /// <see langword="true" /> if this instance is able to convert back; otherwise, <see langword="false" />.
        /// </value>
        public bool CanConvertBack => this.Converter.CanConvert;

        /// <summary>
        /// Tries to convert the value.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="result">The result if the conversion succeeds.</param>
        /// <returns>
        /// <see langword="true" /> if the conversion succeeds; otherwise, <see langword="false" />.
        /// </returns>
        public bool TryConvert(TData value, out TData result) => this.Converter.TryConvertBack(value, out result);

        /// <summary>
        /// Tries to convert the value back.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="result">The result if the conversion succeeds.</param>
        /// <returns>
        /// <see langword="true" /> if the conversion succeeds; otherwise, <see langword="false" />.
        /// </returns>
        public bool TryConvertBack(TData value, out TData result) => this.Converter.TryConvert(value, out result);

        /// <summary>
        /// Returns a <see cref="string" /> that represents this instance.
        /// </summary>
        /// <returns>
        /// A <see cref="string" /> that represents this instance.
        /// </returns>
        public override string ToString()
        {
            // Relies on the inner converter's ToString to describe what is reversed.
            return "Reversed " + this.Converter;
        }
    }
}
