/*
 * Holds the settings of a classic scale read from the heap: range, divisions, format, geometry,
 * colors and increments, each filled from the heap tag named in its attributes. Three boolean
 * options are kept as bits of the object's flags instead of tags, with getter and setter sharing
 * one bit. The remaining booleans are derived on read: IsLogarithmic is true only when FunIdx is
 * exactly 1, IsLooseFit reads the DuplicateRadioItemMask bit, IsColorScale reads
 * GrpIndependentObjectsMask, and IsColorInterpolationEnabled is the inverse of GrpNoDCOMask, so a
 * clear bit means interpolation is on. The range is read both as 16-bit RMin and RMax and as
 * 32-bit RMin32 and RMax32, each from its own tag. ColorData goes through the ColorPair special
 * parser. DataspaceOffset is tagged IgnoredInt32, while DataspaceTypeIndex here is a plain Int32,
 * unlike RadioCluster, where both are IgnoredInt32.
 */
using System.Collections.Generic;
using System.Drawing;
using NationalInstruments.Conversion.Classic.Heap.Interfaces;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;

namespace NationalInstruments.Conversion.Classic.Heap
{
    /// <include file='../../doc/doc.xml' path='doc/class[@name="Scale"]/*' />
    [ClassID(ClassID.Scale)]
    public class Scale : Grouper
    {
        /// <include file='../../doc/doc.xml' path='doc/member[@name="NoTracking"]/*' />
        public bool NoTracking
        {
            // NoTracking lives in the IndicatorOnly bit, so it has no heap tag of its own and is
            // read and written only through the flags.
            get { return GetFlag(BasicObjectFlag.IndicatorOnly); }
            // Writing here changes the same IndicatorOnly bit seen by anything else that reads
            // this flag on the object.
            set { SetFlag(BasicObjectFlag.IndicatorOnly, value); }
        }
        /// <include file='../../doc/doc.xml' path='doc/member[@name="CanUseImmediateDraw"]/*' />
        public bool CanUseImmediateDraw
        {
            // The same CanUseImmediateDraw bit backs RightShiftRegister.TemporaryCopy. A bit's
            // meaning depends on the class reading it: GrpIndependentObjectsMask marks a color
            // scale here, but in RadioCluster it is checked on each button.
            get { return GetFlag(BasicObjectFlag.CanUseImmediateDraw); }
            // The setter writes the very bit the getter reads, so a value set here is the value
            // read back.
            set { SetFlag(BasicObjectFlag.CanUseImmediateDraw, value); }
        }
        /// <include file='../../doc/doc.xml' path='doc/member[@name="Underlap"]/*' />
        public bool Underlap
        {
            // Underlap maps directly onto the flag of the same name, with no separate storage.
            get { return GetFlag(BasicObjectFlag.Underlap); }
            // Setting Underlap changes the flag value that later GetFlag calls on Underlap return.
            set { SetFlag(BasicObjectFlag.Underlap, value); }
        }
        /// <include file='../../doc/doc.xml' path='doc/member[@name="DataspaceOffset"]/*' />
        [HeapTagName(HeapTagName.DataspaceOffset)]
        [TagDataType(TagDataType.IgnoredInt32)]
        public int DataspaceOffset { get; set; }
        /// <include file='../../doc/doc.xml' path='doc/member[@name="DataspaceTypeIndex"]/*' />
        [HeapTagName(HeapTagName.DataspaceTypeIndex)]
        [TagDataType(TagDataType.Int32)]
        public int DataspaceTypeIndex { get; set; }
        /// <include file='../../doc/doc.xml' path='doc/member[@name="DynBounds"]/*' />
        [HeapTagName(HeapTagName.DynBounds)]
        [TagDataType(TagDataType.Rectangle)]
        public Rectangle DynBounds { get; set; }
        /// <include file='../../doc/doc.xml' path='doc/member[@name="TypeCode"]/*' />
        [HeapTagName(HeapTagName.TypeCode)]
        [TagDataType(TagDataType.Int16)]
        public short TypeCode { get; set; }
        /// <include file='../../doc/doc.xml' path='doc/member[@name="NMajDivs"]/*' />
        [HeapTagName(HeapTagName.NMajDivs)]
        [TagDataType(TagDataType.Int16)]
        public short NMajDivs { get; set; }
        /// <include file='../../doc/doc.xml' path='doc/member[@name="ActiveMarker"]/*' />
        [HeapTagName(HeapTagName.ActiveMarker)]
        [TagDataType(TagDataType.Int16)]
        public short ActiveMarker { get; set; }
        /// <include file='../../doc/doc.xml' path='doc/member[@name="Format"]/*' />
        [HeapTagName(HeapTagName.Format)]
        [TagDataType(TagDataType.String)]
        public string Format { get; set; }
        /// <include file='../../doc/doc.xml' path='doc/member[@name="DOffset"]/*' />
        [HeapTagName(HeapTagName.ScaleDOffset)]
        [TagDataType(TagDataType.Float64)]
        public double DOffset { get; set; }
        /// <include file='../../doc/doc.xml' path='doc/member[@name="RRef"]/*' />
        [HeapTagName(HeapTagName.ScaleRRef)]
        [TagDataType(TagDataType.Float64)]
        public double RRef { get; set; }
        /// <include file='../../doc/doc.xml' path='doc/member[@name="RRng"]/*' />
        [HeapTagName(HeapTagName.ScaleRRng)]
        [TagDataType(TagDataType.Float64)]
        public double RRng { get; set; }
        /// <include file='../../doc/doc.xml' path='doc/member[@name="Center"]/*' />
        [HeapTagName(HeapTagName.ScaleCenter)]
        [TagDataType(TagDataType.Point)]
        public Point Center { get; set; }
        /// <include file='../../doc/doc.xml' path='doc/member[@name="Radius"]/*' />
        [HeapTagName(HeapTagName.ScaleRadius)]
        [TagDataType(TagDataType.Int16)]
        public short Radius { get; set; }
        /// <include file='../../doc/doc.xml' path='doc/member[@name="RMin"]/*' />
        [HeapTagName(HeapTagName.ScaleRMin)]
        [TagDataType(TagDataType.Int16)]
        public short RMin { get; set; }
        /// <include file='../../doc/doc.xml' path='doc/member[@name="RMax"]/*' />
        [HeapTagName(HeapTagName.ScaleRMax)]
        [TagDataType(TagDataType.Int16)]
        public short RMax { get; set; }
        /// <include file='../../doc/doc.xml' path='doc/member[@name="FunIdx"]/*' />
        [HeapTagName(HeapTagName.ScaleFunIdx)]
        [TagDataType(TagDataType.Int16)]
        public short FunIdx { get; set; }
        /// <include file='../../doc/doc.xml' path='doc/member[@name="IsLogarithmic"]/*' />
        public bool IsLogarithmic => FunIdx == 1;
        /// <include file='../../doc/doc.xml' path='doc/member[@name="LoColor"]/*' />
        [HeapTagName(HeapTagName.ScaleLoColor)]
        [TagDataType(TagDataType.DColor)]
        public Color LoColor { get; set; }
        /// <include file='../../doc/doc.xml' path='doc/member[@name="DMin"]/*' />
        [HeapTagName(HeapTagName.ScaleDMin)]
        [TagDataType(TagDataType.Float64)]
        public double DMin { get; set; }
        /// <include file='../../doc/doc.xml' path='doc/member[@name="RMin32"]/*' />
        [HeapTagName(HeapTagName.ScaleRMin32)]
        [TagDataType(TagDataType.Int32)]
        public int RMin32 { get; set; }
        /// <include file='../../doc/doc.xml' path='doc/member[@name="RMax32"]/*' />
        [HeapTagName(HeapTagName.ScaleRMax32)]
        [TagDataType(TagDataType.Int32)]
        public int RMax32 { get; set; }
        /// <include file='../../doc/doc.xml' path='doc/member[@name="DStart"]/*' />
        [HeapTagName(HeapTagName.ScaleDStart)]
        [TagDataType(TagDataType.Float64)]
        public double DStart { get; set; }
        /// <include file='../../doc/doc.xml' path='doc/member[@name="DMinIncrement"]/*' />
        [HeapTagName(HeapTagName.ScaleDMinInc)]
        [TagDataType(TagDataType.Float64)]
        public double DMinIncrement { get; set; }
        /// <include file='../../doc/doc.xml' path='doc/member[@name="ColorData"]/*' />
        [HeapTagName(HeapTagName.ScaleColorData)]
        [TagDataType(TagDataType.Special0)]
        [SpecialParserType("ColorPair")]
        public IEnumerable<ColorPair> ColorData { get; set; }
        /// <include file='../../doc/doc.xml' path='doc/member[@name="DMultiplier"]/*' />
        [HeapTagName(HeapTagName.ScaleDMultiplier)]
        [TagDataType(TagDataType.Float64)]
        public double DMultiplier { get; set; }
        /// <include file='../../doc/doc.xml' path='doc/member[@name="DIncrement"]/*' />
        [HeapTagName(HeapTagName.ScaleDIncr)]
        [TagDataType(TagDataType.Float64)]
        public double DIncrement { get; set; }
        /// <include file='../../doc/doc.xml' path='doc/member[@name="DMax"]/*' />
        [HeapTagName(HeapTagName.ScaleDMax)]
        [TagDataType(TagDataType.Float64)]
        public double DMax { get; set; }
        /// <include file='../../doc/doc.xml' path='doc/member[@name="HIColor"]/*' />
        [HeapTagName(HeapTagName.ScaleHiColor)]
        [TagDataType(TagDataType.DColor)]
        public Color HIColor { get; set; }
        /// <include file='../../doc/doc.xml' path='doc/member[@name="AutoScalePadding"]/*' />
        [HeapTagName(HeapTagName.AutoScalePadding)]
        [TagDataType(TagDataType.Float64)]
        public double AutoScalePadding { get; set; }
        /// <include file='../../doc/doc.xml' path='doc/member[@name="IsLooseFit"]/*' />
        public bool IsLooseFit => GetFlag(BasicObjectFlag.DuplicateRadioItemMask);
        /// <include file='../../doc/doc.xml' path='doc/member[@name="IsColorScale"]/*' />
        public bool IsColorScale => GetFlag(BasicObjectFlag.GrpIndependentObjectsMask);
        /// <include file='../../doc/doc.xml' path='doc/member[@name="IsColorInterpolationEnabled"]/*' />
        public bool IsColorInterpolationEnabled => !GetFlag(BasicObjectFlag.GrpNoDCOMask);
    }
}
