using System;
using System.Linq;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Utilities;

namespace NationalInstruments.Restricted.MultirateDiagram.CoreGen.Support
{
    /// <summary>
    /// Packs fixed-point and boolean signals into byte-aligned boolean buses and unpacks them
    /// again. The slave and master bridges must agree that each channel occupies a slot rounded up
    /// to whole bytes.
    /// </summary>
    internal static class AxiInterfaceUtilities
    {
        /// <summary>
        /// Rounds up the given width to the next byte size.
        /// </summary>
        internal static int RoundUpToByteMultiple(int width)
        {
            // Example: 13 becomes 16, 16 stays 16, and 0 stays 0.
            int remainder = width % 8;
            if (remainder == 0)
                return width;
            return width + 8 - remainder;
        }

        /// <summary>
        /// Creates a fixed point with a width that is a multiple of a byte.
        /// </summary>
        internal static ValriTor CreateByteAlignmentFxpType(ValriTor inputType)
        {
            // Only the integer part grows. The fractional bit count is kept so the value's scaling
            // is unchanged. Example: a signed 12-bit type with 4 fractional bits becomes 16 bits,
            // with integer width 12 and fraction 4.
            var byteAlignmentWidth = (short)RoundUpToByteMultiple(inputType.GetSizeOfTypeInBits());
            short fractionWidth = inputType.GetNumberOfFractionalBits();
            var integerWidth = (short)(byteAlignmentWidth - fractionWidth);
            return inputType.IsAnySignedFixedPoint()
                                                  ? PFTypes.Factory.MakeSignedFixedPoint(integerWidth, fractionWidth)
                                                  : PFTypes.Factory.MakeUnsignedFixedPoint(integerWidth, fractionWidth);
        }

        #region 4-wire to slave axi bridge
        /// <summary>
        /// Transform multiple terminals into one big terminal. It is
        /// then wired to work in axi slave bridge as the data bus
        /// is 32 bit aligned.
        /// </summary>
        internal static Terminal CombineTerminals(Terminal[] terms)
        {
            // terms must not be empty, because First() throws on an empty array. Each term is
            // padded before it is wired, so the combined length is the sum of the padded sizes.
            Terminal[] paddedTerms = new Terminal[terms.Length];
            BuildArrayNode buildArray = BuildArrayNode.Create(terms.First().ParentDiagram, terms.Length, true);
            int wholeTermSize = 0;
            for (int index = 0; index < terms.Length; index++)
            {
                int termSize;
                paddedTerms[index] = TerminalPadding(terms[index], out termSize);
                WiringHelpers.WireTogether(paddedTerms[index], buildArray.GetElementInTerminal(index), SourceModelIdSource.NoSourceModelId);
                wholeTermSize += termSize;
            }
            // Example: a 12-bit fixed point and a 16-element boolean array give 16 + 16 = 32
            // elements.
            buildArray.ArrayOutTerminal.DataType =  PFTypes.Boolean.MakeFixedSizeArray(wholeTermSize);
            return buildArray.ArrayOutTerminal;
        }

        /// <summary>
        /// Converts the given terminal into boolean array and
        /// appends zeros when necessary.
        /// </summary>
        internal static Terminal TerminalPadding(Terminal term, out int termSize)
        {
            Terminal padTerm = term;
            // Fixed point is tested first because it has to be turned into bits before it can be
            // padded.
            if (term.DataType.IsAnyFixedPoint())
            {
                padTerm = FixPointPadding(term);
                termSize = (int)padTerm.DataType.GetOneDimFixedSize();
                return padTerm;
            }
            if (term.DataType.IsFixedSizeArray() && term.DataType.GetElementType().IsBoolean())
            {
                padTerm = BooleanArrayPadding(term);
                termSize = (int)padTerm.DataType.GetOneDimFixedSize();
                return padTerm;
            }
            // Any other terminal is passed through unpadded and counted as one element.
            termSize = 1;
            return padTerm;
        }

