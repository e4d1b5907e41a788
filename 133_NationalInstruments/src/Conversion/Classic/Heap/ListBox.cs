/*
 * Converts a classic list box heap object into a list box selector model. CreateControlAsync picks
 * the control: single-column boxes get a new ListBoxSelectorModel, while multi-column ones log an
 * unsupported-type message and fall back to the base class. ConfigureControlAsync then runs the
 * base configuration first. For a selector model it copies the item strings, maps the ListBoxFlags
 * and TableFlags bits onto selection mode, value type and grid lines, and logs one message for
 * each set flag that has no counterpart.
 */
using ClassicNodeResources = NationalInstruments.Conversion.Classic.Resources.ClassicNodeResources;
using NationalInstruments.DataTypes;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using ConversionMessageFactory = NationalInstruments.Conversion.Classic.Reporting.ConversionMessageFactory;
using BasicObjectConversionContext = NationalInstruments.Conversion.Classic.Converters.BasicObjectConversionContext;
using ClassicConversionHelpers = NationalInstruments.Conversion.Classic.Converters.ClassicConversionHelpers;
using ControlCreationResult = NationalInstruments.Conversion.Classic.Converters.ControlCreationResult;
using IControlContext = NationalInstruments.Conversion.Classic.Converters.IControlContext;
using NumericTextBoxModel = NationalInstruments.Controls.SourceModel.NumericTextBoxModel;
using ListBoxSelectorModel = NationalInstruments.Controls.SourceModel.ListBoxSelectorModel;
using ListBoxSelectorInfoModel = NationalInstruments.Controls.SourceModel.ListBoxSelectorInfoModel;
using SMListBoxSelectionMode = NationalInstruments.Controls.ListBoxSelectionMode;
using System;
using System.Linq;
using System.Windows;
using System.Threading.Tasks;
using NationalInstruments.Conversion.Classic.Heap.Interfaces;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;

namespace NationalInstruments.Conversion.Classic.Heap
{
    [ClassID(ClassID.ListBox)]
    public class ListBox : BaseListBox
    {
        /// <summary>
        /// Fixed height given to a numeric text box produced for a multi-column list box.
        /// </summary>
        private const float NumericTextBoxHeight = 24;

        /// <summary>
        /// List of two elements, one the row coordinate, the second the column coordinate; -1 for no clicked cell.
        /// </summary>
        [HeapTagName(HeapTagName.ListBoxClickedCell)]
        [TagDataType(TagDataType.Special0)]
        [SpecialParserType("MultipleInt32SpecialParser")]
        public object ClickedCell { get; set; }
        
        /// <summary>
        /// List of items that are disabled. Can be an array of i32s for the disabled indices for lists, or can be
        /// a tree of data for tables / trees.
        /// </summary>
        [HeapTagName(HeapTagName.ListBoxDisabledItems)]
        [TagDataType(TagDataType.ErrList | TagDataType.Int32Array1 | TagDataType.Int32Array2 | TagDataType.ScopedObject)]
        public object DisabledItems { get; set; }

        /// <summary>
        /// List of i32s for the glyph columns that show up on table and list controls. One entry per column in
        /// the list / table control.
        /// </summary>
        [HeapTagName(HeapTagName.ListBoxGlyphColumns)]
        [TagDataType(TagDataType.ErrList | TagDataType.Int32Array1 | TagDataType.Int32Array2 | TagDataType.ScopedObject)]
        public object GlyphColumns { get; set; }

        public bool IsMultiColumnListBox
        {
            // True when the MulticolumnListBox bit of ListBoxFlags is set; both control creation
            // and configuration branch on it.
            get { return (ListBoxFlags & ListBoxFlags.MulticolumnListBox) != 0; }
        }

        /// <summary>
        /// Synchronous in both branches: it returns either the base class's task or an
        /// already-completed one.
        /// </summary>
        protected override Task<ControlCreationResult> CreateControlAsync(BasicObjectConversionContext context, IControlContext controlContext)
        {
            if (IsMultiColumnListBox)
            {
                // we don't support multi-columned listbox in this release of classic conversion
                context.ErrorLog.LogMessage(ConversionMessageFactory.ControlTypeNotSupported());
                // The base class decides what control is built here; configuration later resizes
                // it if it turns out to be a NumericTextBoxModel.
                return base.CreateControlAsync(context, controlContext);
            }
            else
            {
                // Wrapped in a completed task, since building the selector model needs no
                // awaiting.
                return Task.FromResult<ControlCreationResult>(new ControlCreationResult(
                    ListBoxSelectorModel.Create(ElementCreateInfo.ForNew)));
            }
        }

