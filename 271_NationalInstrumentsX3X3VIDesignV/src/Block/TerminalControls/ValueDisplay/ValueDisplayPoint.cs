using System;
using NationalInstruments.SourceModel.Modeling.Parsing;

namespace NationalInstruments.X3.X3VI.Design.View.Block.TerminalControls.ValueDisplay
{
    /// <summary>
    /// Matches one value. A point's value that does not parse as its type throws, and the parser falls back to a
    /// static definition; a terminal value that does not parse matches no point.
    /// </summary>
    public abstract class ValueDisplayPoint : ValueDisplayEntry
    {
        protected ValueDisplayPoint(string value, string imageSuffix)
            : base(imageSuffix)
        {
            StringValue = value;
        }

        /// <summary>
        /// Gets the point's value as the definition writes it.
        /// </summary>
        public string StringValue { get; private set; }

        /// <summary>
        /// Gets or sets the name the configuration list shows for the point.
        /// </summary>
        public string DisplayName { get; set; }

        /// <summary>
        /// Gets or sets whether the configuration list shows the point without its image.
        /// </summary>
        public bool IgnoreImageInAdorner { get; set; }

        /// <summary>
        /// Returns whether the serialized value is the point's value.
        /// </summary>
        public abstract bool Contains(string value);

        public override bool Matches(string value, bool wired)
        {
            return Contains(value);
        }
    }

    /// <summary>
    /// A point whose value is parsed as <typeparamref name="T"/> with the X3 serialization rules.
    /// </summary>
    public abstract class ValueDisplayPoint<T> : ValueDisplayPoint where T : IEquatable<T>
    {
        protected ValueDisplayPoint(string value, string imageSuffix)
            : base(value, imageSuffix)
        {
            ParsedValue = Parse(value);
        }

        public T ParsedValue { get; private set; }

        protected abstract T Parse(string value);

        protected abstract bool TryParse(string value, out T result);

        public override bool Contains(string value)
        {
            T parsed;
            return value != null && TryParse(value, out parsed) && parsed.Equals(ParsedValue);
        }
    }

    public class ValueDisplayPointDouble : ValueDisplayPoint<double>
    {
        public ValueDisplayPointDouble(string value, string imageSuffix)
            : base(value, imageSuffix)
        {
        }

        protected override double Parse(string value)
        {
            return X3Serialization.ParseDouble(value);
        }

        protected override bool TryParse(string value, out double result)
        {
            return X3Serialization.TryParseDouble(value, out result);
        }
    }

    public class ValueDisplayPointInt : ValueDisplayPoint<int>
    {
        public ValueDisplayPointInt(string value, string imageSuffix)
            : base(value, imageSuffix)
        {
        }

        protected override int Parse(string value)
        {
            return X3Serialization.ParseInt32(value);
        }

        protected override bool TryParse(string value, out int result)
        {
            return X3Serialization.TryParseInt32(value, out result);
        }
    }

    public class ValueDisplayPointBoolean : ValueDisplayPoint<bool>
    {
        public ValueDisplayPointBoolean(string value, string imageSuffix)
            : base(value, imageSuffix)
        {
        }

        protected override bool Parse(string value)
        {
            return X3Serialization.ParseBoolean(value);
        }

        protected override bool TryParse(string value, out bool result)
        {
            return X3Serialization.TryParseBoolean(value, out result);
        }
    }

    /// <summary>
    /// A text point: the text is compared as it stands, case included.
    /// </summary>
    public class ValueDisplayPointString : ValueDisplayPoint
    {
        public ValueDisplayPointString(string value, string imageSuffix)
            : base(value, imageSuffix)
        {
        }

        public override bool Contains(string value)
        {
            return string.Equals(value, StringValue, StringComparison.Ordinal);
        }
    }
}