        /// <summary>
        /// Converts the given fixed point terminal into boolean array
        /// and appends zeros when necessary.
        /// </summary>
        internal static Terminal FixPointPadding(Terminal term)
        {
            if (term.DataType.IsAnyFixedPoint())
            {
                var fix2bool = NumberToBooleanArrayPrimitive.Create(term.ParentDiagram);
                WiringHelpers.WireTogether(term, fix2bool.NumberTerminal, SourceModelIdSource.NoSourceModelId);
                // The bit array gets exactly the type's width. Padding to a byte multiple follows.
                fix2bool.BooleanArrayTerminal.DataType = PFTypes.Boolean.MakeFixedSizeArray(term.DataType.GetSizeOfTypeInBits());
                return BooleanArrayPadding(fix2bool.BooleanArrayTerminal);
            }
            return term;
        }

        /// <summary>
        /// Checks each number of bits in the given boolean array correspond
        /// to a byte. Otherwise zero padding is added.
        /// </summary>
        internal static Terminal BooleanArrayPadding(Terminal term)
        {
            if (term.DataType.IsFixedSizeArray())
            {
                int sizeOfTypeInBits = (int)term.DataType.GetOneDimFixedSize();
                int byteMultipleWidth = RoundUpToByteMultiple(sizeOfTypeInBits);
                if (term.DataType.GetElementType().IsBoolean())
                {
                    // The array is already byte aligned, so no node is added.
                    if (byteMultipleWidth == sizeOfTypeInBits)
                        return term;
                    // Zeros are appended after the data, on build-array input 1, so the original
                    // bits keep their positions from index 0. Example: 12 bits get 4 false
                    // elements, giving 16.
                    ValriTor arrayType = PFTypes.Boolean.MakeFixedSizeArray(byteMultipleWidth - sizeOfTypeInBits);
                    bool[] zeroArray = new bool[byteMultipleWidth - sizeOfTypeInBits];
                    zeroArray.Initialize();
                    Constant zeroPadding = Constant.Create(term.ParentDiagram, zeroArray, arrayType);
                    var buildArray = BuildArrayNode.Create(term.ParentDiagram, 2, true);
                    WiringHelpers.WireTogether(term, buildArray.GetElementInTerminal(0), SourceModelIdSource.DefaultSourceModelId);
                    WiringHelpers.WireTogether(zeroPadding.OutputTerminal, buildArray.GetElementInTerminal(1), SourceModelIdSource.DefaultSourceModelId);
                    buildArray.ArrayOutTerminal.DataType = PFTypes.Boolean.MakeFixedSizeArray(byteMultipleWidth);
                    return buildArray.ArrayOutTerminal;    
                }   
            }
            return term;
        }

