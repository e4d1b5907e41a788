/*
 * Assigns each virtual-machine instruction a fixed byte value, from 0 to 84 with no gaps, grouped
 * in regions for program flow, time, boolean, integer and float arithmetic, math functions,
 * formatter and aggregate operations. The enum holds no logic, and every member has an explicit
 * initializer, so a member's number depends only on that initializer and never on where it is
 * declared. The numeric groups are evenly spaced: the three integer groups list the same nine
 * operations nine apart, the two float groups list eight operations eight apart, and the Float32
 * and Float64 math functions sit seven apart. The SuppressMessage attributes on the enum and on
 * every member only silence code-analysis rules about naming, spelling and the non-Int32
 * underlying type, and they change nothing at run time.
 */
namespace NationalInstruments.LabVIEW.VI.VirtualMachine.Runtime.Vivm
{
    #region Namespaces

    using System.Diagnostics.CodeAnalysis;
    #endregion

    /// <summary>
    /// OpCodes that can be dispatched by the VM.
    /// </summary>
    [SuppressMessage("Microsoft.Design", "CA1028:EnumStorageShouldBeInt32", Justification = "TODO")]
    public enum OpCode : byte
    {
        #region ProgramFlow

        /// <summary>
        /// Value 0 is default(OpCode), so a zero-initialized field, a new OpCode array element or a
        /// zero byte cast to OpCode all read as opHalt. Every member carries two suppressions:
        /// CA1709 for the lowercase op prefix and LRF001 for constants that are not PascalCase.
        /// SuppressMessage is conditional on the CODE_ANALYSIS symbol, so in a normal build these
        /// attributes are not emitted at all.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "op", Justification = "TODO")]
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRF001:ConstFieldsShouldBePascalCased", Justification = "TODO")]
        opHalt = 000,

        /// <summary>
        /// Value 1 (0x01). Leading zeros in these literals are plain decimal in C#, which has no
        /// octal literals, so 001 is 1 and the later 010 is ten, not eight.
        /// </summary>
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRF001:ConstFieldsShouldBePascalCased", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "op", Justification = "TODO")]
        opCall = 001,

        /// <summary>
        /// Value 2. The ProgramFlow region holds six consecutive codes, 0 through 5.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "op", Justification = "TODO")]
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRF001:ConstFieldsShouldBePascalCased", Justification = "TODO")]
        opCallByRef = 002,

        /// <summary>
        /// Value 3. Each member's number comes from its explicit initializer, so moving this line
        /// elsewhere keeps it at 3, while editing the initializer changes the byte it stands for.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "op", Justification = "TODO")]
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRF001:ConstFieldsShouldBePascalCased", Justification = "TODO")]
        opDone = 003,

        /// <summary>
        /// Value 4. A new member added here without an initializer would take the previous value
        /// plus one, which is 5. It would then silently share that value with opWaitFor, because C#
        /// permits duplicate enum values.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "op", Justification = "TODO")]
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRF001:ConstFieldsShouldBePascalCased", Justification = "TODO")]
        opTrigger = 004,

        /// <summary>
        /// Value 5, the last ProgramFlow code. The Time region continues at 6 with no gap.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "op", Justification = "TODO")]
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRF001:ConstFieldsShouldBePascalCased", Justification = "TODO")]
        opWaitFor = 005,

        #endregion ProgramFlow

        #region Time

        /// <summary>
        /// Value 6, the first of three Time codes, which span 6 to 8.
        /// </summary>
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRF001:ConstFieldsShouldBePascalCased", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "op", Justification = "TODO")]
        opGetTime = 006,

        /// <summary>
        /// Value 7, the middle Time code. The literal 007 is decimal seven, the same as 7.
        /// </summary>
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRF001:ConstFieldsShouldBePascalCased", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "op", Justification = "TODO")]
        opSleep = 007,

        /// <summary>
        /// Value 8. The literal 008 would be an invalid octal literal in C or C++, but C# reads it
        /// as decimal 8, and the same holds for 009 below.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "op", Justification = "TODO")]
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRF001:ConstFieldsShouldBePascalCased", Justification = "TODO")]
        opSleepTill = 008,

        #endregion Time

        #region BooleanOperations

        /// <summary>
        /// Value 9, the first of five BooleanOperations codes, which span 9 to 13.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "op", Justification = "TODO")]
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRF001:ConstFieldsShouldBePascalCased", Justification = "TODO")]
        opBranch = 009,

