using System;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Heap.View;
using NationalInstruments.Core;
using NationalInstruments.MocCommon;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Conversion.Classic.Heap
{
    /// <summary>
    /// Heap class representing LabVIEW Label
    /// </summary>
    [ClassIDAttribute(ClassID.Label)]
    public class Label : Cosmetic
    {
        /// <summary>
        /// CurrentGen label text
        /// </summary>
        [HeapTagNameAttribute(HeapTagName.Text)]
        [TagDataTypeAttribute(NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core.TagDataType.Text)]
        [PropertyContextHeapClass(1, typeof(Text))]
        public Text Text
        {
            get;
            set;
        }

        /// <summary>
        /// CurrentGen Label attachment
        /// </summary>
        [HeapTagNameAttribute(HeapTagName.Attachment)]
        [TagDataTypeAttribute(NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core.TagDataType.ScopedObject)]
        public object Attachment
        {
            get;
            set;
        }

        /// <summary>
        /// Determines if the label is locked to its parent.
        /// If true, the label will be keep its exact original position relative to its parent, and it will
        /// not be selectable on its own in CurrentGen (like most labels are) but will move and keep its exact
        /// position wrt its parent.
        /// </summary>
        public bool LockedToOwner
        {
            get
            {
                // The lock state is kept in the ClearColorChgMask flag bit rather than in a
                // separate field.
                return GetFlag(BasicObjectFlag.ClearColorChgMask);
            }
            set
            {
                SetFlag(BasicObjectFlag.ClearColorChgMask, value);
            }
        }

        /// <summary>
        /// Determines if the label should be sized to text
        /// </summary>
        private bool SizeToText
        {
            get
            {
                // True only when the GrpSelfDispMask bits are all set.
                return (Flags & BasicObjectFlag.GrpSelfDispMask) == BasicObjectFlag.GrpSelfDispMask;
            }
        }

        public bool PreferNextGenLabel
        {
            get;
            set;
        }

        /// <summary>
        /// Labels are converted onto the panel only when owned by a control grouper, a pane inside
        /// a SuperCluster, a page, or a pane of a StdCluster that is a valid container element.
        /// Anything else is skipped without a message.
        /// </summary>
        private bool IsValidLabelToConvert
        {
            get
            {
                // Owner is dereferenced without a null check here, so a null Owner throws.
                if (Owner.IsControlGrouper())
                {
                    return true;
                }

                if ((Owner is Pane))
                {
                    if (Owner?.Owner is SuperCluster)
                    {
                        return true;
                    }
                }

                if ((Owner?.Owner is StdCluster cluster))
                {
                    return cluster.IsAValidContainerElement;
                }
                return (Owner is Page);
            }
        }

        internal override Task DoPostTraversalAsync(BasicObjectConversionContext context)
        {
            // On a diagram, only free labels (those with an attachment) and subdiagram labels
            // become comments. Other labels fall through to the panel path.
            if (context.VirtualInstrument.CurrentDiagram != null)
            {
                if (this.Attachment != null || this.PartID == PartID.SubdiagramLabel)
                {
                    var comment = context.VirtualInstrument.CreateDecoration<NationalInstruments.MocCommon.SourceModel.Comment>();
                    comment.Text = this.Text != null ? this.Text.Value : string.Empty;
                    // SizeToText is turned off only when both the self-display and
                    // independent-objects bits are clear.
                    if ((this.Flags & (BasicObjectFlag.GrpSelfDispMask | BasicObjectFlag.GrpIndependentObjectsMask)) == 0)
                    {
                        //Comments only care about 'SizedToText' and 'SelfDisplay'
                        comment.SizeToText = false;
                    }
                    comment.Visible = !this.Hidden;

                    context.VirtualInstrument.AddDecoration(comment, this.Bounds);

                    var attachment = this.Attachment as Attachment;
                    // The comment is still created; only the attachment is dropped, with a warning
                    // logged.
                    if (attachment != null && attachment.AttachedObject != null)
                    {
                        // If this is non-null, one more of the following is true:
                        // (a) There is an external line attached to the free label.
                        // (b) There is/are a decoration attached to the free label
                        // (c) There is/are terminal attached to the free label.
                        // (d) The label has decorations to the right of its text which are also part of its attachment.
                        context.ErrorLog.LogMessage(ConversionMessageFactory.AttachedFreeLabelsNotSupported());
                    }
                    return AsyncHelpers.CompletedTask;
                }
            }

            if (context.VirtualInstrument.CurrentLayoutControl != null)
            {
                if (IsValidLabelToConvert)
                {
                    var labelControl = context.VirtualInstrument.ReflectionCreate<NationalInstruments.SourceModel.TextModel>();

                    if (context.VirtualInstrument.CurrentContainerContext != null)
                    {
                        // Inside a container the label becomes a child of it; otherwise it goes on
                        // the top-level panel.
                        var container = context.VirtualInstrument.CurrentContainerContext.ContainerVisualElement;
                        container.InsertChild(container.Children.Count(), labelControl);
                    }
                    else
                    {
                        context.VirtualInstrument.AddFrontPanelVisualElement(labelControl);
                    }

                    if (this.Text != null)
                    {
                        labelControl.Text = this.Text.Value;

                        var text = CurrentGenFontView.CreateFromText(this.Text, context.OldVirtualInstrument);

                        if (text != null)
                        {
                            labelControl.Foreground = text.Color.ToSMColor();
                            // Non-LabVIEW fonts are copied whole; for LabVIEW fonts only the style
                            // is taken, keeping the model's default family and size.
                            if (!text.IsLabVIEWFont)
                            {
                                labelControl.Font = text.SMFont;
                            }
                            else
                            {
                                var currentFont = labelControl.Font;
                                labelControl.Font = new SMFont(currentFont.Family, text.SMFont.Style, currentFont.Size);
                            }
                        }
                        labelControl.TextAlignment = this.Text.Mode.GetTextAlignment();
                    }
                    else
                    {
                        labelControl.Text = string.Empty;
                    }

                    // Bounds are relative to the container, matching where the control was added
                    // above.
                    var bounds = new SMRect(this.BoundsRelativeToContainer.X, this.BoundsRelativeToContainer.Y, this.BoundsRelativeToContainer.Width, this.BoundsRelativeToContainer.Height);
                    labelControl.Bounds = bounds;

                    labelControl.SizeMode = this.SizeToText ? TextModelSizeMode.AutoSize : TextModelSizeMode.Fixed;

                    // The original bounds are recorded so auto layout can place the label relative
                    // to its source position.
                    context.AutoLayoutContext.AddOrUpdateOriginalBoundsMappingPanelItem(labelControl.Identifier, bounds);
                }
            }

            return AsyncHelpers.CompletedTask;
        }
    }
}