        /// <summary>
        /// converts the given slave routines into a number of 4 wire routines 
        /// as being described by "Xilinx Core Library VHDL Cosimulation User's Guide / PG052"
        /// </summary>
        internal static void FourWireToSlaveAxiBridgeMultChannels(Diagram diagram, out Terminal[] fourWireInputVaild, out Terminal[] fourWireInputData, out Terminal[] fourWireReadForInput, Terminal axiInputValid, Terminal axiInputData, Terminal axiSlaveReady, ValriTor dataType, int numOfChannels)
        {
            // numOfChannels sets the length of all three output arrays and the input count of the
            // AND and build-array nodes.
            fourWireInputVaild = new Terminal[numOfChannels];
            fourWireInputData = new Terminal[numOfChannels];
            fourWireReadForInput = new Terminal[numOfChannels];

            // "inputValid" and "readyForInput" are described as structs within an array
            // one struct belongs to each data channel
            // {VALID, READY} -> {inputValid, readyForInput}
            var inputValidArray = CompoundArithmeticNode.Create(diagram, numOfChannels, CompoundArithmeticNodeMode.And);

            // Invert the output array of CompoundArithmeticNode compoundArithmetic which contains
            // inputValid for all four wire channels (either all or no chanell has valid data).
            // The result is used to read the array when it is ready for next data (see below).
            var invertedInputValid = SelectPrimitive.Create(diagram);

            // This is a one-cycle delay of the ready AND presented-valid result. Its output drives
            // both the valid selection and every channel's data hold.
            var slaveValidReady = FeedbackNodeCreator.Create(diagram, false, 1, InitializationStyle.None, null, PFTypes.Boolean);
            var vaildReadyArray = CompoundArithmeticNode.Create(diagram, new[] { true, false }, false, CompoundArithmeticNodeMode.And);
            var invVaildReady = NotPrimitive.Create(diagram);
            // While the delayed handshake flag is true, the select outputs a constant true.
            // Otherwise it passes the AND of all channel valids.
            DSPDHelpers.CreateBooleanConstantOnTerminal(invertedInputValid.TTerminal, true);
            WiringHelpers.WireTogether(inputValidArray.OutputTerminal, invertedInputValid.FTerminal, SourceModelIdSource.NoSourceModelId);
            WiringHelpers.WireTogether(invertedInputValid.SelectTrueOrFalseTerminal, vaildReadyArray.InputTerminals.ElementAt(1), SourceModelIdSource.NoSourceModelId);
            WiringHelpers.WireTogether(invertedInputValid.SelectTrueOrFalseTerminal, axiInputValid, SourceModelIdSource.NoSourceModelId);
            WiringHelpers.WireTogether(axiSlaveReady, vaildReadyArray.InputTerminals.ElementAt(0), SourceModelIdSource.NoSourceModelId);
            WiringHelpers.WireTogether(vaildReadyArray.OutputTerminal, slaveValidReady.InputNode.FeedbackTerminal, SourceModelIdSource.NoSourceModelId);
            WiringHelpers.WireTogether(slaveValidReady.OutputNode.OutputTerminal, invertedInputValid.STerminal, SourceModelIdSource.NoSourceModelId);
            // Every channel's ready terminal is this single NOT output, so channels are accepted
            // together and never individually.
            WiringHelpers.WireTogether(vaildReadyArray.OutputTerminal, invVaildReady.XTerminal, SourceModelIdSource.NoSourceModelId);

            var inputData = BuildArrayNode.Create(diagram, numOfChannels, true);
            WiringHelpers.WireTogether(inputData.ArrayOutTerminal, axiInputData, SourceModelIdSource.NoSourceModelId);
            ValriTor bitAlignedType = AxiInterfaceUtilities.CreateByteAlignmentFxpType(dataType);
            // This constant only supplies the byte-aligned type to each channel's conversion. Its
            // value is not used.
            Constant bitalignConstant = Constant.Create(diagram, bitAlignedType.CreateDefaultValue(), bitAlignedType);

            for (int index = 0; index < numOfChannels; index++)
            {
                // input valid array
                fourWireInputVaild[index] = inputValidArray.InputTerminals.ElementAt(index);

                // reads the array (hence reads the input) when it is ready for next data
                fourWireReadForInput[index] = invVaildReady.IsNotXTerminal;

                // data array
                var selectStatus = SelectPrimitive.Create(diagram);
                // Holds the channel's last selected value for one cycle. While the delayed
                // handshake flag is true, the stored value is emitted again. Otherwise the live
                // four-wire data is taken, and the chosen value is fed back.
                var storeData = FeedbackNodeCreator.Create(diagram, false, 1, InitializationStyle.None, null, dataType);
                var fix2bool = ToFixedPointPrimitive.Create(diagram);
                var byteAlign = NumberToBooleanArrayPrimitive.Create(diagram);
                WiringHelpers.WireTogether(storeData.OutputNode.OutputTerminal, selectStatus.TTerminal, SourceModelIdSource.NoSourceModelId);
                WiringHelpers.WireTogether(selectStatus.SelectTrueOrFalseTerminal, storeData.InputNode.FeedbackTerminal, SourceModelIdSource.NoSourceModelId);
                WiringHelpers.WireTogether(slaveValidReady.OutputNode.OutputTerminal, selectStatus.STerminal, SourceModelIdSource.NoSourceModelId);
                fourWireInputData[index] = selectStatus.FTerminal;
                // Each channel is widened to the byte-aligned type and turned into bits. The build
                // array concatenates channels in index order, so channel n starts at n times the
                // aligned width.
                WiringHelpers.WireTogether(bitalignConstant.OutputTerminal, fix2bool.TypeTerminal, SourceModelIdSource.NoSourceModelId);
                WiringHelpers.WireTogether(selectStatus.SelectTrueOrFalseTerminal, fix2bool.ValueInTerminal, SourceModelIdSource.NoSourceModelId);
                WiringHelpers.WireTogether(fix2bool.ValueOutTerminal, byteAlign.NumberTerminal, SourceModelIdSource.NoSourceModelId);
                WiringHelpers.WireTogether(byteAlign.BooleanArrayTerminal, inputData.InputTerminals.ElementAt(index), SourceModelIdSource.NoSourceModelId);
            }
        }

