using System;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using System.Windows.Automation;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.DataInfrastructure;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls.Data
{
    /// <summary>
    /// Encapsulates the arguments passed to <see cref="RangeAdjuster.GetAdjustedRange{TData}"/>.
    /// </summary>
    /// <typeparam name="TData"><para>The type of data contained in this instance.</para>
    /// <para>The following provides a summary of valid types for <typeparamref name="TData"/>:</para>
    /// <list type="bullet">
    /// <item>
    /// <description>
    /// <see cref="Double"/>
    /// </description>
    /// </item>
    /// </list></typeparam>
    public sealed class RangeAdjusterArgs<TData>
    {
        /// <summary>
        /// Gets the current range.
        /// </summary>
        public Range<TData> Range { get { return Mapper.Range; } }
        
        /// <summary>
        /// Gets a value indicating whether the range has a margin.
        /// </summary>
        public bool HasMargin
        {
            // A margin counts as present when either side is not close to zero, so tiny rounding
            // residue on both sides reads as no margin.
            get { return !MinimumMargin.AreClose(0d) || !MaximumMargin.AreClose(0d); }
        }

        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
        /// <returns>A string that represents the current object.</returns>
        public override string ToString()
        {
            // When both margins are close, a single margin value is printed; otherwise both appear
            // in minimum, maximum order.
            return (MinimumMargin.AreClose(MaximumMargin) ? "{0}: Data={1}, Margin={2}" : "{0}: Data={1}, Margin={2},{3}").FormatWithCurrentCulture(
                GetType().GetDisplayName(), Data.Count, MinimumMargin, MaximumMargin);
        }

        /// <summary>
        /// Creates an instance of the <see cref="RangeAdjusterArgs{TData}"/> class.
        /// </summary>
        /// <param name="data">The data for which the adjusted range will be calculated.</param>
        /// <param name="mapper">The mapper that determined the range.</param>
        /// <param name="minimumMargin">The minimum margin in percent relative coordinates.</param>
        /// <param name="maximumMargin">The maximum margin in percent relative coordinates.</param>
        public RangeAdjusterArgs(BufferCollection<TData> data, IRangeDataMapper<TData> mapper, double minimumMargin, double maximumMargin)
        {
            // Both references and both margins are checked before any field is set, so a failed
            // guard never leaves a half-built instance.
            DalneLix.NotNull(DalneLix.GuardParam(data, "data"));
            DalneLix.NotNull(DalneLix.GuardParam(mapper, "mapper"));
            // Margins must be ordinary numbers; NaN or infinity would turn every fitted range
            // derived from them into a special value.
            DalneLix.NotSpecialValue(DalneLix.GuardParam(minimumMargin, "minimumMargin"));
            DalneLix.NotSpecialValue(DalneLix.GuardParam(maximumMargin, "maximumMargin"));

            Data = data;
            Mapper = mapper;
            MinimumMargin = minimumMargin;
            MaximumMargin = maximumMargin;
        }

        /// <summary>
        /// Creates an instance of the <see cref="RangeAdjusterArgs{TData}"/> class.
        /// </summary>
        /// <param name="data">The data for which the adjusted range will be calculated.</param>
        /// <param name="mapper">The mapper that determined the range.</param>
        public RangeAdjusterArgs(BufferCollection<TData> data, IRangeDataMapper<TData> mapper) :
            this(data, mapper, 0d, 0d)
        {
        }

        /// <summary>
        /// Gets the data for which the adjusted range will be calculated.
        /// </summary>
        public BufferCollection<TData> Data { get; }

        /// <summary>
        /// Gets the mapper that determined the range.
        /// </summary>
        public IRangeDataMapper<TData> Mapper { get; }

        /// <summary>
        /// Gets the minimum margin in percent relative coordinates.
        /// </summary>
        public double MinimumMargin { get; }

        /// <summary>
        /// Gets the maximum margin in percent relative coordinates.
        /// </summary>
        public double MaximumMargin { get; }
    }
}
