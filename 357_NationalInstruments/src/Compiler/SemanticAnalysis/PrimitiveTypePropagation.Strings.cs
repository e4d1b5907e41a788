/*
 * Assigns data types to the terminals of string, string-to-number, number-to-string,
 * flatten/unflatten and array primitives, one visit method per primitive kind called through the
 * NodeVisitor base. Most visits follow one pattern: correct one input terminal with
 * UnaryTypePropagation.CorrectInputCalculateOutput and a strategy, give fixed types or target
 * defaults to the other terminals, then derive the outputs from the corrected input. The visits
 * take the target and array-size limits from _callingVisitor. Type problems are attached as
 * messages to terminals or nodes and propagation carries on. Format Value also parses a constant
 * C-style format string through three private helpers to choose the value's numeric type.
 */
using NationalInstruments.CommonModel;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using TerminalUsage = NationalInstruments.Dfir.TerminalUsage;
using System;
using System.Linq;

namespace NationalInstruments.Compiler.SemanticAnalysis
{
    /// <summary>
    /// A class to implement primitive type propagation.
    /// </summary>
    internal sealed partial class PrimitiveTypePropagation : NodeVisitor
    {
        /// <inheritdoc />
        protected override void VisitReverseStringPrimitive(ReverseStringPrimitive reverseStringPrimitive)
        {
            // The strategy admits a string alone or inside a structure, and the calculated output
            // type is copied unchanged to the output, so the output keeps the input's shape.
            var stringOutType = UnaryTypePropagation.CorrectInputCalculateOutput(_callingVisitor, reverseStringPrimitive.InputTerminal, UnaryTypesStrategy.StringMaybeInComplexStructureStrategy);
            reverseStringPrimitive.OutputTerminal.DataType = stringOutType;
        }

        /// <inheritdoc />
        protected override void VisitFormatDateTimeStringPrimitive(FormatDateTimeStringPrimitive formatDateTimeStringPrimitive)
        {
            // Only the timestamp terminal is resolved through a strategy; the format string, UTC
            // flag and output always get fixed types, whatever is wired to them.
            formatDateTimeStringPrimitive.FormatStringTerminal.DataType = SolvaNia.String;
            // The returned output type is ignored; the call is made only to correct the timestamp
            // input, which falls back to SolvaNia.Timestamp when nothing better is known.
            UnaryTypePropagation.CorrectInputCalculateOutput(_callingVisitor, formatDateTimeStringPrimitive.TimestampInTerminal, SolvaNia.Timestamp, UnaryTypesStrategy.RealNumericNotFixedPointOrTimestampScalarStrategy);
            formatDateTimeStringPrimitive.UseUtcTerminal.DataType = SolvaNia.Boolean;
            formatDateTimeStringPrimitive.StringOutTerminal.DataType = SolvaNia.String;
        }

        /// <inheritdoc />
        protected override void VisitDecimalStringToNumberPrimitive(DecimalStringToNumberPrimitive decimalStringToNumberPrimitive)
        {
            // The decimal, hexadecimal, octal and floating-point variants share
            // StringToNumberTypeProp; only the floating-point variant lays out its terminals
            // differently.
            StringToNumberTypeProp(decimalStringToNumberPrimitive);
        }

        /// <inheritdoc />
        protected override void VisitHexadecimalStringToNumberPrimitive(HexadecimalStringToNumberPrimitive hexadecimalStringToNumberPrimitive)
        {
            StringToNumberTypeProp(hexadecimalStringToNumberPrimitive);
        }

        /// <inheritdoc />
        protected override void VisitOctalStringToNumberPrimitive(OctalStringToNumberPrimitive octalStringToNumberPrimitive)
        {
            StringToNumberTypeProp(octalStringToNumberPrimitive);
        }

        /// <inheritdoc />
        protected override void VisitFloatingPointStringToNumberPrimitive(FloatingPointStringToNumberPrimitive floatingPointStringToNumberPrimitive)
        {
            StringToNumberTypeProp(floatingPointStringToNumberPrimitive);
        }

