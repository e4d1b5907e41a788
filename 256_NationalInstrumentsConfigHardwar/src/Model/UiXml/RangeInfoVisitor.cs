using System;

namespace NationalInstruments.Config.Hardware.Model.UiXml
{
    /// <summary>
    /// Range info visitor
    /// </summary>
    /// <typeparam name="RetType">Visitor function return type</typeparam>
    public class RangeInfoVisitor<RetType>
    {
        /// <summary>
        /// Gets or sets AttributeListRangeInfoCase function
        /// </summary>
        public Func<AttributeListRangeInfo, RetType> AttributeListRangeInfoCase { get; set; }

        /// <summary>
        /// Gets or sets BitsetRangeInfoCase function
        /// </summary>
        public Func<BitsetRangeInfo, RetType> BitsetRangeInfoCase { get; set; }

        /// <summary>
        /// Gets or sets DelimitedListRangeInfoCase function
        /// </summary>
        public Func<DelimitedListRangeInfo, RetType> DelimitedListRangeInfoCase { get; set; }

        /// <summary>
        /// Gets or sets ConstOptionsRangeInfoCase function
        /// </summary>
        public Func<ConstOptionsRangeInfo, RetType> ConstOptionsRangeInfoCase { get; set; }

        /// <summary>
        /// Gets or sets MinMaxRangeInfoCase function
        /// </summary>
        public Func<MinMaxRangeInfo, RetType> MinMaxRangeInfoCase { get; set; }

        /// <summary>
        /// Gets or sets DefaultCase function
        /// </summary>
        public Func<RetType> DefaultCase { get; set; }

        /// <summary>
        /// Invokes the specified AttributeListRangeInfoCase function
        /// </summary>
        /// <param name="info">AttributeListRangeInfo to use</param>
        /// <returns>Function return type</returns>
        public virtual RetType OnAttributeListRangeInfoCase(AttributeListRangeInfo info)
        {
            // Each On...Case method invokes its delegate when one is set, and falls back to
            // OnDefaultCase otherwise. All of them are virtual, so a subclass can override a case
            // instead of setting its delegate.
            if (AttributeListRangeInfoCase != null)
            {
                return AttributeListRangeInfoCase.Invoke(info);
            }
            else
            {
                // An unset case delegate is treated like the default case, not as an error.
                return OnDefaultCase();
            }
        }

        /// <summary>
        /// Invokes the specified BitsetRangeInfoCase function
        /// </summary>
        /// <param name="info">BitsetRangeInfo to use</param>
        /// <returns>Function return type</returns>
        public virtual RetType OnBitsetRangeInfoCase(BitsetRangeInfo info)
        {
            if (BitsetRangeInfoCase != null)
            {
                return BitsetRangeInfoCase.Invoke(info);
            }
            else
            {
                return OnDefaultCase();
            }
        }

        /// <summary>
        /// Invokes the specified DelimitedListRangeInfoCase function
        /// </summary>
        /// <param name="info">DelimitedListRangeInfo to use</param>
        /// <returns>Function return type</returns>
        public virtual RetType OnDelimitedListRangeInfoCase(DelimitedListRangeInfo info)
        {
            if (DelimitedListRangeInfoCase != null)
            {
                return DelimitedListRangeInfoCase.Invoke(info);
            }
            else
            {
                return OnDefaultCase();
            }
        }

        /// <summary>
        /// Invokes the specified ConstOptionsRangeInfoCase function
        /// </summary>
        /// <param name="info">ConstOptionsRangeInfo to use</param>
        /// <returns>Function return type</returns>
        public virtual RetType OnConstOptionsRangeInfoCase(ConstOptionsRangeInfo info)
        {
            if (ConstOptionsRangeInfoCase != null)
            {
                return ConstOptionsRangeInfoCase.Invoke(info);
            }
            else
            {
                return OnDefaultCase();
            }
        }

        /// <summary>
        /// Invokes the specified MinMaxRangeInfoCase function
        /// </summary>
        /// <param name="info">MinMaxRangeInfo to use</param>
        /// <returns>Function return type</returns>
        public virtual RetType OnMinMaxRangeInfoCase(MinMaxRangeInfo info)
        {
            if (MinMaxRangeInfoCase != null)
            {
                return MinMaxRangeInfoCase.Invoke(info);
            }
            else
            {
                return OnDefaultCase();
            }
        }

        /// <summary>
        /// Invokes the specified DefaultCase function
        /// </summary>
        /// <returns>Function return type</returns>
        public virtual RetType OnDefaultCase()
        {
            // DefaultCase also serves every case whose own delegate is unset.
            if (DefaultCase != null)
            {
                return DefaultCase.Invoke();
            }
            else
            {
                // With no delegates at all, every case returns default(RetType): null for
                // reference types and zero or false for value types.
                return default(RetType);
            }
        }
    }
}
