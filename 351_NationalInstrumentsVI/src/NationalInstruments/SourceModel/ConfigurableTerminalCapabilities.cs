using System.Collections.Generic;
using System.Linq;
using NationalInstruments.DataTypes;

namespace NationalInstruments.SourceModel
{
    // Written new: what a configurable terminal's owner lets it configure (read by float-to-fixed conversion, the
    // type adorners and the configurable nodes): the type override kinds it takes, whether it may be inverted, and the
    // formulas of its full-range, full-precision output type.
    public sealed class ConfigurableTerminalCapabilities
    {
        /// <summary>A terminal that configures nothing.</summary>
        public static readonly ConfigurableTerminalCapabilities None = new ConfigurableTerminalCapabilities(Enumerable.Empty<TypeOverrideKind>(), false);

        /// <summary>A terminal that may only be inverted (e.g. an input of a growable Add).</summary>
        public static readonly ConfigurableTerminalCapabilities Invertible = new ConfigurableTerminalCapabilities(Enumerable.Empty<TypeOverrideKind>(), true);

        private ConfigurableTerminalCapabilities(IEnumerable<TypeOverrideKind> supportedTypeOverrideKinds, bool canInvert)
        {
            SupportedTypeOverrideKinds = supportedTypeOverrideKinds.ToList();
            CanInvert = canInvert;
        }

        /// <summary>Gets the ways the terminal's output type may be set, the preferred first.</summary>
        public IEnumerable<TypeOverrideKind> SupportedTypeOverrideKinds { get; }

        /// <summary>Gets whether the terminal's value may be inverted.</summary>
        public bool CanInvert { get; }

        /// <summary>Gets the formula of a real fixed-point output that keeps the full range and precision of its
        /// inputs.</summary>
        public FixedPointOutputFormula RealFullRangeAndPrecisionFormula { get; } = FixedPointOutputFormula.IdentityFormula;

        /// <summary>Gets the formula of a complex fixed-point output that keeps the full range and precision of its
        /// inputs.</summary>
        public FixedPointOutputFormula ComplexFullRangeAndPrecisionFormula { get; } = FixedPointOutputFormula.IdentityFormula;
    }
}