        /// <summary>
        /// Types a string-to-number primitive by position, not by terminal name. The three inputs
        /// from optionalStartingIndex on are read as inString, offset and repeat; the two outputs
        /// are the value and the remaining string. The terminal read as repeat goes through the
        /// string strategy and gives the value output its shape. The terminal read as inString goes
        /// through the numeric scalar strategy and gives the element type. Example: if repeat
        /// corrects to a string array and inString to Int32, the value output is built from the
        /// array type with every converted element being Int32.
        /// </summary>
        private void StringToNumberTypeProp(Primitive primitive)
        {
            int optionalStartingIndex = 0; 
            // Only the floating-point primitive has an extra leading input, so for it every later
            // input index moves up by one.
            if (primitive is FloatingPointStringToNumberPrimitive)
            {
                // FloatingPoint nodes contain an optional default value so account for this
                optionalStartingIndex++;

                // to avoid forcing this to double it must get its concrete type
                // from the inputs or get defaulted to double at the end of the
                // constraints solving.
                // we only get into this case when the default value terminal is 
                // unwired.
                SetTerminalDefaultType(primitive.InputTerminals[0], _callingVisitor.Target);
            }

            // These indices assume at least three inputs after the optional one and at least two
            // outputs; a primitive with fewer terminals would throw here.
            var inString = primitive.InputTerminals[optionalStartingIndex];
            var offset = primitive.InputTerminals[optionalStartingIndex + 1];
            var repeat = primitive.InputTerminals[optionalStartingIndex + 2];
            var outVal = primitive.OutputTerminals[0];
            var remainingString = primitive.OutputTerminals[1];

            // This must run before outVal is set at the end, because its corrected type is the
            // structure that RecursiveConvert walks.
            var correctedStringInputType = UnaryTypePropagation.CorrectInputCalculateOutput(_callingVisitor, repeat, UnaryTypesStrategy.StringMaybeInComplexStructureStrategy);
            SetTerminalDefaultType(offset, _callingVisitor.Target);
            // Complex numbers pass the numeric scalar strategy, so they are caught just below
            // rather than by the strategy.
            var correctedOutputType = UnaryTypePropagation.CorrectInputCalculateOutput(_callingVisitor, inString, UnaryTypesStrategy.NumericScalarStrategy);
            if (correctedOutputType.IsComplex())
            {
                // The complex type is demoted to its real counterpart and written back to the
                // terminal. This keeps an error message on the terminal while still letting the
                // output be typed.
                correctedOutputType = PFTypes.DemoteComplexToReal(correctedOutputType);
                var message = TerminalUserMessages.CreateNumericPolymorphicTerminalDoesNotAcceptComplexError();
                DfirMessageHelper.SetDfirMessage(inString, message);
                inString.DataType = correctedOutputType;
            }
            // The converter ignores the element it receives and always yields correctedOutputType,
            // so only the structure of correctedStringInputType carries into the output.
            outVal.DataType = TypeConversion.RecursiveConvert(correctedStringInputType, delegate { return correctedOutputType; });
            SetTerminalDefaultType(remainingString, _callingVisitor.Target);
        }

        /// <inheritdoc />
        protected override void VisitUnflattenFromByteArrayPrimitive(UnflattenFromByteArrayPrimitive unflattenFromByteArrayPrimitive)
        {
            // Error in and out and include sizes take the target's defaults; the byte terminals
            // and byte order get fixed types.
            SetTerminalDefaultType(unflattenFromByteArrayPrimitive.ErrorInTerminal, _callingVisitor.Target);
            SetTerminalDefaultType(unflattenFromByteArrayPrimitive.ErrorOutTerminal, _callingVisitor.Target);
            SetTerminalDefaultType(unflattenFromByteArrayPrimitive.IncludeSizesTerminal, _callingVisitor.Target);
            unflattenFromByteArrayPrimitive.RemainingByteArrayTerminal.DataType = SolvaNia.UInt8Array1D;
            unflattenFromByteArrayPrimitive.ByteArrayInTerminal.DataType = SolvaNia.UInt8Array1D;
            unflattenFromByteArrayPrimitive.ByteOrderTerminal.DataType = DfirTypes.ByteOrderEnum;

            // The value type comes only from whatever is wired to the type terminal.
            var typeTerminalType = unflattenFromByteArrayPrimitive.TypeTerminal.DataType;
            // A class or GObject type, or a type containing one, gets an error on the type
            // terminal. The value output is still given that same type on the next step.
            if (typeTerminalType.IsOrContainsUserDefinedClassOrGObject())
            {
                TerminalUserMessages.SetTerminalCannotAcceptClassGTypeError(unflattenFromByteArrayPrimitive.TypeTerminal, typeTerminalType);
            }
            // The value output mirrors the type terminal exactly, so downstream code sees the
            // requested type even when an error was set above.
            unflattenFromByteArrayPrimitive.ValueOutTerminal.DataType = unflattenFromByteArrayPrimitive.TypeTerminal.DataType;
        }

