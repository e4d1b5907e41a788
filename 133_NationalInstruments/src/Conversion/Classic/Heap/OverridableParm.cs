using System;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
using NationalInstruments.Conversion.Classic.Types;

namespace NationalInstruments.Conversion.Classic.Heap
{
    /// <summary>
    /// OverridableParm is a type for a control or indicator that is under user control,
    /// only an output control or input indicator as documented.
    /// </summary>
    [ClassID(ClassID.OverridableParm)]
    [ClassicSource(@"//labview/branches/2014/dev/source/heapobjs/OverridableParm.cpp#3")]
    [ClassicSource(@"//labview/branches/2014/dev/source/include/LabVIEW/OverridableParm.h#1")]
    public class OverridableParm : PrimitiveArgument
    {
        /// <summary>
        /// OverrideType
        /// Real type control may be overridden by user
        /// </summary>
        [HeapTagName(HeapTagName.OverrideType)]
        [TagDataType( TagDataType.TypeID)]
        public BaseType OverrideType { get; set; }

        /// <summary>
        /// MaxWordLength
        /// Max word length
        /// </summary>
        [HeapTagName(HeapTagName.MaxWordLength)]
        [TagDataType(TagDataType.Int32)]
        public int MaxWordLength { get; set; }

        /// <summary>
        /// Override Flags
        /// </summary>
        [HeapTagName(HeapTagName.Override)]
        [TagDataType(TagDataType.Int8)]
        public sbyte Override { get; set; }      //*   u|b1|b0|b0|b2|b2|b1|b0  *

        /// <summary>
        /// The policy sits in the low three bits, so no shift is needed.
        /// </summary>
        private const int OverridePolicyOffset = 0;

        /// <summary>
        /// Three bits allow policy values 0 to 7; for example Override 0x85 gives policy 5.
        /// </summary>
        private const int OverridePolicyMask = 7;

        /// <summary>
        /// Gets the override policy.
        /// </summary>
        /// <value>
        /// The override policy.
        /// </value>
        public virtual OverridePolicy OverridePolicy
        {
            get
            {
                return (OverridePolicy)((Override) & OverridePolicyMask);
            }
            set
            {
                // Only the low three bits are replaced, keeping the word length source and the
                // needed bit. A value above 7 would spill into bits the mask does not clear.
                Override = (sbyte)((Override & ~OverridePolicyMask) | (int)value);
            }
        }

        /// <summary>
        /// The word length source occupies bits 5 and 6.
        /// </summary>
        private const int OverrideMaximumWordLengthOffset = 5;

        /// <summary>
        /// 3 &lt;&lt; 5 = 0x60; for example Override 0x40 gives source 2.
        /// </summary>
        private const int OverrideMaximumWordLengthMask = 3 << OverrideMaximumWordLengthOffset;

        /// <summary>
        /// Gets the maximum word length source
        /// </summary>
        /// <value>
        /// The maximum word length source.
        /// </value>
        public virtual MaximumWordLengthSource MaximumWordLengthSource
        {
            get
            {
                // Override is signed, but masking with 0x60 removes any sign bits before the
                // shift, so the result is always 0 to 3.
                return (MaximumWordLengthSource)((Override & OverrideMaximumWordLengthMask) >> OverrideMaximumWordLengthOffset);
            }
        }

        private const int OverrideNeededOffset = 7;

        private const int OverrideNeededMask = 1 << OverrideNeededOffset;

        /// <summary>
        /// Gets a value indicating whether [override needed].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [override needed]; otherwise, <c>false</c>.
        /// </value>
        public virtual bool OverrideNeeded
        {
            get
            {
                // Override is an sbyte, so bit 7 is its sign bit. Masking first turns a negative
                // value such as -128 into 0x80, and the shift then gives 1.
                return ((Override & OverrideNeededMask) >> OverrideNeededOffset) == 1;
            }
        }

        /// <summary>
        /// Overflow
        /// </summary>
        [HeapTagName(HeapTagName.Overflow)]
        [TagDataType(TagDataType.Int8)]
        public sbyte Overflow { get; set; }             // *  u|b0|b0|u |b2|b2|u|b0  *

        private const int OverflowPolicyOffset = 0;

        /// <summary>
        /// The overflow policy uses the low two bits, 0 to 3.
        /// </summary>
        private const int OverflowPolicyMask = 3;

        /// <summary>
        /// Gets the overflow policy.
        /// </summary>
        /// <value>
        /// The overflow policy.
        /// </value>
        public virtual OverflowPolicy OverflowPolicy
        {
            get
            {
                return (OverflowPolicy)(Overflow & OverflowPolicyMask);
            }
        }

        private const int OverflowAllocationPolicyOffset = 2;

        /// <summary>
        /// The allocation policy reuses the two-bit width at bits 2 and 3: 3 &lt;&lt; 2 = 0x0C.
        /// </summary>
        private const int OverflowAllocationPolicyMask = OverflowPolicyMask << OverflowAllocationPolicyOffset;

        /// <summary>
        /// Gets the overflow allocation policy.
        /// </summary>
        /// <value>
        /// The overflow allocation policy.
        /// </value>
        public virtual OverflowAllocationPolicy OverflowAllocationPolicy
        {
            get
            {
                // For example Overflow 0x09 gives allocation policy 2 and overflow policy 1.
                return (OverflowAllocationPolicy)((Overflow & OverflowAllocationPolicyMask) >> OverflowAllocationPolicyOffset);
            }
        }

        private const int OverflowPossibleOffset = 7;

        private const int OverflowPossibleMask = 1 << OverflowPossibleOffset;

        /// <summary>
        /// Gets a value indicating whether [overflow possible].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [overflow possible]; otherwise, <c>false</c>.
        /// </value>
        public virtual bool OverflowPossible
        {
            get
            {
                // Bit 7 is again the sign bit, so a negative Overflow means overflow is possible.
                return ((Overflow & OverflowPossibleMask) >> OverflowPossibleOffset) == 1;
            }
        }

        /// <summary>
        /// Quantize
        /// </summary>
        [HeapTagName(HeapTagName.Quantize)]
        [TagDataType(TagDataType.Int8)]
        public sbyte Quantize { get; set; }              // * ?|b1|b0|b0|u|u|u|u *

        private const int QuantizationPolicyOffset = 0;

        /// <summary>
        /// Three low bits, with values 0 to 7, hold the quantization policy.
        /// </summary>
        private const int QuantizationPolicyMask = 7;

        /// <summary>
        /// Gets the quantization policy.
        /// </summary>
        /// <value>
        /// The quantization policy.
        /// </value>
        public virtual QuantizationPolicy QuantizationPolicy
        {
            get
            {
                return (QuantizationPolicy)(Quantize & QuantizationPolicyMask);
            }
        }

        private const int QuantizationPossibleOffset = 7;

        private const int QuantizationPossibleMask = 1 << QuantizationPossibleOffset;

        /// <summary>
        /// Gets a value indicating whether [quantization possible].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [quantization possible]; otherwise, <c>false</c>.
        /// </value>
        public virtual bool QuantizationPossible
        {
            get
            {
                // Bit 7, the sign bit of Quantize, marks whether quantization is possible.
                return ((Quantize & QuantizationPossibleMask) >> QuantizationPossibleOffset) == 1;
            }
        }
    }
}
