/*
 * Visitor over four range-info kinds, built from optional delegates instead of subclasses. Each
 * On...Case method calls its matching delegate when one is set, and otherwise falls back to
 * OnDefaultCase. OnDefaultCase calls DefaultCase or returns default(RetType). Subclasses can
 * override the virtual methods instead of setting delegates.
 */
using System;

namespace NationalInstruments.Config.Hardware.Model.UiXml
{
    public class RangeInfoVisitor<RetType>
    {
        public Func<AttributeListRangeInfo, RetType> AttributeListRangeInfoCase
        {
            get;
            set;
        }

        public Func<BitsetRangeInfo, RetType> BitsetRangeInfoCase
        {
            get;
            set;
        }

        public Func<DelimitedListRangeInfo, RetType> DelimitedListRangeInfoCase
        {
            get;
            set;
        }

        public Func<ConstOptionsRangeInfo, RetType> ConstOptionsRangeInfoCase
        {
            get;
            set;
        }

        public Func<RetType> DefaultCase
        {
            get;
            set;
        }

        /// <summary>
        /// Overriding OnDefaultCase changes the fallback for every case whose delegate is unset.
        /// </summary>
        public virtual RetType OnAttributeListRangeInfoCase(AttributeListRangeInfo info)
        {
            if (AttributeListRangeInfoCase != null)
            {
                return AttributeListRangeInfoCase(info);
            }

            return OnDefaultCase();
        }

        public virtual RetType OnBitsetRangeInfoCase(BitsetRangeInfo info)
        {
            if (BitsetRangeInfoCase != null)
            {
                return BitsetRangeInfoCase(info);
            }

            return OnDefaultCase();
        }

        public virtual RetType OnDelimitedListRangeInfoCase(DelimitedListRangeInfo info)
        {
            if (DelimitedListRangeInfoCase != null)
            {
                return DelimitedListRangeInfoCase(info);
            }

            return OnDefaultCase();
        }

        public virtual RetType OnConstOptionsRangeInfoCase(ConstOptionsRangeInfo info)
        {
            if (ConstOptionsRangeInfoCase != null)
            {
                return ConstOptionsRangeInfoCase(info);
            }

            return OnDefaultCase();
        }

        public virtual RetType OnDefaultCase()
        {
            if (DefaultCase != null)
            {
                return DefaultCase();
            }

            // With neither a case delegate nor DefaultCase set, the result is default(RetType),
            // for example null for a reference type, false for bool or 0 for int.
            return default(RetType);
        }
    }
}