        /// <inheritdoc />
        protected override void VisitFlattenToByteArrayPrimitive(FlattenToByteArrayPrimitive flattenToByteArrayPrimitive)
        {
            // all unconnected terminals default to input type.. set default here..
            foreach (var terminal in flattenToByteArrayPrimitive.Terminals)
            {
                // These three are skipped because the value input keeps its wired type and the
                // other two are given fixed types below; every other terminal, such as the error
                // and size-prefix terminals, gets the target default.
                if (terminal != flattenToByteArrayPrimitive.ValueInTerminal
                    && terminal != flattenToByteArrayPrimitive.ByteOrderTerminal
                    && terminal != flattenToByteArrayPrimitive.ByteArrayOutTerminal)
                {
                    SetTerminalDefaultType(terminal, _callingVisitor.Target);
                }
            }

            // The value is checked after the defaults are set, and only the value input can carry
            // the class/GObject error; flattening still yields a byte array type.
            var valueInTypeType = flattenToByteArrayPrimitive.ValueInTerminal.DataType;
            if (valueInTypeType.IsOrContainsUserDefinedClassOrGObject())
            {
                TerminalUserMessages.SetTerminalCannotAcceptClassGTypeError(flattenToByteArrayPrimitive.ValueInTerminal, valueInTypeType);
            }
            flattenToByteArrayPrimitive.ByteOrderTerminal.DataType = DfirTypes.ByteOrderEnum;
            flattenToByteArrayPrimitive.ByteArrayOutTerminal.DataType = SolvaNia.UInt8Array1D;
        }

        /// <inheritdoc />
        protected override void VisitStringLengthPrimitive(StringLengthPrimitive stringLengthPrimitive)
        {
            // The returned type is ignored; the corrected input type is read back from the
            // terminal on the next line instead.
            UnaryTypePropagation.CorrectInputCalculateOutput(_callingVisitor, stringLengthPrimitive.InputTerminal, UnaryTypesStrategy.StringMaybeInComplexStructureStrategy);
            // Each string element in the input's structure becomes Int32, so a string array gives
            // a length array of the same shape.
            var outputType = TypeConversion.RecursiveConvert(stringLengthPrimitive.InputTerminal.DataType, delegate { return SolvaNia.Int32; });
            stringLengthPrimitive.OutputTerminal.DataType = outputType;
        }

        /// <inheritdoc />
        protected override void VisitSearchOrSplitStringPrimitive(SearchOrSplitStringPrimitive searchOrSplitStringPrimitive)
        {
            // reset both search and input strings and outputs
            SetAllTerminalsToDefault(searchOrSplitStringPrimitive, _callingVisitor.Target);

            // if search isn't wired (needsString)
            // if offset IS wired (StartingOffsetMode)
            if (!searchOrSplitStringPrimitive.SearchStringTerminal.IsConnected 
                && searchOrSplitStringPrimitive.OffsetInTerminal.IsConnected)
            {
                // With only the offset wired, the search string terminal is marked Unbound so it
                // does not act as a required input; in every other wiring combination it is a
                // normal Input.
                searchOrSplitStringPrimitive.SearchStringTerminal.Usage = TerminalUsage.Unbound;
            }
            else
            {
                searchOrSplitStringPrimitive.SearchStringTerminal.Usage = TerminalUsage.Input;
            }
        }