        protected override async Task ConfigureControlAsync(BasicObjectConversionContext context, VisualModel visualModel,
            IControlContext controlContext)
        {
            // Base configuration runs first, so everything set below is applied on top of it.
            await base.ConfigureControlAsync(context, visualModel, controlContext);

            // Both conditions must hold; a multi-column box whose control is not a numeric text
            // box falls into the else branch, which only acts on a ListBoxSelectorModel.
            if (IsMultiColumnListBox && visualModel is NumericTextBoxModel)
            {
                // a multi column numeric is a list box table where a single column of the table has edit
                // controls; the size of the list box controls the headings
                visualModel.Height = NumericTextBoxHeight;
            }
            else
            {
                ListBoxSelectorModel listBoxSelectorModel = visualModel as ListBoxSelectorModel;

                // Any other model type is left as the base configuration made it.
                if (listBoxSelectorModel != null)
                {
                    // One selector info per item string, in list order; an empty ItemStrings adds
                    // none.
                    foreach (string itemString in this.ItemStrings)
                    {
                        ListBoxSelectorInfoModel selectorInfo = ListBoxSelectorInfoModel.Create(ElementCreateInfo.ForNew);
                        selectorInfo.DisplayValue = itemString;
                        listBoxSelectorModel.AddSelectorInfo(selectorInfo);
                    }

                    // NonemptySelection clear means the user may deselect everything, so the
                    // AllowEmpty modes are chosen below.
                    bool selectionAllowed = (this.ListBoxFlags & ListBoxFlags.NonemptySelection) == 0;  // default is to allow empty set
                    bool multipleSelection = (this.ListBoxFlags & ListBoxFlags.MultipleSelection) != 0;

                    // Four combinations: MultipleSelection with NonemptySelection clear gives
                    // AllowEmptyMultipleSelection, both set gives MultipleSelection, neither gives
                    // AllowEmptySelection, and NonemptySelection alone gives SingleSelection.
                    if (multipleSelection)
                    {
                        listBoxSelectorModel.SelectionMode = selectionAllowed ?
                            SMListBoxSelectionMode.AllowEmptyMultipleSelection : SMListBoxSelectionMode.MultipleSelection;
                    }
                    else
                    {
                        listBoxSelectorModel.SelectionMode = selectionAllowed ?
                            SMListBoxSelectionMode.AllowEmptySelection : SMListBoxSelectionMode.SingleSelection;
                    }

                    // get the shape of the data from the node, don't just use it for multiple selection
                    bool arrayData = multipleSelection || (this.ListBoxFlags & ListBoxFlags.ArrayData) != 0;
                    // Multiple selection forces array values; a single-selection box also gets
                    // Int32Array1D when its ArrayData bit is set, otherwise Int32.
                    listBoxSelectorModel.ValueType = arrayData ? SolvaNia.Int32Array1D : SolvaNia.Int32;

                    // Lines are hidden only when the NoHorizontalLines table flag is set.
                    listBoxSelectorModel.HorizontalGridLineVisibility = (TableFlags & TableFlags.NoHorizontalLines) != 0 ?
                        Visibility.Hidden : Visibility.Visible;

                    // Name used in the messages below: the label's text when a label with text
                    // exists, else the generic list box resource string.
                    string listboxLabel = (Label != null && Label.Text.Value != null) ? Label.Text.Value :
                        ClassicNodeResources.ListBox;

                    // Each of the following six checks is independent, so a box with several
                    // unsupported bits logs one message per bit; the setting itself is dropped and
                    // conversion carries on.
                    if ((this.ListBoxFlags & ListBoxFlags.DrawGlyphs) != 0)
                    {
                        context.ErrorLog.LogMessage(ConversionMessageFactory.ControlPropertyNotSupported(listboxLabel,
                            ClassicNodeResources.DrawGlyphs));
                    }

                    if ((this.ListBoxFlags & ListBoxFlags.AllowDrag) != 0)
                    {
                        context.ErrorLog.LogMessage(ConversionMessageFactory.ControlPropertyNotSupported(listboxLabel,
                            ClassicNodeResources.AllowDragging));
                    }

                    if ((this.ListBoxFlags & ListBoxFlags.AllowDrop) != 0)
                    {
                        context.ErrorLog.LogMessage(ConversionMessageFactory.ControlPropertyNotSupported(listboxLabel,
                            ClassicNodeResources.AllowDropping));
                    }

                    if ((this.ListBoxFlags & ListBoxFlags.MatchKeyboardCaseInsensitive) != 0)
                    {
                        context.ErrorLog.LogMessage(ConversionMessageFactory.ControlPropertyNotSupported(listboxLabel,
                            ClassicNodeResources.MatchKeyboardCaseInsensitive));
                    }

                    if ((this.ListBoxFlags & ListBoxFlags.MatchKeyboardCaseSensitive) != 0)
                    {
                        context.ErrorLog.LogMessage(ConversionMessageFactory.ControlPropertyNotSupported(listboxLabel,
                            ClassicNodeResources.MatchKeyboardCaseSensitive));
                    }

                    // Multiline is read from TableFlags, not ListBoxFlags.
                    if ((this.TableFlags & TableFlags.Multiline) != 0)
                    {
                        context.ErrorLog.LogMessage(ConversionMessageFactory.ControlPropertyNotSupported(listboxLabel,
                            ClassicNodeResources.MultiLineInput));
                    }
                }
            }
        }
    }
}