        /// <summary>
        /// Value 10 (0x0A), written 010 and read by C# as decimal ten. The extra CA1704 suppression
        /// covers the spelling rule's objection to Munge, a word its dictionary does not contain.
        /// </summary>
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRF001:ConstFieldsShouldBePascalCased", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "op", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Munge", Justification = "TODO")]
        opBitMunge = 010,

        /// <summary>
        /// Value 11 (0x0B). opAnd, opOr and opXor sit at 11, 12 and 13 with no gap, so a single
        /// range test from 11 to 13 covers all three.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "op", Justification = "TODO")]
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRF001:ConstFieldsShouldBePascalCased", Justification = "TODO")]
        opAnd = 011,

        /// <summary>
        /// Value 12 (0x0C), between opAnd at 11 and opXor at 13.
        /// </summary>
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRF001:ConstFieldsShouldBePascalCased", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "op", Justification = "TODO")]
        opOr = 012,

        /// <summary>
        /// Value 13, the last BooleanOperations code. Int8Operations starts at 14.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "op", Justification = "TODO")]
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRF001:ConstFieldsShouldBePascalCased", Justification = "TODO")]
        opXor = 013,

        #endregion BooleanOperations

        #region Int8Operations

        /// <summary>
        /// Value 14 (0x0E), the first of nine Int8 codes, which span 14 to 22. The Int8, Int16 and
        /// Int32 groups list the same nine operations in the same order, nine apart: opAddInt8 is
        /// 14, opAddInt16 is 23 and opAddInt32 is 32.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "op", Justification = "TODO")]
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRF001:ConstFieldsShouldBePascalCased", Justification = "TODO")]
        opAddInt8 = 014,

        /// <summary>
        /// Value 15, offset 1 within the Int8 group. opSubInt16 is 24 and opSubInt32 is 33, each
        /// nine higher.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "op", Justification = "TODO")]
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRF001:ConstFieldsShouldBePascalCased", Justification = "TODO")]
        opSubInt8 = 015,

        /// <summary>
        /// Value 16 (0x10), offset 2. CA1704 is suppressed for the abbreviation Mul, which the
        /// spelling rule does not accept.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "op", Justification = "TODO")]
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRF001:ConstFieldsShouldBePascalCased", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Mul", Justification = "TODO")]
        opMulInt8 = 016,

        /// <summary>
        /// Value 17, offset 3 in its group. Adding nine, 17 + 9 = 26, gives opDivInt16.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "op", Justification = "TODO")]
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRF001:ConstFieldsShouldBePascalCased", Justification = "TODO")]
        opDivInt8 = 017,

        /// <summary>
        /// Value 18, offset 4. The float groups have no Mod member, and in those groups offset 4
        /// holds an Abs code instead.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "op", Justification = "TODO")]
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRF001:ConstFieldsShouldBePascalCased", Justification = "TODO")]
        opModInt8 = 018,

        /// <summary>
        /// Value 19, offset 5. Select appears only in the three integer groups, which is one reason
        /// those groups have nine members and the float groups eight.
        /// </summary>
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRF001:ConstFieldsShouldBePascalCased", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "op", Justification = "TODO")]
        opSelectInt8 = 019,

        /// <summary>
        /// Value 20, offset 6 in the integer groups. The float groups place Compare at offset 5, so
        /// opCompareFloat32 is 46 = 41 + 5, not 41 + 6.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "op", Justification = "TODO")]
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRF001:ConstFieldsShouldBePascalCased", Justification = "TODO")]
        opCompareInt8 = 020,

        /// <summary>
        /// Value 21 (0x15), offset 7. The next typed Move code, opMoveInt16, is 30.
        /// </summary>
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRF001:ConstFieldsShouldBePascalCased", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "op", Justification = "TODO")]
        opMoveInt8 = 021,

        /// <summary>
        /// Value 22, the last Int8 code. The six ConverTo members keep the spelling Conver as it
        /// stands, and each carries a CA1704 suppression for it. Renaming a member changes only its
        /// name, since the byte value comes from the initializer.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "op", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Conver", Justification = "TODO")]
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRF001:ConstFieldsShouldBePascalCased", Justification = "TODO")]
        opConverToInt8 = 022,

        #endregion Int8Operations

        #region Int16Operations

        /// <summary>
        /// Value 23 (0x17), which is 14 + 9. It starts the Int16 group, which spans 23 to 31.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "op", Justification = "TODO")]
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRF001:ConstFieldsShouldBePascalCased", Justification = "TODO")]
        opAddInt16 = 023,

        /// <summary>
        /// Value 24, offset 1, which matches opSubInt8 at 15 plus nine.
        /// </summary>
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRF001:ConstFieldsShouldBePascalCased", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "op", Justification = "TODO")]
        opSubInt16 = 024,

        /// <summary>
        /// Value 25 (0x19), offset 2. Its three suppressions match opMulInt8 but are listed in a
        /// different order, and attribute order has no meaning in C#.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Mul", Justification = "TODO")]
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRF001:ConstFieldsShouldBePascalCased", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "op", Justification = "TODO")]
        opMulInt16 = 025,

        /// <summary>
        /// Value 26, offset 3. Division sits at offset 3 in all five numeric groups: 17, 26, 35, 44
        /// and 52.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "op", Justification = "TODO")]
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRF001:ConstFieldsShouldBePascalCased", Justification = "TODO")]
        opDivInt16 = 026,

        /// <summary>
        /// Value 27, offset 4. The three Mod codes are 18, 27 and 36.
        /// </summary>
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRF001:ConstFieldsShouldBePascalCased", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "op", Justification = "TODO")]
        opModInt16 = 027,

        /// <summary>
        /// Value 28 (0x1C), offset 5. The three Select codes are 19, 28 and 37.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "op", Justification = "TODO")]
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRF001:ConstFieldsShouldBePascalCased", Justification = "TODO")]
        opSelectInt16 = 028,

        /// <summary>
        /// Value 29. The Compare codes are 20, 29 and 38 in the integer groups, and 46 and 54 in
        /// the float groups.
        /// </summary>
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRF001:ConstFieldsShouldBePascalCased", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "op", Justification = "TODO")]
        opCompareInt16 = 029,

        /// <summary>
        /// Value 30 (0x1E), offset 7. The typed Move codes continue at 39, 47 and 55 in later
        /// groups.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "op", Justification = "TODO")]
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRF001:ConstFieldsShouldBePascalCased", Justification = "TODO")]
        opMoveInt16 = 030,

        /// <summary>
        /// Value 31, the last Int16 code. Int32Operations starts at 32.
        /// </summary>
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRF001:ConstFieldsShouldBePascalCased", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "op", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Conver", Justification = "TODO")]
        opConverToInt16 = 031,

        #endregion Int16Operations

        #region Int32Operations

        /// <summary>
        /// Value 32 (0x20), the first Int32 code, in a group that spans 32 to 40. Each Int32 code
        /// is nine above the matching Int16 code.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "op", Justification = "TODO")]
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRF001:ConstFieldsShouldBePascalCased", Justification = "TODO")]
        opAddInt32 = 032,

        /// <summary>
        /// Value 33, which is 24 + 9, at offset 1.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "op", Justification = "TODO")]
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRF001:ConstFieldsShouldBePascalCased", Justification = "TODO")]
        opSubInt32 = 033,

        /// <summary>
        /// Value 34 (0x22), offset 2. The Mul codes across the five numeric groups are 16, 25, 34,
        /// 43 and 51.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Mul", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "op", Justification = "TODO")]
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRF001:ConstFieldsShouldBePascalCased", Justification = "TODO")]
        opMulInt32 = 034,

        /// <summary>
        /// Value 35 (0x23). Subtracting the group start, 35 − 32, gives its offset of 3.
        /// </summary>
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRF001:ConstFieldsShouldBePascalCased", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "op", Justification = "TODO")]
        opDivInt32 = 035,

        /// <summary>
        /// Value 36, the last Mod code. No value in the float groups is named Mod.
        /// </summary>
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRF001:ConstFieldsShouldBePascalCased", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "op", Justification = "TODO")]
        opModInt32 = 036,

        /// <summary>
        /// Value 37 (0x25), the last of the three Select codes.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "op", Justification = "TODO")]
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRF001:ConstFieldsShouldBePascalCased", Justification = "TODO")]
        opSelectInt32 = 037,

        /// <summary>
        /// Value 38, offset 6 of the Int32 group, following the integer layout.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "op", Justification = "TODO")]
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRF001:ConstFieldsShouldBePascalCased", Justification = "TODO")]
        opCompareInt32 = 038,

        /// <summary>
        /// Value 39 (0x27), offset 7, which is nine above opMoveInt16.
        /// </summary>
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRF001:ConstFieldsShouldBePascalCased", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "op", Justification = "TODO")]
        opMoveInt32 = 039,

        /// <summary>
        /// Value 40, the last integer-group code. From 41 onward the groups follow the eight-member
        /// float layout.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Conver", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "op", Justification = "TODO")]
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRF001:ConstFieldsShouldBePascalCased", Justification = "TODO")]
        opConverToInt32 = 040,

        #endregion Int32Operations

        #region Float32Operations

        /// <summary>
        /// Value 41 (0x29), which is 32 + 9, and the first of eight Float32 codes spanning 41 to
        /// 48. The float layout is Add, Sub, Mul, Div, Abs, Compare, Move and ConverTo, so the
        /// Float64 group that follows is eight higher, not nine.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "op", Justification = "TODO")]
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRF001:ConstFieldsShouldBePascalCased", Justification = "TODO")]
        opAddFloat32 = 041,

        /// <summary>
        /// Value 42, offset 1. opSubFloat64 is 50, which is 42 + 8.
        /// </summary>
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRF001:ConstFieldsShouldBePascalCased", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "op", Justification = "TODO")]
        opSubFloat32 = 042,

        /// <summary>
        /// Value 43 (0x2B), offset 2, with the same CA1704 suppression for Mul as the other
        /// multiply codes.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "op", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Mul", Justification = "TODO")]
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRF001:ConstFieldsShouldBePascalCased", Justification = "TODO")]
        opMulFloat32 = 043,

        /// <summary>
        /// Value 44, offset 3. opDivFloat64 is 52.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "op", Justification = "TODO")]
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRF001:ConstFieldsShouldBePascalCased", Justification = "TODO")]
        opDivFloat32 = 044,

        /// <summary>
        /// Value 45, offset 4, the slot that holds Mod in the integer groups. The only other Abs
        /// code is opAbsFloat64 at 53.
        /// </summary>
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRF001:ConstFieldsShouldBePascalCased", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "op", Justification = "TODO")]
        opAbsFloat32 = 045,

        /// <summary>
        /// Value 46 (0x2E). It sits at offset 5 here but at offset 6 in the integer groups, because
        /// Select is absent from the float layout.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "op", Justification = "TODO")]
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRF001:ConstFieldsShouldBePascalCased", Justification = "TODO")]
        opCompareFloat32 = 046,

        /// <summary>
        /// Value 47, offset 6. opMoveFloat64 is 55.
        /// </summary>
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRF001:ConstFieldsShouldBePascalCased", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "op", Justification = "TODO")]
        opMoveFloat32 = 047,

        /// <summary>
        /// Value 48 (0x30), the last Float32 arithmetic code. The Float64Operations region begins
        /// at 49.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Conver", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "op", Justification = "TODO")]
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRF001:ConstFieldsShouldBePascalCased", Justification = "TODO")]
        opConverToFloat32 = 048,

        #endregion Float32Operations

        #region Float64Operations

        /// <summary>
        /// Value 49, which is 41 + 8. It is the first code of the Float64Operations region, which
        /// spans 49 to 70: eight arithmetic codes from 49 to 56, then fourteen math-function codes
        /// from 57 to 70.
        /// </summary>
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRF001:ConstFieldsShouldBePascalCased", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "op", Justification = "TODO")]
        opAddFloat64 = 049,

        /// <summary>
        /// Value 50 (0x32), offset 1 of the Float64 arithmetic block.
        /// </summary>
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRF001:ConstFieldsShouldBePascalCased", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "op", Justification = "TODO")]
        opSubFloat64 = 050,

        /// <summary>
        /// Value 51, offset 2, carrying the CA1704 suppression for Mul.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "op", Justification = "TODO")]
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRF001:ConstFieldsShouldBePascalCased", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Mul", Justification = "TODO")]
        opMulFloat64 = 051,

        /// <summary>
        /// Value 52 (0x34), offset 3, and the last of the five Div codes.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "op", Justification = "TODO")]
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRF001:ConstFieldsShouldBePascalCased", Justification = "TODO")]
        opDivFloat64 = 052,

        /// <summary>
        /// Value 53, offset 4, eight above opAbsFloat32 at 45.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "op", Justification = "TODO")]
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRF001:ConstFieldsShouldBePascalCased", Justification = "TODO")]
        opAbsFloat64 = 053,

        /// <summary>
        /// Value 54, the last Compare code. Its offset, 54 − 49 = 5, is the same as in the Float32
        /// group.
        /// </summary>
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRF001:ConstFieldsShouldBePascalCased", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "op", Justification = "TODO")]
        opCompareFloat64 = 054,

        /// <summary>
        /// Value 55 (0x37), offset 6, and the last of the five typed Move codes: 21, 30, 39, 47 and
        /// 55.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "op", Justification = "TODO")]
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRF001:ConstFieldsShouldBePascalCased", Justification = "TODO")]
        opMoveFloat64 = 055,

        /// <summary>
        /// Value 56, which closes the Float64 arithmetic block. The only later ConverTo code is
        /// opConverToObject at 78.
        /// </summary>
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRF001:ConstFieldsShouldBePascalCased", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "op", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Conver", Justification = "TODO")]
        opConverToFloat64 = 056,

        /// <summary>
        /// Value 57 (0x39), the first of seven Float32 math codes from 57 to 63, all declared
        /// inside the Float64Operations region. Regions only fold text in the editor, so the
        /// grouping has no effect on values. CA1704 is suppressed here for Sqrt.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "op", Justification = "TODO")]
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRF001:ConstFieldsShouldBePascalCased", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Sqrt", Justification = "TODO")]
        opSqrtFloat32 = 057,

        /// <summary>
        /// Value 58, offset 1 of the Float32 math block. opSineFloat64 is 65, which is 58 + 7.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "op", Justification = "TODO")]
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRF001:ConstFieldsShouldBePascalCased", Justification = "TODO")]
        opSineFloat32 = 058,

        /// <summary>
        /// Value 59 (0x3B), offset 2. opCosineFloat64 is 66.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "op", Justification = "TODO")]
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRF001:ConstFieldsShouldBePascalCased", Justification = "TODO")]
        opCosineFloat32 = 059,

        /// <summary>
        /// Value 60, offset 3. opTanFloat64 is 67.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "op", Justification = "TODO")]
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRF001:ConstFieldsShouldBePascalCased", Justification = "TODO")]
        opTanFloat32 = 060,

        /// <summary>
        /// Value 61, offset 4. CA1702 is suppressed for the compound word ArcSine, whose casing
        /// that rule checks.
        /// </summary>
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRF001:ConstFieldsShouldBePascalCased", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "op", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1702:CompoundWordsShouldBeCasedCorrectly", MessageId = "ArcSine", Justification = "TODO")]
        opArcSineFloat32 = 061,

        /// <summary>
        /// Value 62 (0x3E), offset 5, with the matching CA1702 suppression for ArcCosine.
        /// </summary>
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRF001:ConstFieldsShouldBePascalCased", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "op", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1702:CompoundWordsShouldBeCasedCorrectly", MessageId = "ArcCosine", Justification = "TODO")]
        opArcCosineFloat32 = 062,

        /// <summary>
        /// Value 63, the last code of the Float32 math block. Unlike the ArcSine and ArcCosine
        /// members, it carries no CA1702 suppression.
        /// </summary>
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRF001:ConstFieldsShouldBePascalCased", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "op", Justification = "TODO")]
        opArcTanFloat32 = 063,

        /// <summary>
        /// Value 64 (0x40), which is 57 + 7. It is the first of seven Float64 math codes from 64 to
        /// 70, in the same order as the Float32 block.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "op", Justification = "TODO")]
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRF001:ConstFieldsShouldBePascalCased", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Sqrt", Justification = "TODO")]
        opSqrtFloat64 = 064,

        /// <summary>
        /// Value 65, offset 1, seven above opSineFloat32.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "op", Justification = "TODO")]
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRF001:ConstFieldsShouldBePascalCased", Justification = "TODO")]
        opSineFloat64 = 065,

        /// <summary>
        /// Value 66, which is 59 + 7, at offset 2.
        /// </summary>
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRF001:ConstFieldsShouldBePascalCased", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "op", Justification = "TODO")]
        opCosineFloat64 = 066,

        /// <summary>
        /// Value 67 (0x43), offset 3.
        /// </summary>
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRF001:ConstFieldsShouldBePascalCased", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "op", Justification = "TODO")]
        opTanFloat64 = 067,

        /// <summary>
        /// Value 68, offset 4, with the CA1702 suppression for ArcSine.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "op", Justification = "TODO")]
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRF001:ConstFieldsShouldBePascalCased", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1702:CompoundWordsShouldBeCasedCorrectly", MessageId = "ArcSine", Justification = "TODO")]
        opArcSineFloat64 = 068,

        /// <summary>
        /// Value 69, which is 62 + 7, at offset 5, with the CA1702 suppression for ArcCosine.
        /// </summary>
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRF001:ConstFieldsShouldBePascalCased", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "op", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1702:CompoundWordsShouldBeCasedCorrectly", MessageId = "ArcCosine", Justification = "TODO")]
        opArcCosineFloat64 = 069,

        /// <summary>
        /// Value 70 (0x46), the last code of the Float64Operations region. The Formatter region
        /// starts at 71.
        /// </summary>
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRF001:ConstFieldsShouldBePascalCased", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "op", Justification = "TODO")]
        opArcTanFloat64 = 070,

        #endregion Float64Operations

        #region Formatter

        /// <summary>
        /// Value 71, the first of six Formatter codes, which span 71 to 76.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "op", Justification = "TODO")]
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRF001:ConstFieldsShouldBePascalCased", Justification = "TODO")]
        opDigitalOutput = 071,

        /// <summary>
        /// Value 72 (0x48), offset 1 of the Formatter group.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "op", Justification = "TODO")]
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRF001:ConstFieldsShouldBePascalCased", Justification = "TODO")]
        opClear = 072,

        /// <summary>
        /// Value 73, offset 2 of the Formatter group.
        /// </summary>
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRF001:ConstFieldsShouldBePascalCased", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "op", Justification = "TODO")]
        opPenColor = 073,

        /// <summary>
        /// Value 74 (0x4A), offset 3.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "op", Justification = "TODO")]
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRF001:ConstFieldsShouldBePascalCased", Justification = "TODO")]
        opLineTo = 074,

        /// <summary>
        /// Value 75, offset 4, one below opMoveTo.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "op", Justification = "TODO")]
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRF001:ConstFieldsShouldBePascalCased", Justification = "TODO")]
        opDrawCircle = 075,

        /// <summary>
        /// Value 76, the last Formatter code. Despite its Move prefix, it is not part of the typed
        /// Move sequence 21, 30, 39, 47 and 55.
        /// </summary>
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRF001:ConstFieldsShouldBePascalCased", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "op", Justification = "TODO")]
        opMoveTo = 076,

        #endregion Formatter

        #region AggregateOps

        /// <summary>
        /// Value 77 (0x4D), the first of eight AggregateOps codes, which span 77 to 84.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "op", Justification = "TODO")]
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRF001:ConstFieldsShouldBePascalCased", Justification = "TODO")]
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRF001:ConstFieldsShouldBePascalCased", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "op", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "op", Justification = "TODO")]
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRF001:ConstFieldsShouldBePascalCased", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "op", Justification = "TODO")]
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRF001:ConstFieldsShouldBePascalCased", Justification = "TODO")]
        opMoveObject = 077,

        /// <summary>
        /// Value 78, the sixth and last ConverTo code, after 22, 31, 40, 48 and 56.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "op", Justification = "TODO")]
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRF001:ConstFieldsShouldBePascalCased", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Conver", Justification = "TODO")]
        opConverToObject = 078,

        /// <summary>
        /// Value 79 (0x4F), the first of six Array-prefixed codes from 79 to 84.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "op", Justification = "TODO")]
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRF001:ConstFieldsShouldBePascalCased", Justification = "TODO")]
        opArrayBuild = 079,

        /// <summary>
        /// Value 80 (0x50), offset 3 of AggregateOps.
        /// </summary>
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRF001:ConstFieldsShouldBePascalCased", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "op", Justification = "TODO")]
        opArrayConcatenate = 080,

        /// <summary>
        /// Value 81, offset 4 of AggregateOps.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "op", Justification = "TODO")]
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRF001:ConstFieldsShouldBePascalCased", Justification = "TODO")]
        opArrayIndex = 081,

        /// <summary>
        /// Value 82 (0x52), offset 5 of AggregateOps.
        /// </summary>
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRF001:ConstFieldsShouldBePascalCased", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "op", Justification = "TODO")]
        opArrayReplaceSubset = 082,

        /// <summary>
        /// Value 83, offset 6, one below the highest code.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "op", Justification = "TODO")]
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRF001:ConstFieldsShouldBePascalCased", Justification = "TODO")]
        opArrayResize = 083,

        /// <summary>
        /// Value 84 (0x54), the highest defined code, giving 85 members in all. Byte storage allows
        /// 0 to 255, so a cast such as (OpCode)200 compiles and yields an unnamed value for which
        /// Enum.IsDefined returns false. A new code needs an explicit initializer of 85 or more to
        /// avoid sharing a value with an existing member.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "op", Justification = "TODO")]
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRF001:ConstFieldsShouldBePascalCased", Justification = "TODO")]
        opArraySize = 084,
        #endregion
    }
}