        /// <inheritdoc />
        protected override void VisitFormatValuePrimitive(FormatValuePrimitive formatValuePrimitive)
        {
            // The value input is first corrected with the numeric non-fixed-point strategy; the
            // format-string check below may then overwrite that type.
            var valueInCorrectedType = UnaryTypePropagation.CorrectInputCalculateOutput(
                _callingVisitor,
                formatValuePrimitive.ValueInTerminal,
                UnaryTypesStrategy.NumericScalarStrategyNotFixedPoint);

            SetTerminalDefaultType(formatValuePrimitive.FormatStringTerminal, _callingVisitor.Target);
            SetTerminalDefaultType(formatValuePrimitive.InitialStringTerminal, _callingVisitor.Target);
            SetTerminalDefaultType(formatValuePrimitive.StringOutTerminal, _callingVisitor.Target);

            #region Replaces Terminal with the correct number variant
            // Since we don't know what wire was used to create the constant
            // given as an input, we have to search deeper to find all source wires.
            var formatStringTerminal = formatValuePrimitive.FormatStringTerminal;
            // Every step below is skipped unless the format string is sourced from a constant
            // somewhere upstream and the value input has no sourced wire. In those other cases the
            // strategy's result stands.
            var valueInTerminal = formatValuePrimitive.ValueInTerminal;
            // The ultimate source is looked up before the wiring checks, so that lookup runs even
            // when the format string is unconnected.
            var ultimateSource = WiringHelpers.GetUltimateSourceTerminal(formatStringTerminal);
            if (formatStringTerminal.IsWiredWithSourcedWire()
                && !valueInTerminal.IsWiredWithSourcedWire()
                && ultimateSource.ParentNode is Constant)
            {
                // We know the Terminal and wire are wired correctly
                var formatString = ((Constant)ultimateSource.ParentNode).Value as string;
                // A constant whose value is not a string leaves the value type as the strategy set
                // it.
                if (formatString is null)
                {
                    // Bad format-string; exit quietly
                    return;
                }
                // FormatValueHelper returns only the conversion letters of the first real
                // specifier, such as "d" for "%5d" or "lu" for "x=%lu". It returns null when there
                // is no specifier.
                var formatValueString = FormatValueHelper(formatString);

                switch (formatValueString)
                {
                    // If the format specifier ends with any of the following chars, then ‘value’
                    // shall have type int and the output shall be the converted value.
                    // Source: http://cpp.sh/66eq
                    case "i":
                    // Each case group sets a fixed scalar type on the value input. A null or
                    // unlisted specifier result, such as "s" or "hhd", ends in default and leaves
                    // the type alone.
                    case "d":
                    case "c":
                        valueInTerminal.DataType = SolvaNia.Int32;
                        break;

                    // If the format specifier ends with any of the
                    // following chars, then ‘value’ shall have type double.
                    // Source: http://cpp.sh/66eq
                    case "e":
                    case "E":
                    case "f":
                    case "F":
                    case "g":
                    case "G":
                    case "a":
                    case "A":
                        valueInTerminal.DataType = SolvaNia.Double;
                        break;

                    // If the format specifier ends with any of the
                    // following chars, then ‘value’ shall have type unsigned int.
                    // Source: http://cpp.sh/66eq
                    case "u":
                    case "o":
                    case "x":
                    case "X":
                        valueInTerminal.DataType = SolvaNia.UInt32;
                        break;

                    // If the format specifier ends with any of the
                    // following chars, then ‘value’ shall have type short int.
                    // Source: http://cpp.sh/66eq
                    case "hd":
                    case "hi":
                        valueInTerminal.DataType = SolvaNia.Int16;
                        break;

                    // If the format specifier ends with any of the
                    // following chars, then ‘value’ shall have type unsigned short int.
                    // Source: http://cpp.sh/66eq
                    case "hu":
                    case "ho":
                    case "hx":
                    case "hX":
                        valueInTerminal.DataType = SolvaNia.UInt16;
                        break;

                    // If the format specifier ends with any of the
                    // following chars, then ‘value’ shall have type long int.
                    // Source: http://cpp.sh/66eq
                    case "ld":
                    case "li":
                    case "lld":
                    case "lli":
                        valueInTerminal.DataType = SolvaNia.Int64;
                        break;

                    // If the format specifier ends with any of the
                    // following chars, then ‘value’ shall have type unsigned long int
                    // (for unsigned long long int, LabVIEW will change
                    //  format-value input to accept currency and timestamp,
                    //  even though the datatype is still uint64).
                    // Source: http://cpp.sh/66eq
                    case "lu":
                    case "lo":
                    case "lx":
                    case "lX":
                    case "llu":
                    case "llo":
                    case "llx":
                    case "llX":
                        valueInTerminal.DataType = SolvaNia.UInt64;
                        break;
                    default:
                        return;
                }
            }
            #endregion
        }

        /// <summary>
        /// Scans a C-style format string for the first % that starts a specifier, skips its flags,
        /// width and precision to the first letter, and hands that position to
        /// FormatValueExtractType. Runs with an even count of % are literal pairs and are passed
        /// over. Examples: "%d" gives "d", "100%% %5.2f" gives "f", "%%d" gives null, and "%%%d"
        /// gives "d", because an odd run is treated as a specifier start.
        /// </summary>
        private static string FormatValueHelper(string formatString)
        {
            // C-style format-string
            // Example: %d
            string fullFormatString = null;
            // Returned only when a % starts a specifier but no letter follows before the string
            // ends, as in "%5".
            string mangledDoublePercentSigns = string.Empty;

            // A null format string skips the scan and yields null.
            if ( !(formatString is null) )
            {
                for (var endIndex = 0; endIndex < formatString.Length; endIndex++)
                {
                    // Only the run of % signs starting at endIndex is counted, so "%%" followed by
                    // other text still counts as an even run.
                    if (formatString[endIndex] == '%'
                        && FormatValueHasEvenNumberOfPercentSigns(formatString.Substring(endIndex)))
                    {
                        // If there is an even number of percent signs, we advance the index
                        // past the whole run because it is made of literal "%%" pairs which
                        // should not interfere with any of our checks. Should there be an
                        // odd number of percent signs, the following code will detect the
                        // first char and be an occurrence of a format specifier
                        while (endIndex < formatString.Length && formatString[endIndex] == '%')
                        {
                            // After this loop endIndex points at the first character after the
                            // run. The for loop's own increment then steps past that character
                            // without checking it.
                            endIndex++;
                        }
                        if (endIndex >= formatString.Length)
                        {
                            // A string that ends in a run of paired % signs, such as "50%%", has
                            // no specifier and yields null.
                            return fullFormatString;
                        }
                    }

                    // This check reads the index that results after any skip above.
                    if (formatString[endIndex] == '%')
                    {
                        // Skips flags, width, precision and the % signs themselves until the first
                        // letter. Length modifiers such as h and l are letters, so the scan stops
                        // at them.
                        for (; endIndex < formatString.Length && !char.IsLetter(formatString[endIndex]); endIndex++) ;

                        // Out-of-bounds, no formatValue
                        if (endIndex >= formatString.Length)
                        {
                            return mangledDoublePercentSigns;
                        }
                        // endIndex now points at a letter, which may be a length modifier or the
                        // conversion character itself.
                        return FormatValueExtractType(formatString, endIndex);
                    }
                } // End for
            }

            // Reached when the scan finds no % at all, so the result is null.
            return fullFormatString;
        }

