/*
 * Reads a classic radio-button cluster from the heap and converts it for the new source model.
 * When the control's data type is an enumeration, CreateRadioButtonGroup builds a
 * RadioButtonGroupModel with one selector item per StandardBoolean child. Item values follow the
 * enumeration's member order, and a conversion message is logged for each child property the group
 * cannot represent. Any other data type falls through to the StdCluster conversion.
 * CreateTypeMapper registers a mapper for each child before returning one for the cluster's own
 * type, and each converted child is given a control result that carries a not-supported message
 * instead of a control.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.Heap.Interfaces;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Conversion.Classic.Resources;
using NationalInstruments.Controls;
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Heap.View;
using NationalInstruments.Restricted.Conversion.Classic.Converters;
using NationalInstruments.Restricted.Conversion.Classic.TypeMaps;
using NationalInstruments.SourceModel;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
using UniqueNameHelpers = NationalInstruments.SourceModel.UniqueNameHelpers;

namespace NationalInstruments.Conversion.Classic.Heap
{
    /// <include file='../../doc/doc.xml' path='doc/class[@name="RadioCluster"]/*' />
    [ClassID(ClassID.RadioCluster)]
    public class RadioCluster : StdCluster
    {
        /// <include file='../../doc/doc.xml' path='doc/member[@name="DataspaceTypeIndex"]/*' />
        [HeapTagName(HeapTagName.DataspaceTypeIndex)]
        [TagDataType(TagDataType.IgnoredInt32)]
        public int DataspaceTypeIndex { get; set; }
        /// <include file='../../doc/doc.xml' path='doc/member[@name="DataspaceOffset"]/*' />
        [HeapTagName(HeapTagName.DataspaceOffset)]
        [TagDataType(TagDataType.IgnoredInt32)]
        public int DataspaceOffset { get; set; }

        /// <summary>
        /// Yields one alignment only when every StandardBoolean child agrees. The aggregate keeps
        /// the left value while it equals the next one and becomes null on the first mismatch; null
        /// never equals a real alignment, so it stays null from then on. Example: Left, Left, Right
        /// gives Left, then null, so base.TextAlignment is used.
        /// </summary>
        internal override SMTextAlignment TextAlignment =>
            DataDisplays.OfType<StandardBoolean>()
                .Select(item => new SMTextAlignment?(item.TextAlignment))
                .Aggregate((l, r) => object.Equals(l, r) ? l : (SMTextAlignment?)null) ??
            base.TextAlignment;

        /// <summary>
        /// Converts the BasicObject to a visual model asynchronously
        /// </summary>
        /// <param name="context">The context</param>
        /// <param name="controlContext">The control context the newly created control will be placed in</param>
        /// <returns>Task with converted VisualModels</returns>
        protected override Task<ControlCreationResult> CreateControlAsync(BasicObjectConversionContext context, IControlContext controlContext)
        {
            // Only enumeration-typed clusters become radio button groups, because each button's
            // value is an index into the enumeration's members.
            if(controlContext.ControlDataType.IsEnumeration())
            {
                return Task.FromResult(new ControlCreationResult(CreateRadioButtonGroup(context, controlContext)));
            }

            return base.CreateControlAsync(context, controlContext);
        }

        /// <summary>
        /// Gets a bool indicating that whether we have a specific class implementation for clusters or this cluster flows through the generic class
        /// </summary>
        public override bool HasSpecificClusterImplementation => true;

        internal override TypeMapper CreateTypeMapper(DataDisplayTypeManager dataDisplayTypeManager, ClassicValue data)
        {
            // One false ClassicValue is passed as the offset to every child's CreateTypeMapper.
            // Each result is registered against its child before the cluster's own mapper, built
            // only from Type, is returned.
            ClassicValue fakeOffset = new ClassicValue(false);
            foreach(DataDisplay dataDisplay in DataDisplays.OfType<DataDisplay>())
            {
                TypeMapper typeMapper = dataDisplay.CreateTypeMapper(dataDisplayTypeManager, fakeOffset);
                dataDisplayTypeManager.RegisterTypeMapper(dataDisplay, typeMapper);
            }

            return new TypeMapper(Type);
        }

        /// <summary>
        /// Convert RadioCluster into LVRadioButtonGroup in SourceModel
        /// </summary>
        /// <param name="context">Context object.</param>
        /// <param name="controlContext">Context in which a control is being created</param>
        /// <returns>RadioButtonGroupModel control model</returns>
        private RadioButtonGroupModel CreateRadioButtonGroup(BasicObjectConversionContext context, IControlContext controlContext)
        {
            var rbModel = RadioButtonGroupModel.Create(ElementCreateInfo.ForNew);
            bool allowDifferentText = false;
            bool isEnabledSet = false;
            // The cluster label's text names the control in every message logged below.
            string controlName = Label.Text.Value;

            // The comparison is ordinal, so labels that differ only in case count as distinct; a
            // label that repeats exactly is renamed in the loop.
            HashSet<string> uniqueValues = new HashSet<string>(StringComparer.Ordinal);

            ValriTor enumType = controlContext.ControlDataType;
            // Member names are kept in declaration order, and the position of a name is the value
            // its button will carry.
            List<string> enumItems = enumType.GetMembers().Select(t => t.GetName()).ToList();
            ValriTor enumValueType = enumType.GetDataType();
            int itemIndex = 0;

            // Check to see if we have any null items in cluster that could correspond to empty items
            if (enumItems.Count > DataDisplays.Count)
            {
                // When the enumeration has more members than there are child displays, the first
                // member becomes an extra item with value 0 that no button represents, and the
                // no-selection message is logged. Only one such item is added, however large the
                // difference. Example: members None, A and B with two booleans give None=0, then
                // buttons A=1 and B=2.
                var item = rbModel.CreateInfoModel() as RadioButtonGroupInfoModel;
                if (item != null)
                {
                    var enumItem = enumItems[itemIndex];
                    item.DisplayValue = enumItem;
                    item.DisplayValueOverride = enumItem;
                    uniqueValues.Add(enumItem);
                    item.ValueType = enumValueType;
                    item.Value = itemIndex;
                    item.IsEnabled = true;
                    rbModel.AddSelectorInfo(item);
                    itemIndex++;
                }

                context.ErrorLog.LogMessage(ConversionMessageFactory.RadioButtonAllowNoSelection(controlName));
            }

            // The first StandardBoolean child, unwrapped from a Typedef where needed, sets the
            // alignment that every later button is compared against.
            var textAlignment = DataDisplays.OfType<DataDisplay>().Select(d => ((d as Typedef)?.NestedDataDisplay ?? d) as StandardBoolean).First(b => b != null).TextAlignment;
            // This is 0 or 1, depending on whether the extra item was added, and it lets only the
            // first real button's text color reach the group.
            int firstButtonIndex = itemIndex;
            bool textAlignmentIsDifferent = false;
            foreach (var dataDisplay in DataDisplays.OfType<DataDisplay>())
            {
                // Typedef children are unwrapped to their nested display. Children that are not
                // StandardBoolean are skipped and use up no enumeration member.
                var dataDisplayStdBool = ((dataDisplay as Typedef)?.NestedDataDisplay ?? dataDisplay) as StandardBoolean;
                if (dataDisplayStdBool == null)
                    continue;
                var radioBtn = rbModel.CreateInfoModel() as RadioButtonGroupInfoModel;

                if (radioBtn != null)
                {
                    // Indexing by the running itemIndex gives the buttons the enumeration members
                    // in child order, after any extra item.
                    var enumName = enumItems[itemIndex];
                    var text = dataDisplayStdBool.Text;
                    // The first string of the button's own text becomes its label; a button with
                    // no text uses its enumeration name.
                    var itemLabelText = text != null ? text.Buffer[0] : enumName;
                    // Add returns false on a duplicate. The label is then replaced by a generated
                    // unique name, the rename is logged, and the new name is added so that later
                    // buttons cannot reuse it.
                    if (!uniqueValues.Add(itemLabelText))
                    {
                        var uniqueName = UniqueNameHelpers.CreateUniqueName(uniqueValues, itemLabelText);
                        context.ErrorLog.LogMessage(ConversionMessageFactory.RadioButtonDuplicateItemsNotSupported(controlName, itemLabelText, uniqueName));
                        itemLabelText = uniqueName;
                        uniqueValues.Add(itemLabelText);
                    }

                    // The enumeration name stays the item's value text, while the label, which may
                    // differ, is shown through DisplayValueOverride.
                    radioBtn.DisplayValue = enumName;
                    radioBtn.DisplayValueOverride = itemLabelText;
                    radioBtn.Value = itemIndex;
                    radioBtn.ValueType = enumValueType;
                    radioBtn.IsEnabled = true;
                    rbModel.AddSelectorInfo(radioBtn);

                    // Any label that differs from its enumeration name, including a renamed
                    // duplicate, turns on AllowDifferentText for the whole group.
                    allowDifferentText |= enumName != itemLabelText;
                    // Set when any button lacks the GrpIndependentObjectsMask flag. It only causes
                    // the mechanical action message after the loop.
                    isEnabledSet |= !dataDisplayStdBool.GetFlag(BasicObjectFlag.GrpIndependentObjectsMask); //enabled flag

                    // These text properties are reported rather than converted: more than one
                    // string in the buffer, and text locked in the center.
                    if (text != null)
                    {
                        if(text.Buffer.Count > 1)
                        {
                            context.ErrorLog.LogMessage(ConversionMessageFactory.RadioButtonItemPropertyNotSupported(controlName, itemLabelText, ClassicNodeResources.MultipleStrings));
                        }

                        if (text.LockedInCenter)
                        {
                            context.ErrorLog.LogMessage(ConversionMessageFactory.RadioButtonItemPropertyNotSupported(controlName, itemLabelText, ClassicNodeResources.LockedText));
                        }
                    }

                    var radioBtnTextPart = dataDisplayStdBool.FindPart(PartID.BooleanText) as Label;
                    // A hidden boolean text part is reported; a missing text part counts as not
                    // hidden.
                    if (radioBtnTextPart?.Hidden ?? false )
                    {
                        context.ErrorLog.LogMessage(ConversionMessageFactory.RadioButtonItemPropertyNotSupported(controlName, itemLabelText, ClassicNodeResources.ShowBooleanText));
                    }

                    if (itemIndex == firstButtonIndex && radioBtnTextPart != null)
                    {
                        ConvertRadioButtonTextColorToRadioButtonGroupForeground(radioBtnTextPart, rbModel);
                    }

                    // Once any button's alignment differs from the first one, the flag stays set,
                    // so the message after the loop is logged at most once per cluster.
                    if (!textAlignmentIsDifferent && !object.Equals(textAlignment, dataDisplayStdBool.TextAlignment))
                    {
                        textAlignmentIsDifferent = true;
                    }

                    /*
                     * Even thought the Refnum conversion is not supported on radio button items in a radio cluster
                     * we still need to emit a unable to convert message about them.
                     */
                    RegisterDataDisplay(context, dataDisplayStdBool);
                    // itemIndex advances only for converted buttons, which keeps the item values
                    // contiguous.
                    itemIndex++;
                }
            }

            if (textAlignmentIsDifferent)
                context.ErrorLog.LogMessage(ConversionMessageFactory.RadioButtonItemTextAlignmentNotSupported(controlName));

            if (isEnabledSet)
                context.ErrorLog.LogMessage(ConversionMessageFactory.ControlPropertyNotSupported(controlName, ClassicNodeResources.MechanicalAction));

            // Group-wide settings are applied after the loop because AllowDifferentText depends on
            // every item.
            rbModel.AllowDifferentText = allowDifferentText;
            rbModel.VisualMode = SelectorVisualMode.RadioButtonGroup;
            rbModel.ValueType = enumValueType;
            rbModel.EnumType = enumType;

            // Horizontal auto-arrange gives a horizontal group. Otherwise the group is vertical,
            // and text wraps only when vertical auto-size is also set.
            if ((Flags & BasicObjectFlag.ClusterAutoArrangeHorizontalMask) != 0)
            {
                rbModel.Orientation = NationalInstruments.Core.SMOrientation.Horizontal;
            }
            else
            {
                rbModel.Orientation = NationalInstruments.Core.SMOrientation.Vertical;
                if ((Flags & BasicObjectFlag.ClusterAutoSizeVerticalMask) != 0)
                {
                    rbModel.WrapRadioButtonText = true; 
                }
            }
            return rbModel;
        }

        private void RegisterDataDisplay(BasicObjectConversionContext context, StandardBoolean radioButtonItem)
        {
            // A child with no label is named by an empty string in the message.
            var conversionMessage = ConversionMessageFactory.ControlReferenceForControlNotSupported(radioButtonItem.Label?.Text.Value ?? string.Empty);

            // The result holds no control, only the message, and it is stored on the child through
            // SetConvertedControlCreationResult.
            var controlCreationResult = new ControlCreationResult(null, conversionMessage);
            radioButtonItem.SetConvertedControlCreationResult(context, controlCreationResult);
        }

        /// <summary>
        /// Called only for the first converted button, so that button's single run color becomes
        /// the group foreground for every item.
        /// </summary>
        private static void ConvertRadioButtonTextColorToRadioButtonGroupForeground(Label radioButtonTextPart, RadioButtonGroupModel radioButtonModel)
        {
            //If radio button text part has more than one Font run, ignore it as Radio button groups only supports one font
            if (!radioButtonTextPart.Text.FontRuns.HasExactly(1))
                return;

            // The only run's color is the one considered.
            var radioButtonTextColor = radioButtonTextPart.Text.FontRuns[0].Color;
            // Map every color but 0x7F000000 to the foreground of Radio button groups
            if (radioButtonTextColor.ToArgb() != 0x7F000000)
            {
                radioButtonModel.Foreground = radioButtonTextColor.ToSMColor();
            }
        }
    }
}
