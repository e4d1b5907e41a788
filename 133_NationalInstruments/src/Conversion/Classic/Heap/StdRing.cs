/*
 * Converts classic ring heap objects into selector controls and ring constants. A numeric type
 * that is not an enumeration becomes a ring selector for a control, or a literal with ring
 * behavior for a constant. Both are filled by AddRingInfoModel: one entry per RingText string,
 * valued by the sparse values when present and by position otherwise, with listed indexes
 * disabled. Other control types become dropdown enum selectors. SelectorModelExtensions widens
 * selectors and literals to fit their longest display text.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Common;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Conversion.Classic.Types;
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
using NationalInstruments.SourceModel;
using SelectorVisualMode = NationalInstruments.Controls.SelectorVisualMode;

namespace NationalInstruments.Conversion.Classic.Heap
{
    /// <summary>
    /// Represents an hpobj StdRing.  
    /// </summary>
    [ClassID(ClassID.StdRing)]
    public class StdRing : StdNumericBase
    {
        /// <summary>
        /// Fixed height given to selectors by ConfigureNumericControl and CreateEnum.
        /// </summary>
        private const float SelectorHeight = 24.0f;

        [HeapTagName(HeapTagName.Cols)]
        [TagDataType(TagDataType.Int16)]
        public short Cols { get; set; }

        [HeapTagName(HeapTagName.RingDsOffset)]
        [TagDataType(TagDataType.IgnoredInt32)]
        public int RingDsOffset { get; set; }

        [HeapTagName(HeapTagName.RingTdOffset)]
        [TagDataType(TagDataType.Int32)]
        public int RingTmIndex { get; set; }

        /// <summary>
        /// Zero-based entry positions whose selector infos are disabled, both in CreateEnum and in
        /// AddRingInfoModel.
        /// </summary>
        [HeapTagName(HeapTagName.RingDisabledIndexes)]
        [TagDataType((TagDataType)268435456 | TagDataType.Int32Array)]
        public int[] RingDisabledIndexes { get; set; }

        /// <summary>
        /// Produced by RingSparseValuesSpecialParser. AddRingInfoModel treats it as an Array that
        /// runs parallel to the RingText entries, and null means values follow entry position.
        /// </summary>
        [HeapTagName(HeapTagName.RingSparseValues)]
        [TagDataType(TagDataType.Special4)]
        [SpecialParserType("RingSparseValuesSpecialParser")]
        public Object SparseRingValues { get; set; }

        /// <summary>
        /// Gets or sets whether to allow undefined values.
        /// </summary>
        public bool AllowOtherValues
        {
            // Stored in the DeferUpdates object flag.
            get { return GetFlag(BasicObjectFlag.DeferUpdates); }
            set { SetFlag(BasicObjectFlag.DeferUpdates, value); }
        }
        /// <summary>
        /// The created literal is widened afterwards on both paths, so its width is at least the
        /// widest entry text plus 40.
        /// </summary>
        internal override async Task<Literal> CreateConstantAsync(BasicObjectConversionContext context, TypeConversionResult result, IConstantContext constantContext)
        {
            var ringType = result.ConvertedType;

            Literal created;
            // Enumerations also count as numeric, so the second test sends them to the base
            // constant path.
            if (ringType.IsNumeric() && !ringType.IsEnumeration())
            {
                created = CreateRingConstant(this, context, Type, ringType);
            }
            else
            {
                created = await base.CreateConstantAsync(context, result, constantContext);
            }

            created.WidenToLargetElementSize();
            return created;
        }

        protected override Task<ControlCreationResult> CreateControlAsync(BasicObjectConversionContext context, IControlContext controlContext)
        {
            var ringType = controlContext.ControlDataType;

            // Types that are non-numeric or enumerations are built by CreateEnum instead.
            if (ringType.IsNumeric() && !ringType.IsEnumeration())
            {
                return Task.FromResult<ControlCreationResult>(new ControlCreationResult(CreateRingControl(this, context, controlContext)));
            }

            return Task.FromResult<ControlCreationResult>(CreateEnum(controlContext));
        }

        // RTDPSYS-4143 - Rings are different to classic, increase the default width so the display is not clipped once converted.
        protected override void ConfigureNumericControl(BasicObjectConversionContext context, VisualModel model, IControlContext controlContext)
        {
            var selector = model as LVSelectorModel;
            // Models that are not LVSelectorModel are left untouched, including their height.
            if (selector == null)
            {
                return;
            }

            selector.Height = SelectorHeight;

            // Ring only, Allow undefined values
            var ringSelector = model as RingSelectorModel;
            if (ringSelector != null)
            {
                // Undefined entries are allowed when AllowOtherValues is set or when the numeric
                // text display is not hidden.
                ringSelector.AllowUndefinedValueEntry = AllowOtherValues || !this.NumText.Hidden;
            }

            /* Classic typedefs cannot contain unset values, however next gen can.
               When converting typedefs, set a minium width that will be required to present the values
               This avoids removing a control in a cluster with constraints, and constraints with the orignal width */
            if (context.VirtualInstrument.VirtualInstrumentDefinition is GTypeControlDefinition)
            {
                selector.WidenToLargestElementSize();
            }
        }

        /// <summary>
        /// Builds a type-ahead dropdown enum selector with undefined entry turned off, a width of
        /// 72 and SelectorHeight, then disables entries listed in RingDisabledIndexes.
        /// </summary>
        private ControlCreationResult CreateEnum(IControlContext controlContext)
        {
            var enumSelector = EnumSelectorModel.Create(ElementCreateInfo.ForNew);
            enumSelector.RepresentationType = controlContext.ControlDataType;
            enumSelector.VisualMode = SelectorVisualMode.DropdownList;
            enumSelector.IsTypeAheadEnabled = true;
            enumSelector.AllowUndefinedValueEntry = false;
            enumSelector.Height = SelectorHeight;

            // RTDPSYS-4143 - Rings are different to classic, increase the default width so the display is not clipped once converted.
            enumSelector.Width = 72;

            if (enumSelector != null)
            {

                // The index counts every selector info, including those that are not
                // ISelectorInfoControlModel, so positions line up with RingDisabledIndexes; with
                // {1}, the second entry is disabled.
                var index = 0;
                foreach (var selector in enumSelector.SelectorInfos)
                {
                    var industrialSelector = selector as ISelectorInfoControlModel;
                    if (industrialSelector != null)
                    {
                        if (RingDisabledIndexes.Contains(index))
                        {
                            industrialSelector.IsEnabled = false;
                        }
                    }
                    index++;
                }
            }

            return new ControlCreationResult(enumSelector);
        }

        /// <summary>
        /// Builds a dropdown ring selector whose value type is the control data type. Picture and
        /// non-text styles are logged as unsupported, but their entries are still filled from the
        /// ring text.
        /// </summary>
        private static RingSelectorModel CreateRingControl(StdRing stdRing, BasicObjectConversionContext context, IControlContext controlContext)
        {
            var selector = context.VirtualInstrument.ReflectionCreate<RingSelectorModel>();

            selector.ValueType = controlContext.ControlDataType;
            selector.VisualMode = SelectorVisualMode.DropdownList;

            var ringText = stdRing.FindPart(PartID.RingText) as MultiLabel;
            var ringPict = stdRing.FindPart(PartID.RingPict);
            // A RingPict part, with or without text, logs RingStyleNotSupported, and so does any
            // style other than TextRingStyleId; only a text-style ring with no picture logs
            // nothing.
            if (ringPict != null && ringText != null)
            {
                context.ErrorLog.LogMessage(ConversionMessageFactory.RingStyleNotSupported());
            }
            else if (ringPict != null)
            {
                context.ErrorLog.LogMessage(ConversionMessageFactory.RingStyleNotSupported());
            }
            else if (stdRing.Style != VIObjectStyle.TextRingStyleId)
            {
                // RTDPSYS-2900 Do not recognise pulldown ring style, however, the text values should still be shown
                // in the control, when dropped down, converted to 0 based indexing.
                context.ErrorLog.LogMessage(ConversionMessageFactory.RingStyleNotSupported());
            }

            AddRingInfoModel(stdRing, selector, controlContext.ControlDataType);
            return selector;
        }

        /// <summary>
        /// Adds one selector info per RingText string to either a control or a ring behavior,
        /// converting each value to ringType.
        /// </summary>
        private static void AddRingInfoModel(StdRing stdRing, IRingSelectorModel ringSelectorModel, ValriTor ringType)
        {
            var ringText = stdRing.FindPart(PartID.RingText) as MultiLabel;
            var values = ringText != null ? ringText.Buffer.ToArray() : null;
            var sparseValues = (Array)stdRing.SparseRingValues;

            // Allow sparse data entry for all rings
            ringSelectorModel.AllowNonSequentialValues = sparseValues != null;

            if (values != null)
            {
                for (uint i = 0; i < values.Length; ++i)
                {
                    var ringValueInfo = ringSelectorModel.CreateInfoModel();
                    ringValueInfo.ValueType = ringType;
                    ringValueInfo.DisplayValue = values[i];

                    // With sparse values, entry i takes element i of the array; without them it
                    // takes i itself. For texts "A","B","C" with sparse {0,5,10}, "B" gets 5; with
                    // no sparse values it gets 1.
                    ringValueInfo.Value = DataServices.ConvertData(sparseValues != null ? sparseValues.GetValue(i) : i, ringType);

                    var industrialInfo = ringValueInfo as ISelectorInfoControlModel;
                    if (industrialInfo != null)
                    {
                        // Disabling uses the text position i, the same scheme as CreateEnum.
                        if (stdRing.RingDisabledIndexes.Contains((int)i))
                        {
                            industrialInfo.IsEnabled = false;
                        }
                    }
                    ringSelectorModel.AddSelectorInfo(ringValueInfo);
                }
            }
            else
            {
                // Ring with no text
                var info = ringSelectorModel.CreateInfoModel();
                info.ValueType = ringType;
                info.DisplayValue = string.Empty;
                info.Value = DataServices.ConvertData(0, ringType);
                ringSelectorModel.AddSelectorInfo(info);
            }
        }

        /// <summary>
        /// Creates a Literal node, attaches a RingBehavior facade, sets the ring data type, and
        /// fills entries the same way as the control.
        /// </summary>
        private static Literal CreateRingConstant(StdRing stdRing, BasicObjectConversionContext context, BaseType baseType, ValriTor ringType)
        {
            var literal = context.VirtualInstrument.CreateNode<Literal>();

            var ringBehavior = RingBehavior.Create(ElementCreateInfo.ForNew);
            literal.AddLiteralFacade(ringBehavior);
            literal.DataType = ringType;

            AddRingInfoModel(stdRing, ringBehavior, ringType);

            return literal;
        }
    }

    /// <summary>
    /// Width helpers that size selectors by measuring their entry texts.
    /// </summary>
    public static class SelectorModelExtensions
    {
        // Workaround for citadel selector measuring. Simply calculate the width required based on text length.
        public static void WidenToLargestElementSize(this LVSelectorModel selectorModel)
        {
            var elementWidth = GetMaxWidth(selectorModel, selectorModel.Font);
            selectorModel.Width = Math.Max(selectorModel.Width, elementWidth + 40);
        }

        /// <summary>
        /// Works only when the literal's ModelBehavior is an ISelectorModel, and measures with
        /// StockDiagramGeometries.Font; other literals are unchanged.
        /// </summary>
        public static void WidenToLargetElementSize(this Literal literal)
        {
            var selectorModel = literal.ModelBehavior as ISelectorModel;

            if (selectorModel != null)
            {
                var elementWidth = GetMaxWidth(selectorModel, StockDiagramGeometries.Font);
                literal.Width = Math.Max(literal.Width, (elementWidth + 40));
            }
        }

        /// <summary>
        /// Returns the widest measured display text, or 0 for a null model or no entries, in which
        /// case the callers still enforce a width of at least 40.
        /// </summary>
        private static float GetMaxWidth(ISelectorModel selectorModel, SMFont font)
        {
            if (selectorModel != null
                && selectorModel.SelectorInfos.Any())
            {
                var maxWidth = selectorModel.SelectorInfos.Max(selector =>
                {
                    // Display values are cast to string, matching the text that AddRingInfoModel
                    // sets.
                    var widthString = (string)selector.DisplayValue;
                    return ClassicConversionHelpers.GetTextBoxSizeWithFont(widthString, font).Width;
                });
                return maxWidth;
            }
            return 0;
        }
    }
}