        /// <summary>
        /// Counts the % signs at the start of the string, stopping at the first other character,
        /// and reports whether that count is positive and even. Example: "%%%d" counts 3 and gives
        /// false; "%%x" counts 2 and gives true.
        /// </summary>
        private static bool FormatValueHasEvenNumberOfPercentSigns(string formatString)
        {
            int numberOfPercentSigns = 0;

            for (int i = 0; i < formatString.Length; i++)
            {
                if (formatString[i] != '%')
                    break;
                numberOfPercentSigns++;
            }

            return numberOfPercentSigns > 0 && numberOfPercentSigns % 2 == 0;
        }

        // Simply extracts the format value as a string
        private static string FormatValueExtractType(string formatString, int index)
        {
            // The result holds one to three characters taken from index on. Nothing past the
            // conversion letter is checked, so trailing text is never included.
            string formatValue = string.Empty;

            var formatSpecifier = formatString[index];
            // Only h and l are treated as length modifiers; any other letter is returned alone, so
            // "%5.2f" gives "f".
            if(formatSpecifier == 'h' || formatSpecifier == 'l')
            {
                if(index+2 < formatString.Length)
                {
                    if(formatString[index+1] == 'h' ||formatString[index+1] == 'l')
                    {
                        // A doubled modifier with a following conversion letter gives three
                        // characters. Example: "%lld" at index 1 returns "lld".
                        return formatValue + formatSpecifier.ToString() + formatString[index + 1].ToString() + formatString[index + 2].ToString();
                    }
                }
                if((index+1) < formatString.Length)
                {
                    if(formatString[index+1] != 'h' || formatString[index+1] != 'l')
                    {
                        // A single modifier returns two characters. Example: "%hd" at index 1
                        // returns "hd", and "%lu" returns "lu".
                        return formatValue + formatSpecifier.ToString() + formatString[index + 1].ToString();
                    }
                }
             }
            // Reached for non-modifier letters and for a modifier that ends the string, such as
            // "%l", which returns "l".
            return formatValue + formatSpecifier.ToString();
        }

        /// <inheritdoc />
        protected override void VisitScanValuePrimitive(ScanValuePrimitive scanValuePrimitive)
        {
            // sync input
            // propagate to output (except mask)
            var inStringType = UnaryTypePropagation.CorrectInputCalculateOutput(_callingVisitor, scanValuePrimitive.StringInTerminal, UnaryTypesStrategy.StringScalarStrategy);

            // The remaining-string output takes the corrected input type, so it tracks the input
            // rather than defaulting to the target's string type.
            SetTerminalDefaultType(scanValuePrimitive.FormatStringTerminal, _callingVisitor.Target);

            scanValuePrimitive.RemainingStringTerminal.DataType = inStringType;

            // numeric terminal, dynamic output type
            var defaultValue = scanValuePrimitive.DefaultValueTerminal;
            // An unwired default value keeps whatever type it already has, and that type also
            // becomes the output type below.
            if (defaultValue.IsWiredWithSourcedWire())
            {
                var dataType = defaultValue.DataType;
                // A wired default value of any type other than string, numeric or path is forced
                // to Double, so the output is never given such a type.
                if (!dataType.IsString() && !dataType.IsNumeric() && !dataType.IsPath())
                {
                    defaultValue.DataType = SolvaNia.Double;
                }
            }

            scanValuePrimitive.ValueOutTerminal.DataType = defaultValue.DataType;
        }

