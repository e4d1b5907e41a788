/*
 * Converts classic numeric controls. A numeric data type yields a numeric text box whose value
 * type is the control's type, and any other type goes to the base converter. Configuration copies
 * the minimum, maximum and a nonzero increment from the classic object, converting each to the
 * control's data type. Visible bounds are built from the frame plus any shown fine increment and
 * decrement parts. Final bounds are then forced to a fixed text box height.
 */
using System;
using System.Drawing;
using System.Threading.Tasks;
using NationalInstruments.SourceModel;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Conversion.Classic.Resources;
using NationalInstruments.DataTypes;
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
using NationalInstruments.Restricted.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.Types;
using NationalInstruments.Core;

namespace NationalInstruments.Conversion.Classic.Heap
{
    /// <summary>
    /// Converts the classic stdNum and related classes into an equivalent "NumericTextBoxModel" or "GenericNumericArrayModel".
    /// </summary>
    [ClassID(ClassID.StdNum)]
    public class StdNumeric : StdNumericBase
    {
        /// <summary>
        /// Every numeric converted here gets this height from CoerceBoundsToControlSizeLimits,
        /// whatever its original height was.
        /// </summary>
        private const float _defaultNumericTextBoxHeight = 24;

        /// <inheritdoc />
        protected override Task<ControlCreationResult> CreateControlAsync(
            BasicObjectConversionContext context,
            IControlContext controlContext)
        {
            if (controlContext.ControlDataType.IsNumeric())
            {
                var visualModel = NumericTextBoxModel.Create(ElementCreateInfo.ForNew);
                visualModel.ValueType = controlContext.ControlDataType;
                return Task.FromResult(new ControlCreationResult(visualModel));
            }
            return base.CreateControlAsync(context, controlContext);
        }

        /// <inheritdoc />
        protected override void ConfigureNumericControl(
            BasicObjectConversionContext context,
            VisualModel model,
            IControlContext controlContext)
        {
            // Only numeric text boxes are configured; any other model from the base creation path
            // is left as it is.
            var textBoxModel = model as NumericTextBoxModel;
            if (textBoxModel == null)
                return;

            var dataType = controlContext.ControlDataType;
            object value;
            // A limit that is not stored falls back to the data type's default value, so an object
            // with neither limit ends up with equal minimum and maximum.
            textBoxModel.Minimum = MinimumValue.TryGetValue(out value)
                ? DataServices.ConvertData(value, dataType)
                : dataType.CreateDefaultValue();
            textBoxModel.Maximum = MaximumValue.TryGetValue(out value)
                ? DataServices.ConvertData(value, dataType)
                : dataType.CreateDefaultValue();

            // see if the control has a custom increment set
            var zeroValue = DataServices.ConvertData(0, dataType);
            // A stored increment equal to zero in the control's type counts as no custom
            // increment, and Interval keeps the model's own value.
            if (Increment.TryGetValue(out value) && !value.Equals(zeroValue))
            {
                textBoxModel.Interval = DataServices.ConvertData(value, dataType);
            }
        }

        /// <inheritdoc />
        protected override SMRect VisibleCurrentGenBounds
        {
            get
            {
                var relativeBounds = BoundsRelativeToContainer;

                // for legacy numerics bounds, only include the visible parts(not the value window)
                var frame = FindPart(PartID.Frame) as Part;
                // exception if the object doesn't have the frame part
                if (frame != null)
                {
                    // Part bounds are relative to the object, so the united rectangle is later
                    // offset by the container-relative position.
                    Rectangle visibleRect = frame.Bounds;

                    // Hidden or absent fine-step parts are left out. For example, a frame
                    // (0,0,50,20) plus a visible FineInc (50,0,10,10) unite to (0,0,60,20). With
                    // the object at (100,40), the result is (100,40,60,20).
                    var fInc = FindPart(PartID.FineInc) as Part;
                    if (fInc != null && !fInc.Hidden)
                        visibleRect = Rectangle.Union(visibleRect, fInc.Bounds);
                    var fDec = FindPart(PartID.FineDec) as Part;
                    if (fDec != null && !fDec.Hidden)
                        visibleRect = Rectangle.Union(visibleRect, fDec.Bounds);
                    return new SMRect(relativeBounds.X + visibleRect.X, relativeBounds.Y + visibleRect.Y,
                        visibleRect.Width, visibleRect.Height);
                }
                // Without a frame part, the base class's visible bounds are used instead.
                return base.VisibleCurrentGenBounds;
            }
        }

        /// <inheritdoc />
        protected override SMRect CoerceBoundsToControlSizeLimits(SMRect currentGenBounds, VisualModel nextGenNode)
        {
            // numerics coerce the height to the default size
            var width = Math.Max(currentGenBounds.Width, nextGenNode.MinWidth);
            // Width is at least the model's MinWidth, so a width of 30 with MinWidth 40 becomes
            // 40. Height is always 24, and the base coercion is not called.
            var height = _defaultNumericTextBoxHeight;

            return new SMRect(currentGenBounds.X, currentGenBounds.Y, width, height);
        }
    }
}
