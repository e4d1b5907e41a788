/*
 * Gives each primitive kind a fixed terminal layout and rebuilds a primitive's terminals from that
 * layout when its kind changes. The layouts are private static ParameterGeometry fields of
 * Primitive. GetGeometriesByKind finds them by reflection on first use and keys them by field
 * name. ChangeKind looks up the new kind there, removes the current terminals, copies the
 * geometry's size and adds one terminal per terminal geometry. PrimitiveGeometries holds shared
 * pieces used by several primitives: numbered input and output terminal geometries, a shifted
 * output geometry and the growable terminal height.
 */
using System.Linq;

using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Modeling;

namespace NationalInstruments.LabVIEW.VI.SourceModel
{
    /// <summary>
    /// A class for LabVIEW built-in primitives (e.g. Add, Subtract, FloatToString etc).
    /// It derives from <see cref="Node"/>.
    /// </summary>
    public partial class Primitive : Node
    {
        // The geometry of each kind that has one: the field named after the kind ("_sortArrayOfStringGeometry" for
        // SortArrayOfString), read once the fields are set.
        private static System.Collections.Generic.Dictionary<string, ParameterGeometry> _geometriesByKind;

        /// <summary>
        /// Builds the kind-to-geometry table on the first call and returns the cached table on
        /// later calls. An entry comes from every non-public static field of Primitive, in any part
        /// of the partial class, whose type is exactly ParameterGeometry and whose name starts with
        /// an underscore and ends in Geometry.
        /// </summary>
        private static System.Collections.Generic.Dictionary<string, ParameterGeometry> GetGeometriesByKind()
        {
            // The key drops the leading underscore and the trailing "Geometry". For example,
            // "_sortArrayOfStringGeometry" has 26 characters; 26 minus the 9 of "_Geometry" is 17,
            // and Substring(1, 17) gives "sortArrayOfString". The comparer ignores case, so
            // kind.ToString() giving "SortArrayOfString" finds it. Two field names that differ
            // only in case would make the same key, and ToDictionary throws on that.
            return _geometriesByKind ?? (_geometriesByKind = typeof(Primitive).GetFields(System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static)
                .Where(f => f.FieldType == typeof(ParameterGeometry) && f.Name.StartsWith("_", System.StringComparison.Ordinal) && f.Name.EndsWith("Geometry", System.StringComparison.Ordinal))
                .ToDictionary(f => f.Name.Substring(1, f.Name.Length - "_Geometry".Length), f => (ParameterGeometry)f.GetValue(null), System.StringComparer.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Gives the primitive the terminals and size of the new kind's geometry (written new: the <c>Kind</c> setter calls
        /// it): its terminals are replaced by one per terminal geometry, named by their index, inputs where the geometry
        /// attaches wires on the left or top, outputs where it attaches them on the right or bottom. A kind without a
        /// geometry keeps the terminals it has.
        /// </summary>
        /// <param name="kind">The new kind.</param>
        private void ChangeKind(PrimitiveKind kind)
        {
            ParameterGeometry geometry;
            // Leaves the terminals untouched when the kind is unchanged or has no geometry entry.
            // Because the test compares with _kind, a call made after _kind already holds the new
            // kind does nothing.
            if (kind == _kind || !GetGeometriesByKind().TryGetValue(kind.ToString(), out geometry))
            {
                return;
            }
            // Enumerates a ToList copy so that removing terminals cannot disturb the enumeration
            // of NodeTerminals; every existing terminal is removed before any new one is added.
            foreach (NodeTerminal terminal in NodeTerminals.ToList())
            {
                terminal.Remove();
            }
            // The primitive's size is replaced outright by the geometry's width and height.
            Width = geometry.Width;
            Height = geometry.Height;
            // Terminals are added in the order of TerminalGeometries, so each terminal's position
            // in that list is also its identifier.
            for (int i = 0; i < geometry.TerminalGeometries.Count; i++)
            {
                TerminalGeometry terminalGeometry = geometry.TerminalGeometries[i];
                // Only the terminal geometry's hotspot decides the direction, not the direction
                // list given to Direct. A relative hotspot of exactly 1 on either axis (right or
                // bottom edge) makes an output. Any other value, such as 0 or 0.5, makes an input.
                Direction direction = terminalGeometry.RelativeHotspotX == 1 || terminalGeometry.RelativeHotspotY == 1 ? Direction.Output : Direction.Input;
                // The invariant culture keeps the identifiers as plain digits "0", "1", "2" and so
                // on, whatever the current locale.
                string identifier = i.ToString(System.Globalization.CultureInfo.InvariantCulture);
                // The index string is passed for both string arguments, and null is passed in the
                // second position.
                Terminals.Add(new NodeTerminal(direction, null, identifier, identifier, terminalGeometry));
            }
        }

        /// <summary>
        /// Keyed "swapVectorElement". Each field below is a builtin layout with one direction per
        /// terminal passed to Direct in terminal order. Renaming a field changes the kind it
        /// serves, and ChangeKind reads only the geometry's size and terminal geometries. Here
        /// there are six directions: three inputs, then three outputs.
        /// </summary>
        private static readonly ParameterGeometry _swapVectorElementGeometry = ParameterGeometry.GetBuiltin("ThreeLeftThreeRight")
            .Direct(Direction.Input, Direction.Input, Direction.Input, Direction.Output, Direction.Output, Direction.Output);
        /// <summary>
        /// Keyed "sortArrayOfString"; one input, then one output.
        /// </summary>
        private static readonly ParameterGeometry _sortArrayOfStringGeometry = ParameterGeometry.GetBuiltin("OneLeftOneRight")
            .Direct(Direction.Input, Direction.Output);
        /// <summary>
        /// Keyed "polarToComplex"; three directions: one input, then two outputs.
        /// </summary>
        private static readonly ParameterGeometry _polarToComplexGeometry = ParameterGeometry.GetBuiltin("TwoLeftOnRight")
            .Direct(Direction.Input, Direction.Output, Direction.Output);
        /// <summary>
        /// Keyed "realAndImaginaryToComplex"; the same layout and directions as polarToComplex.
        /// </summary>
        private static readonly ParameterGeometry _realAndImaginaryToComplexGeometry = ParameterGeometry.GetBuiltin("TwoLeftOnRight")
            .Direct(Direction.Input, Direction.Output, Direction.Output);
        /// <summary>
        /// Keyed "logicalShift"; one input, then two outputs.
        /// </summary>
        private static readonly ParameterGeometry _logicalShiftGeometry = ParameterGeometry.GetBuiltin("TwoLeftOnRight")
            .Direct(Direction.Input, Direction.Output, Direction.Output);
        /// <summary>
        /// Keyed "rotate"; one input, then two outputs.
        /// </summary>
        private static readonly ParameterGeometry _rotateGeometry = ParameterGeometry.GetBuiltin("TwoLeftOnRight")
            .Direct(Direction.Input, Direction.Output, Direction.Output);
        /// <summary>
        /// Keyed "castUnitBases"; the builtin "Three" is rotated by 90 before directions are given:
        /// two outputs, then one input.
        /// </summary>
        private static readonly ParameterGeometry _castUnitBasesGeometry = ParameterGeometry.GetBuiltin("Three").Rotate(90)
            .Direct(Direction.Output, Direction.Output, Direction.Input);
        /// <summary>
        /// Keyed "realAndImaginaryToPolar"; two inputs, then two outputs.
        /// </summary>
        private static readonly ParameterGeometry _realAndImaginaryToPolarGeometry = ParameterGeometry.GetBuiltin("TwoLeftTwoRight")
            .Direct(Direction.Input, Direction.Input, Direction.Output, Direction.Output);
        /// <summary>
        /// Keyed "polarToRealAndImaginary"; two inputs, then two outputs.
        /// </summary>
        private static readonly ParameterGeometry _polarToRealAndImaginaryGeometry = ParameterGeometry.GetBuiltin("TwoLeftTwoRight")
            .Direct(Direction.Input, Direction.Input, Direction.Output, Direction.Output);
        /// <summary>
        /// Keyed "isFloatingPointEqual"; four directions: one input, then three outputs.
        /// </summary>
        private static readonly ParameterGeometry _isFloatingPointEqualGeometry = ParameterGeometry.GetBuiltin("ThreeLeftOneRight")
            .Direct(Direction.Input, Direction.Output, Direction.Output, Direction.Output);
        /// <summary>
        /// Keyed "searchSplitString"; three inputs, then three outputs.
        /// </summary>
        private static readonly ParameterGeometry _searchSplitStringGeometry = ParameterGeometry.GetBuiltin("ThreeLeftThreeRight")
            .Direct(Direction.Input, Direction.Input, Direction.Input, Direction.Output, Direction.Output, Direction.Output);
        /// <summary>
        /// Keyed "indexStringArray"; one input, then three outputs.
        /// </summary>
        private static readonly ParameterGeometry _indexStringArrayGeometry = ParameterGeometry.GetBuiltin("ThreeLeftOneRight")
            .Direct(Direction.Input, Direction.Output, Direction.Output, Direction.Output);
        /// <summary>
        /// Keyed "appendBooleanString"; five directions: one input, then four outputs.
        /// </summary>
        private static readonly ParameterGeometry _appendBooleanStringGeometry = ParameterGeometry.GetBuiltin("FourLeftOneRight")
            .Direct(Direction.Input, Direction.Output, Direction.Output, Direction.Output, Direction.Output);
        /// <summary>
        /// Keyed "pickLine"; one input, then three outputs.
        /// </summary>
        private static readonly ParameterGeometry _pickLineGeometry = ParameterGeometry.GetBuiltin("ThreeLeftOneRight")
            .Direct(Direction.Input, Direction.Output, Direction.Output, Direction.Output);
        /// <summary>
        /// Keyed "matchFirstString"; two inputs, then two outputs.
        /// </summary>
        private static readonly ParameterGeometry _matchFirstStringGeometry = ParameterGeometry.GetBuiltin("TwoLeftTwoRight")
            .Direct(Direction.Input, Direction.Input, Direction.Output, Direction.Output);
        /// <summary>
        /// Keyed "matchBooleanString"; five directions: two inputs, then three outputs.
        /// </summary>
        private static readonly ParameterGeometry _matchBooleanStringGeometry = ParameterGeometry.GetBuiltin("ThreeLeftTwoRight")
            .Direct(Direction.Input, Direction.Input, Direction.Output, Direction.Output, Direction.Output);
        /// <summary>
        /// Keyed "rotateLeftWithCarry"; two inputs, then two outputs.
        /// </summary>
        private static readonly ParameterGeometry _rotateLeftWithCarryGeometry = ParameterGeometry.GetBuiltin("TwoLeftTwoRight")
            .Direct(Direction.Input, Direction.Input, Direction.Output, Direction.Output);
        /// <summary>
        /// Keyed "rotateRightWithCarry"; two inputs, then two outputs.
        /// </summary>
        private static readonly ParameterGeometry _rotateRightWithCarryGeometry = ParameterGeometry.GetBuiltin("TwoLeftTwoRight")
            .Direct(Direction.Input, Direction.Input, Direction.Output, Direction.Output);
        /// <summary>
        /// Keyed "flatten"; the layout is rotated by 180 first, then given one output followed by
        /// two inputs.
        /// </summary>
        private static readonly ParameterGeometry _flattenGeometry = ParameterGeometry.GetBuiltin("TwoLeftOnRight").Rotate(180)
            .Direct(Direction.Output, Direction.Input, Direction.Input);
        /// <summary>
        /// Keyed "unflatten"; two inputs, then two outputs.
        /// </summary>
        private static readonly ParameterGeometry _unflattenGeometry = ParameterGeometry.GetBuiltin("TwoLeftTwoRight")
            .Direct(Direction.Input, Direction.Input, Direction.Output, Direction.Output);
        /// <summary>
        /// Keyed "flattenToXml"; eight directions: six inputs, one output, then a last input.
        /// </summary>
        private static readonly ParameterGeometry _flattenToXmlGeometry = ParameterGeometry.GetBuiltin("FourLeftFourRight")
            .Direct(Direction.Input, Direction.Input, Direction.Input, Direction.Input, Direction.Input, Direction.Input, Direction.Output, Direction.Input);
        /// <summary>
        /// Keyed "unflattenFromXml"; eight directions: four inputs, three outputs, then a last
        /// input.
        /// </summary>
        private static readonly ParameterGeometry _unflattenFromXmlGeometry = ParameterGeometry.GetBuiltin("FourLeftFourRight")
            .Direct(Direction.Input, Direction.Input, Direction.Input, Direction.Input, Direction.Output, Direction.Output, Direction.Output, Direction.Input);
        /// <summary>
        /// Keyed "typeCast"; "Three" rotated by 90, with two outputs, then one input.
        /// </summary>
        private static readonly ParameterGeometry _typeCastGeometry = ParameterGeometry.GetBuiltin("Three").Rotate(90)
            .Direct(Direction.Output, Direction.Output, Direction.Input);
        /// <summary>
        /// Keyed "coerceToType"; the same rotated layout and directions as typeCast.
        /// </summary>
        private static readonly ParameterGeometry _coerceToTypeGeometry = ParameterGeometry.GetBuiltin("Three").Rotate(90)
            .Direct(Direction.Output, Direction.Output, Direction.Input);
        /// <summary>
        /// Keyed "scanStringForTokens"; ten directions: four inputs, then six outputs.
        /// </summary>
        private static readonly ParameterGeometry _scanStringForTokensGeometry = ParameterGeometry.GetBuiltin("FourLeftTwoMiddleFourRight")
            .Direct(Direction.Input, Direction.Input, Direction.Input, Direction.Input, Direction.Output, Direction.Output, Direction.Output, Direction.Output, Direction.Output, Direction.Output);
        /// <summary>
        /// Keyed "textToUtf8"; twelve directions: eight inputs, an output, two inputs, then a last
        /// output.
        /// </summary>
        private static readonly ParameterGeometry _textToUtf8Geometry = ParameterGeometry.GetBuiltin("FourLeftFourMiddleFourRight")
            .Direct(Direction.Input, Direction.Input, Direction.Input, Direction.Input, Direction.Input, Direction.Input, Direction.Input, Direction.Input, Direction.Output, Direction.Input, Direction.Input, Direction.Output);
        /// <summary>
        /// Keyed "utf8ToText"; the same twelve directions as textToUtf8.
        /// </summary>
        private static readonly ParameterGeometry _utf8ToTextGeometry = ParameterGeometry.GetBuiltin("FourLeftFourMiddleFourRight")
            .Direct(Direction.Input, Direction.Input, Direction.Input, Direction.Input, Direction.Input, Direction.Input, Direction.Input, Direction.Input, Direction.Output, Direction.Input, Direction.Input, Direction.Output);
        /// <summary>
        /// Keyed "numberToExponentialString"; five directions: one input, then four outputs.
        /// </summary>
        private static readonly ParameterGeometry _numberToExponentialStringGeometry = ParameterGeometry.GetBuiltin("ThreeLeftOneMiddleOneRight")
            .Direct(Direction.Input, Direction.Output, Direction.Output, Direction.Output, Direction.Output);
        /// <summary>
        /// Keyed "numberToFractionalString"; one input, then four outputs.
        /// </summary>
        private static readonly ParameterGeometry _numberToFractionalStringGeometry = ParameterGeometry.GetBuiltin("ThreeLeftOneMiddleOneRight")
            .Direct(Direction.Input, Direction.Output, Direction.Output, Direction.Output, Direction.Output);
        /// <summary>
        /// Keyed "numberToEngineeringString"; one input, then four outputs.
        /// </summary>
        private static readonly ParameterGeometry _numberToEngineeringStringGeometry = ParameterGeometry.GetBuiltin("ThreeLeftOneMiddleOneRight")
            .Direct(Direction.Input, Direction.Output, Direction.Output, Direction.Output, Direction.Output);
        /// <summary>
        /// Keyed "decimalStringToNumber"; two inputs, then three outputs.
        /// </summary>
        private static readonly ParameterGeometry _decimalStringToNumberGeometry = ParameterGeometry.GetBuiltin("ThreeLeftTwoRight")
            .Direct(Direction.Input, Direction.Input, Direction.Output, Direction.Output, Direction.Output);
        /// <summary>
        /// Keyed "hexadecimalStringToNumber"; two inputs, then three outputs.
        /// </summary>
        private static readonly ParameterGeometry _hexadecimalStringToNumberGeometry = ParameterGeometry.GetBuiltin("ThreeLeftTwoRight")
            .Direct(Direction.Input, Direction.Input, Direction.Output, Direction.Output, Direction.Output);
        /// <summary>
        /// Keyed "octalStringToNumber"; two inputs, then three outputs.
        /// </summary>
        private static readonly ParameterGeometry _octalStringToNumberGeometry = ParameterGeometry.GetBuiltin("ThreeLeftTwoRight")
            .Direct(Direction.Input, Direction.Input, Direction.Output, Direction.Output, Direction.Output);
        /// <summary>
        /// Keyed "fractionalExponentStringToNumber"; six directions: two inputs, then four outputs.
        /// </summary>
        private static readonly ParameterGeometry _fractionalExponentStringToNumberGeometry = ParameterGeometry.GetBuiltin("ThreeLeftOneMiddleTwoRight")
            .Direct(Direction.Input, Direction.Input, Direction.Output, Direction.Output, Direction.Output, Direction.Output);
        /// <summary>
        /// Keyed "complexConjugate"; one input, then one output.
        /// </summary>
        private static readonly ParameterGeometry _complexConjugateGeometry = ParameterGeometry.GetBuiltin("OneLeftOneRight")
            .Direct(Direction.Input, Direction.Output);
        /// <summary>
        /// Keyed "complexToPolar"; rotated by 180, then one output followed by two inputs.
        /// </summary>
        private static readonly ParameterGeometry _complexToPolarGeometry = ParameterGeometry.GetBuiltin("TwoLeftOnRight").Rotate(180)
            .Direct(Direction.Output, Direction.Input, Direction.Input);
        /// <summary>
        /// Keyed "complexToRealImaginary"; the same as complexToPolar.
        /// </summary>
        private static readonly ParameterGeometry _complexToRealImaginaryGeometry = ParameterGeometry.GetBuiltin("TwoLeftOnRight").Rotate(180)
            .Direct(Direction.Output, Direction.Input, Direction.Input);
        /// <summary>
        /// Keyed "toByteInteger". This and each conversion field after it uses the builtin
        /// "Conversion" with one input, then one output.
        /// </summary>
        private static readonly ParameterGeometry _toByteIntegerGeometry = ParameterGeometry.GetBuiltin("Conversion")
            .Direct(Direction.Input, Direction.Output);
        /// <summary>
        /// Keyed "toWordInteger".
        /// </summary>
        private static readonly ParameterGeometry _toWordIntegerGeometry = ParameterGeometry.GetBuiltin("Conversion")
            .Direct(Direction.Input, Direction.Output);
        /// <summary>
        /// Keyed "toLongInteger".
        /// </summary>
        private static readonly ParameterGeometry _toLongIntegerGeometry = ParameterGeometry.GetBuiltin("Conversion")
            .Direct(Direction.Input, Direction.Output);
        /// <summary>
        /// Keyed "toQuadInteger".
        /// </summary>
        private static readonly ParameterGeometry _toQuadIntegerGeometry = ParameterGeometry.GetBuiltin("Conversion")
            .Direct(Direction.Input, Direction.Output);
        /// <summary>
        /// Keyed "toUnsignedByteInteger".
        /// </summary>
        private static readonly ParameterGeometry _toUnsignedByteIntegerGeometry = ParameterGeometry.GetBuiltin("Conversion")
            .Direct(Direction.Input, Direction.Output);
        /// <summary>
        /// Keyed "toUnsignedWordInteger".
        /// </summary>
        private static readonly ParameterGeometry _toUnsignedWordIntegerGeometry = ParameterGeometry.GetBuiltin("Conversion")
            .Direct(Direction.Input, Direction.Output);
        /// <summary>
        /// Keyed "toUnsignedLongInteger".
        /// </summary>
        private static readonly ParameterGeometry _toUnsignedLongIntegerGeometry = ParameterGeometry.GetBuiltin("Conversion")
            .Direct(Direction.Input, Direction.Output);
        /// <summary>
        /// Keyed "toUnsignedQuadInteger".
        /// </summary>
        private static readonly ParameterGeometry _toUnsignedQuadIntegerGeometry = ParameterGeometry.GetBuiltin("Conversion")
            .Direct(Direction.Input, Direction.Output);
        /// <summary>
        /// Keyed "toSinglePrecisionFloat".
        /// </summary>
        private static readonly ParameterGeometry _toSinglePrecisionFloatGeometry = ParameterGeometry.GetBuiltin("Conversion")
            .Direct(Direction.Input, Direction.Output);
        private static readonly ParameterGeometry _toDoublePrecisionFloatGeometry = ParameterGeometry.GetBuiltin("Conversion")
            .Direct(Direction.Input, Direction.Output);
        /// <summary>
        /// Keyed "toExtendedPrecisionFloat".
        /// </summary>
        private static readonly ParameterGeometry _toExtendedPrecisionFloatGeometry = ParameterGeometry.GetBuiltin("Conversion")
            .Direct(Direction.Input, Direction.Output);
        /// <summary>
        /// Keyed "toSinglePrecisionComplex".
        /// </summary>
        private static readonly ParameterGeometry _toSinglePrecisionComplexGeometry = ParameterGeometry.GetBuiltin("Conversion")
            .Direct(Direction.Input, Direction.Output);
        private static readonly ParameterGeometry _toDoublePrecisionComplexGeometry = ParameterGeometry.GetBuiltin("Conversion")
            .Direct(Direction.Input, Direction.Output);
        /// <summary>
        /// Keyed "toExtendedPrecisionComplex".
        /// </summary>
        private static readonly ParameterGeometry _toExtendedPrecisionComplexGeometry = ParameterGeometry.GetBuiltin("Conversion")
            .Direct(Direction.Input, Direction.Output);
    }

    /// <summary>
    /// This class contains default geometries used by a series of primitives.
    /// </summary>
    public static class PrimitiveGeometries
    {
        /// <summary>
        /// The height of one terminal of a growable primitive (written new: the array nodes stack their growable
        /// terminals this far apart, the height of the terminal geometries below).
        /// </summary>
        public const double GrowableTerminalHeight = 14;

        ///<summary>
        /// Terminal 1 geometry for a series of primitives
        ///</summary>
        public static readonly TerminalGeometry Input1TerminalGeometry = new TerminalGeometry(0, 0, 14, 14, 0, 0.5);

        ///<summary>
        /// Terminal 2 geometry for a series of primitives
        ///</summary>
        public static readonly TerminalGeometry Input2TerminalGeometry = new TerminalGeometry(0, 14, 14, 14, 0, 0.5);

        ///<summary>
        /// Terminal 3 geometry for a series of primitives
        ///</summary>
        public static readonly TerminalGeometry Input3TerminalGeometry = new TerminalGeometry(0, 28, 14, 14, 0, 0.5);

        ///<summary>
        /// Terminal 4 geometry for a series of primitives
        ///</summary>
        public static readonly TerminalGeometry Input4TerminalGeometry = new TerminalGeometry(0, 42, 14, 14, 0, 0.5);

        ///<summary>
        /// Terminal 5 geometry for a series of primitives
        ///</summary>
        public static readonly TerminalGeometry Input5TerminalGeometry = new TerminalGeometry(0, 56, 14, 14, 0, 0.5);

        ///<summary>
        /// Terminal 6 geometry for a series of primitives
        ///</summary>
        public static readonly TerminalGeometry Input6TerminalGeometry = new TerminalGeometry(0, 70, 14, 14, 0, 0.5);

        ///<summary>
        /// Terminal 7 geometry for a series of primitives
        ///</summary>
        public static readonly TerminalGeometry Input7TerminalGeometry = new TerminalGeometry(0, 84, 14, 14, 0, 0.5);

        ///<summary>
        /// Terminal 8 geometry for a series of primitives
        ///</summary>
        public static readonly TerminalGeometry Input8TerminalGeometry = new TerminalGeometry(0, 98, 14, 14, 0, 0.5);

        ///<summary>
        /// Terminal 1 geometry for a series of primitives
        ///</summary>
        public static readonly TerminalGeometry Output1TerminalGeometry = new TerminalGeometry(14, 0, 14, 14, 1, 0.5);

        ///<summary>
        /// Terminal 2 geometry for a series of primitives
        ///</summary>
        public static readonly TerminalGeometry Output2TerminalGeometry = new TerminalGeometry(14, 14, 14, 14, 1, 0.5);

        ///<summary>
        /// Terminal 3 geometry for a series of primitives
        ///</summary>
        public static readonly TerminalGeometry Output3TerminalGeometry = new TerminalGeometry(14, 28, 14, 14, 1, 0.5);

        ///<summary>
        /// Terminal 4 geometry for a series of primitives
        ///</summary>
        public static readonly TerminalGeometry Output4TerminalGeometry = new TerminalGeometry(14, 42, 14, 14, 1, 0.5);

        ///<summary>
        /// Terminal 5 geometry for a series of primitives
        ///</summary>
        public static readonly TerminalGeometry Output5TerminalGeometry = new TerminalGeometry(14, 56, 14, 14, 1, 0.5);

        ///<summary>
        /// Terminal 6 geometry for a series of primitives
        ///</summary>
        public static readonly TerminalGeometry Output6TerminalGeometry = new TerminalGeometry(14, 70, 14, 14, 1, 0.5);

        ///<summary>
        /// Terminal 7 geometry for a series of primitives
        ///</summary>
        public static readonly TerminalGeometry Output7TerminalGeometry = new TerminalGeometry(14, 84, 14, 14, 1, 0.5);

        ///<summary>
        /// Terminal 8 geometry for a series of primitives
        ///</summary>
        public static readonly TerminalGeometry Output8TerminalGeometry = new TerminalGeometry(14, 98, 14, 14, 1, 0.5);

        ///<summary>
        /// Geometry for shift registers
        ///</summary>
        public static readonly TerminalGeometry ShiftedOutputTerminalGeometry = new TerminalGeometry(14, 7, 14, 14, 1, 0.5);
    }
}