        /// <summary>
        /// Types a number-to-string primitive whose width input sits at widthInputIndex and whose
        /// value input sits right after it. The value is corrected by the given strategy, then
        /// recast through converter when one is given. The returned type is the corrected value
        /// type with each element replaced by SolvaNia.String, for the caller to place on its
        /// output.
        /// </summary>
        private static ValriTor SimpleNumberToStringHelper(InternalTypePropagationVisitor callingVisitor, Primitive primitive, int widthInputIndex,
            TypeConverter converter, UnaryTypesStrategy strategy)
        {
            var width = primitive.InputTerminals[widthInputIndex];
            var value = primitive.InputTerminals[widthInputIndex + 1];

            var valueInType = UnaryTypePropagation.CorrectInputCalculateOutput(callingVisitor, value, strategy);
            if (converter != null)
            {
                // The converter rewrites only the value terminal's type; the returned string type
                // is built from the type before conversion.
                value.DataType = TypeConversion.RecursiveConvert(valueInType, converter);
            }

            // Width always takes the target default here, whether or not it is wired.
            SetTerminalDefaultType(width, callingVisitor.Target);

            return TypeConversion.RecursiveConvert(valueInType, delegate { return SolvaNia.String; });
        }

        /// <inheritdoc />
        protected override void VisitNumberToExponentialStringPrimitive(NumberToExponentialStringPrimitive numberToExponentialStringPrimitive)
        {
            NumberToStringTypePropagation(numberToExponentialStringPrimitive);
        }

        /// <inheritdoc />
        protected override void VisitNumberToFractionalStringPrimitive(NumberToFractionalStringPrimitive numberToFractionalStringPrimitive)
        {
            NumberToStringTypePropagation(numberToFractionalStringPrimitive);
        }

        /// <inheritdoc />
        protected override void VisitNumberToEngineeringStringPrimitive(NumberToEngineeringStringPrimitive numberToEngineeringStringPrimitive)
        {
            NumberToStringTypePropagation(numberToEngineeringStringPrimitive);
        }

        /// <summary>
        /// Uses fixed terminal positions: 0 is the string output, 2 width, 3 precision and 4 the
        /// value. Precision and width default to SolvaNia.Int16 when unwired. When wired, they keep
        /// their pulled type and get a type conflict message if that type is not numeric, or is
        /// fixed-point or complex. The string output is typed only when the value input is
        /// connected; otherwise this method leaves it as it was.
        /// </summary>
        private void NumberToStringTypePropagation(Primitive primitive)
        {
            var value = primitive.Terminals[4];
            var precision = primitive.Terminals[3];
            var width = primitive.Terminals[2];
            var stringOut = primitive.Terminals[0];

            value.PullInputType();
            if (precision.IsConnected)
            {
                precision.PullInputType();
                // No message is raised when the wired source is itself void, so an untyped
                // upstream terminal does not produce a conflict.
                if (!precision.ConnectedTerminal.DataType.IsVoid()
                    && (!precision.DataType.IsNumeric() || precision.DataType.IsAnyFixedPoint() || precision.DataType.IsComplex()))
                {
                    DfirMessageHelper.SetDfirMessage(precision, TerminalUserMessages.CreateTypeConflictMessage(precision.DataType, SolvaNia.Int16));
                }
            }
            else
            {
                precision.DataType = SolvaNia.Int16;
            }

            if (width.IsConnected)
            {
                width.PullInputType();
                if (!width.ConnectedTerminal.DataType.IsVoid()
                    && (!width.DataType.IsNumeric() || width.DataType.IsAnyFixedPoint() || width.DataType.IsComplex()))
                {
                    DfirMessageHelper.SetDfirMessage(width, TerminalUserMessages.CreateTypeConflictMessage(width.DataType, SolvaNia.Int16));
                }
            }
            else
            {
                width.DataType = SolvaNia.Int16;
            }

            if (value.IsConnected)
            {
                value.PullInputType();
                var correctValuedType = UnaryTypePropagation.CorrectInputCalculateOutput(_callingVisitor, value,
                    SolvaNia.String, UnaryTypesStrategy.RealNumericScalarMaybeInComplexStructureStrategy);
                // Each numeric element becomes SolvaNia.String, so an array of doubles gives a
                // string array of the same shape.
                stringOut.DataType = TypeConversion.RecursiveConvert(correctValuedType, delegate { return SolvaNia.String; });
            }
        }

