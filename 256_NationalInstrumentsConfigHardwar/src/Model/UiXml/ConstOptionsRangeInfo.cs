using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.Config.Hardware.Model.UiXml
{
    /// <summary>
    /// Represents an options list for range info in the case where there's no actual set of choices
    /// until the user is presented with the set of choices.
    /// </summary>
    public class ConstOptionsRangeInfo : RangeInfo
    {
        /// <summary>
        /// Gets a value indicating whether the range is discrete.
        /// </summary>
        /// <value><c>true</c> if discrete; otherwise, <c>false</c>.</value>
        public override bool IsDiscrete
        {
            // Always discrete, because the options are a fixed list of choices.
            get { return true; }
        }

        /// <summary>
        /// Gets the options.
        /// </summary>
        public List<string> Options { get; internal set; }

        /// <summary>
        /// Visitor pattern for this no matter how many possible types of range info in the future.
        /// Compilers enforce checking all corner cases for every new type of range info.
        /// </summary>
        /// <typeparam name="RetType">Anything that comes out of visiting.</typeparam>
        /// <param name="visitor">The visitor.</param>
        /// <returns></returns>
        public override RetType Visit<RetType>(RangeInfoVisitor<RetType> visitor)
        {
            // Each range type sends itself to its own visitor method, so adding a range type means
            // adding a visitor case.
            return visitor.OnConstOptionsRangeInfoCase(this);
        }
    }
}
