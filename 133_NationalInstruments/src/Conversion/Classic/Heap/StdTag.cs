using System;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.Types;
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.DataTypes;
using NationalInstruments.Restricted.Conversion.Classic.Converters;
using NationalInstruments.Restricted.Conversion.Classic.TypeMaps;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
using System.Threading.Tasks;
using NationalInstruments.DataValues;
using Literal = NationalInstruments.MocCommon.SourceModel.Literal;
using IONameConstant = NationalInstruments.MocCommon.SourceModel.IONameConstant;

namespace NationalInstruments.Conversion.Classic.Heap
{
    /// <summary>
    /// Provides conversion from classic Tag to the class represented by
    /// Controls.SourceModel.IONameControlModel and in MocCommon.SourceModel.IONameConstant.
    /// </summary>
    [ClassIDAttribute(ClassID.StdTag)]
    public class StdTag : StdString
    {
        /// <summary>
        /// This is a backing field, so the setter can decode variant data whenever the index is
        /// assigned.
        /// </summary>
        private int _variantIndex;

        /// <summary>
        /// Stores the selection label flags, specifically the bools for "Allow multiple selection", "Allow undefined selection values", "Case sensitive".
        /// </summary>
        [HeapTagNameAttribute(HeapTagName.SelLabFlags)]
        [TagDataTypeAttribute(TagDataType.Int32)]
        public int SelLabDataFlags { get; set; }

        /// <summary>
        /// The data associated with the selection label, specifically the delimiter value for the items.
        /// </summary>
        [HeapTagNameAttribute(HeapTagName.SelLabData)]
        [TagDataTypeAttribute(TagDataType.Int32)]
        public int SelLabDataData { get; set; }

        /// <summary>
        /// Stores the type of ref item (either type="select" or type="enum") see NationalInstruments.Conversion.Classic.Controls.TagType.
        /// </summary>
        [HeapTagNameAttribute(HeapTagName.TagType)]
        [TagDataTypeAttribute(TagDataType.Int32)]
        public int TagType { get; set; }

        /// <summary>
        /// Flattened VIVariant containing string control data.
        /// </summary>
        [HeapTagNameAttribute(HeapTagName.VariantIndex)]
        [TagDataTypeAttribute(TagDataType.Int32)]
        public int VariantIndex
        {
            get
            {
                return _variantIndex;
            }
            set
            {
                _variantIndex = value;
                // An index with no matching string resource leaves VariantData as it was, possibly
                // null. Parsing errors go to the VI error log.
                if (VI.StringResources.TryGetValue(_variantIndex, out var varData))
                {
                    VariantData = (NIVariant)VI.UnflattenDataAsType(varData, false, new VariantType(), VI.ErrorLog);
                }
            }
        }

        /// <summary>
        /// Contains the enum/ring data as a list of items and their values
        /// ex. NIVariant:Array< Structure{String,UInt32} >. Name of item and value.
        /// </summary>
        public NIVariant VariantData { get; private set; }

        /// <summary>
        /// Stores the refresh rate (refresh filter) which adjusts the responsiveness.
        /// </summary>
        [HeapTagNameAttribute(HeapTagName.RefreshFilter)]
        [TagDataTypeAttribute(TagDataType.Int32)]
        public int RefreshFilter { get; set; }

        [HeapTagNameAttribute(HeapTagName.OMRCFlags)]
        [TagDataTypeAttribute(TagDataType.Int32)]
        public int OMRCFlags { get; set; }

        /// <summary>
        /// The RFP path of the path constant.
        /// </summary>
        [HeapTagNameAttribute(HeapTagName.TagDLLPathCollisionIndex)]
        [HeapTagNameAttribute(HeapTagName.InputDataDCO)]
        [TagDataTypeAttribute(TagDataType.Path)]
        public LVPath DllPath { get; set; }

        /// <summary>
        /// When just using the VI name for the code interface.
        /// </summary>
        [HeapTagNameAttribute(HeapTagName.TagDLLNameCollisionIndex)]
        [HeapTagNameAttribute(HeapTagName.OutputDataDCO)]
        [TagDataTypeAttribute(TagDataType.String)]
        public string DllName { get; set; }

        /// <summary>
        /// Implementation of handler for "allow multiple selection" in the selection label.
        /// allow multiple selection bit set*/.
        /// </summary>
        internal bool AllowMultipleSelection => (SelLabDataFlags & 0x80) != 0;

        /// <summary>
        ///  Implementation of handler for "allow undefined values" in the selection label.
        /// constant egdbg.fOtherSelectable set.
        /// </summary>
        internal bool AllowUndefinedValues => (SelLabDataFlags & 0x10) != 0;

        /// <summary>
        /// Implementation of handler for "treat as case sensitive" in the selection label.
        /// AnyStateRecording bit set*/.
        /// </summary>
        internal bool IsCaseSensitive => (SelLabDataFlags & 0x08) != 0;

        /// <summary>
        /// Tags skip the binary-string detection inherited from StdString. Their data is handled by
        /// TagTypeMapper.
        /// </summary>
        internal override TypeMapper CreateTypeMapper(DataDisplayTypeManager dataDisplayTypeManager, ClassicValue data)
        {
            return new TagTypeMapper(this.Type);
        }

        protected override async Task ConfigureControlAsync(BasicObjectConversionContext context, SourceModel.VisualModel visualModel, IControlContext controlContext)
        {
            await base.ConfigureControlAsync(context, visualModel, controlContext);
            if (visualModel is IONameControlModel ioNameControlModel)
            {
                // The base string configuration runs first. IO-name setup is shared with refnums
                // and applies only when the created model is an IO-name control.
                StdRefnum.ConfigureIONameControl(context, ioNameControlModel, this);
            }
        }

        protected override async Task ConfigureConstantAsync(BasicObjectConversionContext context, Literal literal, IConstantContext constantContext)
        {
            await base.ConfigureConstantAsync(context, literal, constantContext);
            if (literal is IONameConstant ioNameConstant)
            {
                // IO-name constant setup is applied only when the literal really is an IO-name
                // constant. Other literals keep just the string settings.
                StdRefnum.ConfigureIONameConstant(context, ioNameConstant, this);
            }
        }
    }

    internal class TagTypeMapper : TypeMapper
    {
        public TagTypeMapper(BaseType tagType) : base(tagType) { }

        /// <summary>
        /// A string value headed for a tag refnum type is wrapped as a TagRefnum. Anything else
        /// falls back to the base sanitizing.
        /// </summary>
        internal override Task<object> SanitizeDataAsync(ValueConversionContext context, ValriTor convertedType, ClassicValue data)
        {
            // Support for Tag data type being represented by SM string control
            if (data.TryGetValue(out object raw) && raw is string data_string && convertedType.IsTagRefnum())
            {
                return Task.FromResult<object>(new TagRefnum(data_string));
            }

            return base.SanitizeDataAsync(context, convertedType, data);
        }
    }
}
