/*
 * Converts a classic refnum heap object into a next-generation control or constant. Its extra
 * dependency is scheduled for a phase chosen by whether the refnum sits under a front panel
 * controller. A reference type that is not a tag becomes an opaque refnum model, and every other
 * type goes to the base conversion. After base configuration, IO name controls and constants are
 * filled from the Tag part: its variant-data attributes pass through each exported
 * IVariantDataFilter that supports the tag's type, and its selection and undefined-value options
 * are copied across. Bounds come from the Tag part's rectangle, moved into the refnum's container
 * coordinates.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Composition;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Conversion.Classic.Runner;
using NationalInstruments.Conversion.Classic.Types;
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.Restricted.Conversion.Classic.Converters;
using NationalInstruments.Restricted.Conversion.Classic.TypeMaps;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
using NationalInstruments.SourceModel;
using MultipleSelectionModes = NationalInstruments.Controls.MultipleSelectionModes;

namespace NationalInstruments.Conversion.Classic.Heap
{
    /// <summary>
    /// Represents an hpobj StdRefnum.
    /// </summary>
    [ClassID(ClassID.StdRefnum)]
    public class StdRefnum : BaseReferenceNumber
    {
        /// <summary>
        /// The data display nested inside this refnum, read from the heap as a scoped object.
        /// </summary>
        [HeapTagName(HeapTagName.DataDisplay)]
        [TagDataType(TagDataType.ScopedObject)]
        public DataDisplay DataDisplay { get; set; }

        /// <summary>
        /// Returns the base dependencies followed by one scheduled resource-name dependency used
        /// for the signature.
        /// </summary>
        internal override IEnumerable<FileDependency> Dependencies
        {
            get
            {
                // A refnum with any FrontPanelController among its ancestors is scheduled in
                // ProcessFpCtrlEvents; every other refnum is scheduled in ProcessT2G.
                var phase = Ancestors.OfType<FrontPanelController>().Any() ? ConversionPhase.ProcessFpCtrlEvents : ConversionPhase.ProcessT2G;
                var dependency = new ScheduledDependency(new ResourceNameDependencyIdentifier(), phase, DependencyTargetUsage.Signature);
                // ToEnumerable wraps the single dependency so it can be appended after the base
                // sequence.
                return base.Dependencies.Concat(dependency.ToEnumerable());
            }
        }

        /// <summary>
        /// Refnum types are always mapped by a RefnumTypeMapper built from Type; the display type
        /// manager and data arguments play no part.
        /// </summary>
        internal override TypeMapper CreateTypeMapper(DataDisplayTypeManager dataDisplayTypeManager, ClassicValue data)
        {
            return new RefnumTypeMapper(Type);
        }

        protected override Task<ControlCreationResult> CreateControlAsync(BasicObjectConversionContext context, IControlContext controlContext)
        {
            var controlDataType = controlContext.ControlDataType;

            // Tag refnums, tags and non-reference types all fall through to the base creation
            // path.
            if (!RefnumAttributes.IsTagRefnum(controlDataType) && !RefnumAttributes.IsTag(controlDataType) && controlDataType.IsReferenceType())
            {
                var model = OpaqueRefnumModel.Create(ElementCreateInfo.ForNew);
                model.RefnumType = controlContext.ControlDataType;
                return Task.FromResult(new ControlCreationResult(model));
            }

            return base.CreateControlAsync(context, controlContext);
        }

        protected override async Task ConfigureControlAsync(BasicObjectConversionContext context, VisualModel visualModel, IControlContext controlContext)
        {
            // The base configuration is awaited first, so the IO name settings below are the last
            // values written.
            await base.ConfigureControlAsync(context, visualModel, controlContext);

            // Configure data values
            var ioNameControl = visualModel as IONameControlModel;
            if (ioNameControl != null)
            {
                // Only IONameControlModel instances are configured. If the Tag part is missing or
                // is not a StdTag, null is passed and the control is left as the base configured
                // it.
                ConfigureIONameControl(context, ioNameControl, FindPart(PartID.Tag) as StdTag);
            }
        }

        protected override async Task ConfigureConstantAsync(BasicObjectConversionContext context, Literal literal, IConstantContext constantContext)
        {
            await base.ConfigureConstantAsync(context, literal, constantContext);

            // Configure data values
            var ioNameConstant = literal as IONameConstant;
            if (ioNameConstant != null)
            {
                ConfigureIONameConstant(context, ioNameConstant, FindPart(PartID.Tag) as StdTag);
            }
        }

        /// <summary>
        /// Copies a classic tag's filtered instance data and options onto a converted IO name
        /// control; a null tag changes nothing.
        /// </summary>
        internal static void ConfigureIONameControl(BasicObjectConversionContext context, IONameControlModel convertedNameControl, StdTag originalTag)
        {
            if (originalTag == null)
            {
                return;
            }

            if (originalTag.VariantData != null)
            {
                foreach (var keyValue in FilterTagVariantData(context, originalTag))
                {
                    convertedNameControl.AddInstanceDataEntryModel(keyValue.Key, keyValue.Value);
                }
            }

            // AllowMultipleSelection true maps to MultipleSelectionWithTypeInput, and false maps
            // to Default.
            convertedNameControl.MultipleSelectionMode = originalTag.AllowMultipleSelection
                ? MultipleSelectionModes.MultipleSelectionWithTypeInput : MultipleSelectionModes.Default;
            convertedNameControl.AllowUndefinedValues = originalTag.AllowUndefinedValues;
            convertedNameControl.IsCaseSensitive = originalTag.IsCaseSensitive;
        }

        /// <summary>
        /// Mirrors ConfigureIONameControl for constants, but does not copy case sensitivity.
        /// </summary>
        internal static void ConfigureIONameConstant(BasicObjectConversionContext context, IONameConstant convertedConstant, StdTag originalTag)
        {
            if (originalTag == null)
            {
                return;
            }

            if (originalTag.VariantData != null)
            {
                foreach (var keyValue in FilterTagVariantData(context, originalTag))
                {
                    convertedConstant.AddInstanceDataEntryModel(keyValue.Key, keyValue.Value);
                }
            }

            convertedConstant.MultipleSelectionMode = originalTag.AllowMultipleSelection
                ? MultipleSelectionModes.MultipleSelectionWithTypeInput : MultipleSelectionModes.Default;
            convertedConstant.AllowUndefinedValues = originalTag.AllowUndefinedValues;
        }

        /// <summary>
        /// Builds name/data pairs from every variant attribute, then threads them through each
        /// supporting filter in export order, each filter receiving the previous one's output. With
        /// supporting filters A then B, the result is B(A(pairs)). With no supporting filters, the
        /// unfiltered pairs come back.
        /// </summary>
        private static IEnumerable<KeyValuePair<string, object>> FilterTagVariantData(BasicObjectConversionContext context, StdTag tag)
        {
            var variantData =
                tag.VariantData.GetAttributeNames()
                    .Select(name => new KeyValuePair<string, object>(name, tag.VariantData.GetAttribute(name).Data));

            // SafeSupportsType drops exports that throw, so one faulty export does not stop the
            // conversion.
            return
                context.Host.GetExports<IVariantDataFilter>()
                    .Where(export => SafeSupportsType(export, context.Host, tag.Type))
                    .Aggregate(variantData, (pairs, export) => SafeFilterVariantData(export, context, pairs));
        }

        /// <summary>
        /// Returns the export's answer for the tag type. An exception accepted by
        /// ShouldExceptionBeCaught is logged and treated as false, which excludes that export;
        /// other exceptions propagate.
        /// </summary>
        private static bool SafeSupportsType(Lazy<IVariantDataFilter> filterExport, ICompositionHost host, BaseType tagType)
        {
            try
            {
                return filterExport.Value.SupportsType(tagType);
            }
            catch (Exception exception) when (ExceptionHelper.ShouldExceptionBeCaught(exception))
            {
                host.GetSharedExportedValue<ConversionLogManager>().Log.LogError(145919945,
                    exception, "Caught exception from exported IVariantDataFilter.SupportsType method. Export will be ignored.");
                return false;
            }
        }

        /// <summary>
        /// Returns the export's filtered pairs. A caught exception is logged, and the input pairs
        /// are returned unchanged so the next filter continues from them.
        /// </summary>
        private static IEnumerable<KeyValuePair<string, object>> SafeFilterVariantData(Lazy<IVariantDataFilter> filterExport,
            BasicObjectConversionContext context, IEnumerable<KeyValuePair<string, object>> pairs)
        {
            try
            {
                return filterExport.Value.FilterVariantData(context, pairs);
            }
            catch (Exception exception) when (ExceptionHelper.ShouldExceptionBeCaught(exception))
            {
                context.Host.GetSharedExportedValue<ConversionLogManager>().Log.LogError(83439812,
                    exception, "Caught exception from exported IVariantDataFilter.FilterVariantData method. Export will be ignored.");
                return pairs;
            }
        }

        /// <summary>
        /// The Tag part's position is taken relative to the refnum. For example, a refnum at
        /// (100,50) with a tag at (5,10) sized 80x20 gives (105,60,80,20). Without a Tag part, the
        /// base bounds apply.
        /// </summary>
        protected override SMRect VisibleCurrentGenBounds
        {
            get
            {
                var parentBounds = BoundsRelativeToContainer;
                var tag = FindPart(PartID.Tag) as Part;

                if (tag != null)
                {
                    var tagBounds = tag.Bounds;
                    return new SMRect(parentBounds.X + tagBounds.X, parentBounds.Y + tagBounds.Y, tagBounds.Width, tagBounds.Height);
                }
                return base.VisibleCurrentGenBounds;
            }
        }

        protected override SMRect CoerceBoundsToControlSizeLimits(SMRect currentGenBounds, VisualModel nextGenNode)
        {
            // Bounds pass through unchanged, so refnums are never clamped to control size limits.
            return currentGenBounds;
        }
    }
}