        /// <inheritdoc />
        protected override void VisitAddArrayElementsPrimitive(AddArrayElementsPrimitive addArrayElementsPrimitive)
        {
            var inputTerminal = addArrayElementsPrimitive.InputTerminal;
            var outputTerminal = addArrayElementsPrimitive.OutputTerminal;

            // The input is forced to an array before either correction, so both strategies see an
            // array type.
            ForceTerminalToArray(inputTerminal);

            // This first call only corrects the input, using the real numeric verifier; its result
            // is discarded.
            UnaryTypePropagation.CorrectInputCalculateOutput(_callingVisitor, inputTerminal,
                new UnaryTypesStrategy(UnaryTypePropagation.UnaryRealNumericArrayClusterTypeVerifier));
            
            // This second call computes the output from the corrected input, using a fixed-point
            // calculator built from the node's fixed-point parameters and the output's desired
            // limits. Its element type becomes the output type.
            outputTerminal.DataType = UnaryTypePropagation.CorrectInputCalculateOutput(_callingVisitor, inputTerminal,
                new UnaryTypesStrategy(UnaryTypePropagation.UnaryNumericArrayClusterTypeVerifier,
                UnaryTypesStrategy.TypeCalculatorCustomizedForFixedPoint(addArrayElementsPrimitive.GetFixedPointParameters(),
                            outputTerminal.GetDesiredOutputLimits(),
                            addArrayElementsPrimitive.GetFixedPointParameters().DefaultOutputLimitsForAccumulators,
                            outputTerminal.GetDesiredTypeOrUnset(),
                            FixedPointOutputFormula.IdentityFormula)))
                .GetElementTypeUsingEphemeral();

            // The guard-bit adjustment below is applied to a local copy only. It feeds the word
            // length check and is not written to the output terminal.
            var elementType = inputTerminal.DataType.GetElementType();
            var outputElementType = elementType;

            if (outputElementType.IsAnyFixedPoint())
            {
                // if the output has custom limits, use those, otherwise use the defaults
                int guardBits = outputTerminal.GetDesiredOutputLimits() != null && outputTerminal.GetDesiredOutputLimits().GuardBits != -1
                    ? outputTerminal.GetDesiredOutputLimits().GuardBits
                    : addArrayElementsPrimitive.GetFixedPointParameters().DefaultGuardBits;

                // assumes that the type propagation code above will return the correct output type
                // Adjust to account for the number of addition operations in the primitive
                if (guardBits > 0)
                {
                    // Sign and right-hand value are kept and guard bits are added to the left-hand
                    // value. Example: an element with GetLeft 16 and 8 guard bits becomes a
                    // fixed-point type with left value 24.
                    outputElementType = SolvaNia.Factory.MakeFixedPoint(elementType.IsSigned(), (short)(elementType.GetLeft() + guardBits), elementType.GetRight());
                }
            }
            // The check runs for every element type, not only for fixed-point ones, and the
            // message goes on the node rather than on a terminal.
            if (SemanticAnalysisTools.HasUnboundedWordLength(outputElementType, FixedPointParameters.Defaults))
            {
                DfirMessageHelper.SetDfirMessage(addArrayElementsPrimitive,
                    CommonNodeUserMessages.CreateInternalFixedPointTypeExceededTargetMaximumWordLengthMessage(outputElementType, FixedPointParameters.Defaults.TargetMaximumWordLength));
            }
        }

        /// <inheritdoc />
        protected override void VisitArraySizePrimitive(ArraySizePrimitive arraySizePrimitive)
        {
            ForceTerminalToArray(arraySizePrimitive.InputTerminal);
            // The returned type is ignored; the corrected input type is read back from the
            // terminal to decide the output.
            UnaryTypePropagation.CorrectInputCalculateOutput(_callingVisitor, arraySizePrimitive.InputTerminal, UnaryTypesStrategy.NonVoidScalarStrategy);
            if (arraySizePrimitive.InputTerminal.DataType.GetRank() > 1)
            {
                // A multi-dimensional input gives a 1D Int32 array output, which the inference
                // helper may then finalize using the visitor's maximum inferred fixed size.
                arraySizePrimitive.OutputTerminal.DataType = SolvaNia.Int32Array1D;
                ArraySizeInferenceHelper.InferSizeAndFinalizeType(arraySizePrimitive, _callingVisitor.MaximumInferredFixedSizeArraySize);
            }
            else
            {
                // Input of rank 1 or lower gives a single Int32.
                arraySizePrimitive.OutputTerminal.DataType = SolvaNia.Int32;
            }
        }