        /// <summary>
        /// converts the given master ports into a number of 4 wire ports 
        /// as being described by "Xilinx Core Library VHDL Cosimulation User's Guide / PG052"
        /// </summary>
        internal static void MasterAxiToFourWireBridgeMultChannels(Diagram diagram, Terminal axiOutputValid, Terminal axiOutputData, out Terminal[] fourWireOutputValid, out Terminal[] fourWireOutputData, ValriTor fullPrecisionOutputType, ValriTor desiredOutputType, OverflowMode overflowMode, QuantizationMode quantizationMode, int numOfChannels)
        {
            fourWireOutputValid = new Terminal[numOfChannels];
            fourWireOutputData = new Terminal[numOfChannels];

            for (int index = 0; index < numOfChannels; index++)
            {
                // All channels report the same valid signal because they arrive on one bus.
                fourWireOutputValid[index] = axiOutputValid;

                var byteGetBits = ArraySubsetNode.Create(diagram, 1);
                WiringHelpers.WireTogether(axiOutputData, byteGetBits.ArrayInTerminal, SourceModelIdSource.NoSourceModelId);
                // The slice offset must match the packing on the slave side: each channel takes a
                // byte-rounded slot, but only its full-precision bits are read. Example: a 12-bit
                // type gives channel 2 an offset of 32 and a length of 12.
                DSPDHelpers.CreateNumericConstantOnTerminal(byteGetBits.GetIndexTerminal(0), RoundUpToByteMultiple(fullPrecisionOutputType.GetSizeOfTypeInBits()) * index, PFTypes.Int32);
                DSPDHelpers.CreateNumericConstantOnTerminal(byteGetBits.GetLengthTerminal(0), (int)fullPrecisionOutputType.GetSizeOfTypeInBits(), PFTypes.Int32);

                var numericAlignmentType = BooleanArrayToNumberPrimitive.Create(diagram);
                // The bits are first read as the full-precision type, then converted to the
                // desired type with the given overflow and quantization modes.
                numericAlignmentType.NumberTerminal.OverrideUnsafe(fullPrecisionOutputType);
                WiringHelpers.WireTogether(byteGetBits.ArrayOutTerminal, numericAlignmentType.BooleanArrayTerminal, SourceModelIdSource.NoSourceModelId);
                var convertBackToFxp = ToFixedPointPrimitive.Create(diagram);
                convertBackToFxp.ValueOutTerminal.Override(desiredOutputType, overflowMode, quantizationMode);
                WiringHelpers.WireTogether(numericAlignmentType.NumberTerminal, convertBackToFxp.ValueInTerminal, SourceModelIdSource.NoSourceModelId);
                fourWireOutputData[index] = convertBackToFxp.ValueOutTerminal;
            }
        }
        #endregion
    }
}
