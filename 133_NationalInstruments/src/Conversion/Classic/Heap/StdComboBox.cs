using System.Linq;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Conversion.Classic.Heap
{
    /// <summary>
    /// Heap object for a combo box read from a classic file; it becomes a combo box selector
    /// control or a combo box constant, keeping its item strings and values.
    /// </summary>
    [ClassID(ClassID.StdComboBox)]
    public class StdComboBox : StdString
    {
        #region Properties

        [HeapTagName(HeapTagName.ComboBoxIndex)]
        [TagDataType(Restricted.LabVIEW.Conversion.Classic.Core.TagDataType.Int32)]
        public int Index { get; set; }

        [HeapTagName(HeapTagName.ComboBoxValues)]
        [TagDataType(Restricted.LabVIEW.Conversion.Classic.Core.TagDataType.CStrArrayH | Restricted.LabVIEW.Conversion.Classic.Core.TagDataType.ArrayH)]
        public string[] Values { get; set; }

        [HeapTagName(HeapTagName.SelLabFlags)]
        [TagDataType(Restricted.LabVIEW.Conversion.Classic.Core.TagDataType.Int32)]
        public ComboBoxLabelFlags SelLabelFlags { get; set; }

        [HeapTagName(HeapTagName.SelLabData)]
        [TagDataType(Restricted.LabVIEW.Conversion.Classic.Core.TagDataType.Int32)]
        public int Data { get; set; }

        [HeapTagName(HeapTagName.CboxDataspaceOffset)]
        [TagDataType(Restricted.LabVIEW.Conversion.Classic.Core.TagDataType.IgnoredInt32)]
        public int CboxDsOffset { get; set; }

        [HeapTagName(HeapTagName.CboxTypeDescriptorOffset)]
        [TagDataType(Restricted.LabVIEW.Conversion.Classic.Core.TagDataType.Int32)]
        public int CboxTmIndex { get; set; }

        #endregion Properties

        #region Protected Methods

        protected override System.Threading.Tasks.Task<Converters.ControlCreationResult> CreateControlAsync(Converters.BasicObjectConversionContext context, Converters.IControlContext controlContext)
        {
            // Only string-typed data becomes a combo box selector; any other type falls back to
            // the base control.
            if (controlContext.ControlDataType.IsString())
            {
                return System.Threading.Tasks.Task.FromResult(new Converters.ControlCreationResult(Controls.SourceModel.ComboBoxSelectorModel.Create(SourceModel.ElementCreateInfo.ForNew)));
            }
            else
            {
                return base.CreateControlAsync(context, controlContext);
            }
        }

        protected override async System.Threading.Tasks.Task ConfigureControlAsync(Converters.BasicObjectConversionContext context, SourceModel.VisualModel visualModel, Converters.IControlContext controlContext)
        {
            var type = controlContext.ControlDataType;
            // The base configuration runs first, even for non-string types, so the shared display
            // settings are always applied.
            await base.ConfigureControlAsync(context, visualModel, controlContext).ConfigureAwait(true);

            if (!type.IsString()) { return; }

            if (visualModel is Controls.SourceModel.ComboBoxSelectorModel comboBoxControl)
            {
                // The cast fails when the base class created the control, so no item info is added
                // in that case.
                AddComboBoxInfo(context, comboBoxControl);

                // If its parent is a typedef, make it wide enough for all elements
                if (context.VirtualInstrument.VirtualInstrumentDefinition is MocCommon.SourceModel.GTypeControlDefinition)
                {
                    comboBoxControl.WidenToLargestElementSize();
                }
            }

            // Each display mode that has no counterpart is only logged; the conversion goes on
            // without it.
            if (FindPart(PartID.StrText) is Label labelControl)
            {
                // Display mode of one of these is not supported
                if ((labelControl.Text.Mode & TextModes.Password) != 0
                    || (labelControl.Text.Mode & TextModes.HexDump) != 0
                    || (labelControl.Text.Mode & TextModes.Character) != 0)
                {
                    context.ErrorLog.LogMessage(Reporting.ConversionMessageFactory.ControlPropertyNotSupported(Label.Text.Value, Resources.ClassicNodeResources.DisplayMode));
                }

                // Vertical scrollbar is a label flag
                if ((labelControl.Text.Mode & TextModes.VerticalScrollBar) != 0)
                {
                    context.ErrorLog.LogMessage(Reporting.ConversionMessageFactory.ControlPropertyNotSupported(Label.Text.Value, Resources.ClassicNodeResources.ShowVerticalScrollBar));
                }
            }
        }

        /// <summary>
        /// Does nothing when the combo box has no ListBox child or the target model is null.
        /// </summary>
        private void AddComboBoxInfo(Converters.BasicObjectConversionContext context, PanelCommon.SourceModel.IComboBoxSelectorModel comboControl)
        {
            // the strings in a combo box need to be stored in a ListBox child item
            var label = Children.FirstOrDefault(t => t is ListBox) as ListBox;
            if (label != null && comboControl != null)
            {
                // When the item strings and the values don't match up one to one, the item strings are used as values too
                bool isAllDifferent = label.ItemStrings.Length != Values.Length;

                //also it is possible that the item string and the corresponding value are different in the display, e.x. localization -
                //LabVIEW combo boxes support this and never get their display string localized, just the value, BUT
                // - Limitation: SOME classic strings might be localized because they are part of iface object!
                comboControl.AllowDifferentText = !isAllDifferent;

                string[] labelStrings = label.ItemStrings;
                string[] values = this.Values;

                // An empty item list still yields one item with empty text, and the text doubles
                // as the value because there is no value to pair with it.
                if (labelStrings.Length == 0)
                {
                    labelStrings = new string[] { string.Empty };
                    // The combo box behavior requires at least one enum name/value pair.
                    // But what could the type be? The heap is obviously lacking one.
                    // Pick whatever our conversion says, and set the `isAllDifferent` flag.
                    isAllDifferent = true;
                }

                for (int labelIndex = 0; labelIndex < labelStrings.Length; labelIndex++)
                {
                    // Null entries from the heap become empty strings, so the model never receives
                    // null text or values.
                    string itemText = labelStrings[labelIndex] ?? string.Empty;
                    // The value is read by the same index as the item string, which is only done
                    // when the two array lengths match.
                    string itemValue = isAllDifferent ? itemText : values[labelIndex] ?? string.Empty;

                    var info = comboControl.CreateInfoModel();
                    info.Value = itemValue;
                    info.DisplayValue = itemText;

                    if (info is PanelCommon.SourceModel.ISelectorInfoControlModel selectorControl)
                    {
                        selectorControl.IsEnabled = true;
                    }

                    comboControl.AddSelectorInfo(info);
                }

                // Undefined runtime values are allowed only when the heap label flags say so.
                comboControl.AllowUndefinedValueEntry = (SelLabelFlags & ComboBoxLabelFlags.AllowUndefinedValuesAtRuntime) != 0;
            }
        }

        /// <summary>
        /// The constant takes the converted type, and its combo box facade is filled with the same
        /// items as the control.
        /// </summary>
        internal override System.Threading.Tasks.Task<MocCommon.SourceModel.Literal> CreateConstantAsync(Converters.BasicObjectConversionContext context, Types.TypeConversionResult result, Converters.IConstantContext constantContext)
        {
            var type = result.ConvertedType;

            var model = context.VirtualInstrument.CreateNode<MocCommon.SourceModel.Literal>();
            var comboBox = MocCommon.SourceModel.ComboBoxBehavior.Create(SourceModel.ElementCreateInfo.ForNew);
            model.AddLiteralFacade(comboBox);
            model.DataType = type;

            AddComboBoxInfo(context, comboBox);

            return System.Threading.Tasks.Task.FromResult(model);
        }

        protected override async System.Threading.Tasks.Task ConfigureConstantAsync(Converters.BasicObjectConversionContext context, MocCommon.SourceModel.Literal literal, Converters.IConstantContext constantContext)
        {
            await base.ConfigureConstantAsync(context, literal, constantContext).ConfigureAwait(true);

            var behaviorModel = literal.ModelBehavior;

            // Falls back to the generic combo box name when the object has no label.
            var constantName = Label?.Text.Value ?? Resources.ClassicNodeResources.ComboBox;
            if (FindPart(PartID.StrText) is Label labelConstant)
            {
                // Size to Text
                if ((labelConstant.Flags & BasicObjectFlag.GrpSelfDispMask) != 0 &&
                    (labelConstant.Flags & BasicObjectFlag.GrpIndependentObjectsMask) != 0)
                {
                    context.ErrorLog.LogMessage(Reporting.ConversionMessageFactory.ConstantPropertyNotSupported(constantName, Resources.ClassicNodeResources.SizeToText));
                }

                // Display mode of one of these is not supported
                if ((labelConstant.Text.Mode & TextModes.Password) != 0
                    || (labelConstant.Text.Mode & TextModes.HexDump) != 0
                    || (labelConstant.Text.Mode & TextModes.Character) != 0)
                {
                    context.ErrorLog.LogMessage(Reporting.ConversionMessageFactory.ConstantPropertyNotSupported(constantName, Resources.ClassicNodeResources.DisplayMode));
                }

                // Limit to a single line
                if ((labelConstant.Flags & BasicObjectFlag.ClusterAutoSizeHorizontalMask) != 0)
                {
                    context.ErrorLog.LogMessage(Reporting.ConversionMessageFactory.ConstantPropertyNotSupported(constantName, Resources.ClassicNodeResources.LimitToSingleLine));
                }

                // Vertical scrollbar is a label flag
                if ((labelConstant.Text.Mode & TextModes.VerticalScrollBar) != 0)
                {
                    context.ErrorLog.LogMessage(Reporting.ConversionMessageFactory.ConstantPropertyNotSupported(constantName, Resources.ClassicNodeResources.ShowVerticalScrollBar));
                }
            }
        }

        #endregion Protected Methods
    }
}