        /// <inheritdoc />
        protected override void VisitMultiplyArrayElementsPrimitive(MultiplyArrayElementsPrimitive multiplyArrayElementsPrimitive)
        {
            var inputTerminal = multiplyArrayElementsPrimitive.InputTerminal;
            var outputTerminal = multiplyArrayElementsPrimitive.OutputTerminal;
            ForceTerminalToArray(inputTerminal);
            // The strategy rejects fixed-point elements, and the output is the element type of the
            // corrected array.
            UnaryTypePropagation.CorrectInputCalculateOutput(_callingVisitor, inputTerminal, UnaryTypesStrategy.NumericScalarNotFixedPointWithinArrayStrategy);
            outputTerminal.DataType = inputTerminal.DataType.GetElementTypeUsingEphemeral();
        }

        /// <inheritdoc />
        protected override void VisitAndArrayElementsPrimitive(AndArrayElementsPrimitive andArrayElementsPrimitive)
        {
            var inputTerminal = andArrayElementsPrimitive.InputTerminal;
            var outputTerminal = andArrayElementsPrimitive.OutputTerminal;
            ForceTerminalToArray(inputTerminal);
            // The AND and OR visits use the same error-or-Boolean element strategy and give the
            // output the array's element type.
            UnaryTypePropagation.CorrectInputCalculateOutput(_callingVisitor, inputTerminal, UnaryTypesStrategy.ErrorOrBooleanScalarWithinArrayStrategy);
            outputTerminal.DataType = inputTerminal.DataType.GetElementTypeUsingEphemeral();
        }

        /// <inheritdoc />
        protected override void VisitOrArrayElementsPrimitive(OrArrayElementsPrimitive orArrayElementsPrimitive)
        {
            var inputTerminal = orArrayElementsPrimitive.InputTerminal;
            var outputTerminal = orArrayElementsPrimitive.OutputTerminal;
            ForceTerminalToArray(inputTerminal);
            UnaryTypePropagation.CorrectInputCalculateOutput(_callingVisitor, inputTerminal, UnaryTypesStrategy.ErrorOrBooleanScalarWithinArrayStrategy);
            outputTerminal.DataType = inputTerminal.DataType.GetElementTypeUsingEphemeral();
        }

        /// <inheritdoc />
        protected override void VisitReverse1DArrayPrimitive(Reverse1DArrayPrimitive reverse1DArrayPrimitive)
        {
            var inputTerminal = reverse1DArrayPrimitive.InputTerminal;
            var outputTerminal = reverse1DArrayPrimitive.OutputTerminal;
            // The input is forced to one dimension, and the output type equals the input type, so
            // a fixed-size array stays fixed-size.
            ForceTerminalTo1DArray(inputTerminal);
            UnaryTypePropagation.CorrectInputCalculateOutput(_callingVisitor, inputTerminal, UnaryTypesStrategy.NonVoidScalarStrategy);
            outputTerminal.DataType = inputTerminal.DataType;
        }

        /// <inheritdoc />
        protected override void VisitIsEmptyArrayPrimitive(IsEmptyArrayPrimitive isEmptyArrayPrimitive)
        {
            var inputTerminal = isEmptyArrayPrimitive.InputTerminal;
            var outputTerminal = isEmptyArrayPrimitive.OutputTerminal;
            ForceTerminalToArray(inputTerminal);
            UnaryTypePropagation.CorrectInputCalculateOutput(_callingVisitor, inputTerminal, UnaryTypesStrategy.NonVoidScalarStrategy);
            // The output is always Boolean, whatever the array's element type or rank.
            outputTerminal.DataType = SolvaNia.Boolean;
        }

        /// <inheritdoc />
        protected override void VisitSplit1DArrayPrimitive(Split1DArrayPrimitive split1DArrayPrimitive)
        {
            ForceTerminalTo1DArray(split1DArrayPrimitive.ArrayInTerminal);
            UnaryTypePropagation.CorrectInputCalculateOutput(_callingVisitor, split1DArrayPrimitive.ArrayInTerminal, UnaryTypesStrategy.NonVoidScalarStrategy);
            split1DArrayPrimitive.IndexInTerminal.DataType = SolvaNia.Int32;
            // A fixed-size input lets the inference helper work out the sizes of both outputs. Any
            // other array simply passes its type to both outputs unchanged.
            if (split1DArrayPrimitive.ArrayInTerminal.DataType.IsFixedSizeArray())
            {
                ArraySizeInferenceHelper.InferSizeAndFinalizeType(split1DArrayPrimitive, _callingVisitor.MaximumInferredFixedSizeArraySize, _callingVisitor.CallingSemanticAnalyzer.TerminalConstraintProvider);
            }
            else
            {
                split1DArrayPrimitive.BeforeArrayTerminal.DataType = split1DArrayPrimitive.ArrayInTerminal.DataType;
                split1DArrayPrimitive.AfterArrayTerminal.DataType = split1DArrayPrimitive.ArrayInTerminal.DataType;
            }
        }
    }
}
