using System;

namespace NationalInstruments.Internal.Uixml
{
    /// <summary>
    /// Implements the visitor pattern for <see cref="RangeInfo"/> instances
    /// </summary>
    public class RangeInfoVisitor<RetType>
    {
        /// <summary>
        /// Gets or sets the method to use for dispatching
        /// </summary>
        public Func<AttributeListRangeInfo, RetType> AttributeListRangeInfoCase { get; set; }

        /// <summary>
        /// Gets or sets the method to use for dispatching
        /// </summary>
        public Func<BitsetRangeInfo, RetType> BitsetRangeInfoCase { get; set; }

        /// <summary>
        /// Gets or sets the method to use for dispatching
        /// </summary>
        public Func<DelimitedListRangeInfo, RetType> DelimitedListRangeInfoCase { get; set; }

        /// <summary>
        /// Gets or sets the method to use for dispatching
        /// </summary>
        public Func<ConstOptionsRangeInfo, RetType> ConstOptionsRangeInfoCase { get; set; }

        /// <summary>
        /// Gets or sets the method to use for dispatching
        /// </summary>
        public Func<MinMaxRangeInfo, RetType> MinMaxRangeInfoCase { get; set; }

        /// <summary>
        /// Gets or sets the method to use for dispatching
        /// </summary>
        public Func<RetType> DefaultCase { get; set; }

        /// <summary>
        /// Visit the specified range info
        /// </summary>
        public virtual RetType OnAttributeListRangeInfoCase(AttributeListRangeInfo info)
        {
            // Each case falls back to OnDefaultCase when its delegate is unset, so a visitor only
            // needs to set the cases it handles.
            if (AttributeListRangeInfoCase != null)
            {
                return AttributeListRangeInfoCase(info);
            }

            // Subclasses that override OnDefaultCase change the fallback for every unset case at
            // once.
            return OnDefaultCase();
        }

        /// <summary>
        /// Visit the specified range info
        /// </summary>
        public virtual RetType OnBitsetRangeInfoCase(BitsetRangeInfo info)
        {
            if (BitsetRangeInfoCase != null)
            {
                return BitsetRangeInfoCase(info);
            }

            return OnDefaultCase();
        }

        /// <summary>
        /// Visit the specified range info
        /// </summary>
        public virtual RetType OnDelimitedListRangeInfoCase(DelimitedListRangeInfo info)
        {
            if (DelimitedListRangeInfoCase != null)
            {
                return DelimitedListRangeInfoCase(info);
            }

            return OnDefaultCase();
        }

        /// <summary>
        /// Visit the specified range info
        /// </summary>
        public virtual RetType OnConstOptionsRangeInfoCase(ConstOptionsRangeInfo info)
        {
            if (ConstOptionsRangeInfoCase != null)
            {
                return ConstOptionsRangeInfoCase(info);
            }

            return OnDefaultCase();
        }

        /// <summary>
        /// Visit the specified range info
        /// </summary>
        public virtual RetType OnMinMaxRangeInfoCase(MinMaxRangeInfo info)
        {
            if (MinMaxRangeInfoCase != null)
            {
                return MinMaxRangeInfoCase(info);
            }
         
            return OnDefaultCase();
        }

        /// <summary>
        ///  Default case for the visitor
        /// </summary>
        public virtual RetType OnDefaultCase()
        {
            if (DefaultCase != null)
            {
                return DefaultCase();
            }

            // With neither a specific nor a default handler, the result is default(RetType): null
            // for reference types, zero or false for value types.
            return default(RetType);
        }
    }
}
