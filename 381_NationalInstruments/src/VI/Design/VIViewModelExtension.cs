using System.Collections.Generic;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Design;
using NationalInstruments.MocCommon;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.VI.Design;
using NationalInstruments.VI.PrefilledDrop;
using NationalInstruments.VI.Properties;
using NationalInstruments.VI.Resources;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.VI.ValueConverters;
using System.ComponentModel.Composition;
using NationalInstruments.NativeTarget.Runtime;
using static NationalInstruments.NativeTarget.Runtime.NativeDialogSupport;
using NationalInstruments.ExecutionFramework;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// View model for a TwoButtonDialog MocCommon node type
    /// </summary>
    public sealed class TwoButtonDialogViewModel : NodeViewModel
    {
        /// <summary>
        /// Initializes a new instance of <see cref="TwoButtonDialogViewModel" />
        /// </summary>
        public TwoButtonDialogViewModel(TwoButtonDialog element)
            : base(element)
        {
        }

        /// <summary>
        /// The foreground file where our icon resides
        /// </summary>
        protected override ResourceUri ForegroundUri => new ResourceUri(typeof(VIModelResources), "Design/Resources/TwoButtonDialog");
    }
    
    /// <summary>
    /// View model for a ThreeButtonDialog MocCommon node type
    /// </summary>
    public sealed class ThreeButtonDialogViewModel : NodeViewModel
    {
        /// <summary>
        /// Initializes a new instance of <see cref="ThreeButtonDialogViewModel" />
        /// </summary>
        public ThreeButtonDialogViewModel(ThreeButtonDialog element)
            : base(element)
        {
        }

        /// <summary>
        /// The foreground file where our icon resides
        /// </summary>
        protected override ResourceUri ForegroundUri => new ResourceUri(typeof(VIModelResources), "Design/Resources/ThreeButtonDialog");
    }

    
    /// <summary>
    /// View model for an OpenApplicationReference VIM node type
    /// </summary>
    public sealed class OpenApplicationReferenceViewModel : NodeViewModel
    {
        /// <summary>
        /// Initializes a new instance of <see cref="OpenApplicationReferenceViewModel" />
        /// </summary>
        public OpenApplicationReferenceViewModel(OpenApplicationReference element)
            : base(element)
        {
        }

        /// <summary>
        /// The foreground file where our icon resides
        /// </summary>
        protected override ResourceUri ForegroundUri => new ResourceUri(typeof(VIModelResources), "Design/Resources/OpenApplicationReference");
    }

    /// <summary>
    /// View model for a TDMSOpen VIM node type
    /// </summary>
    public sealed class TDMSOpenViewModel : NodeViewModel
    {
        /// <summary>
        /// Initializes a new instance of <see cref="TDMSOpenViewModel" />
        /// </summary>
        public TDMSOpenViewModel(TDMSOpen element)
            : base(element)
        {
        }

        /// <summary>
        /// The foreground file where our icon resides
        /// </summary>
        protected override ResourceUri ForegroundUri => new ResourceUri(typeof(VIModelResources), "Design/Resources/TDMSOpen");
    }

    /// <summary>
    /// View model for a TDMSWrite VIM node type
    /// </summary>
    public sealed class TDMSWriteViewModel : NodeViewModel
    {
        /// <summary>
        /// Initializes a new instance of <see cref="TDMSWriteViewModel" />
        /// </summary>
        public TDMSWriteViewModel(TDMSWrite element)
            : base(element)
        {
        }

        /// <summary>
        /// The foreground file where our icon resides
        /// </summary>
        protected override ResourceUri ForegroundUri => new ResourceUri(typeof(VIModelResources), "Design/Resources/TDMSWrite");
    }

    /// <summary>
    /// View model for a TDMSRead VIM node type
    /// </summary>
    public sealed class TDMSReadViewModel : NodeViewModel
    {
        /// <summary>
        /// Initializes a new instance of <see cref="TDMSReadViewModel" />
        /// </summary>
        public TDMSReadViewModel(TDMSRead element)
            : base(element)
        {
        }

        /// <summary>
        /// The foreground file where our icon resides
        /// </summary>
        protected override ResourceUri ForegroundUri => new ResourceUri(typeof(VIModelResources), "Design/Resources/TDMSRead");
    }

    /// <summary>
    /// View model for a TDMSClose VIM node type
    /// </summary>
    public sealed class TDMSCloseViewModel : NodeViewModel
    {
        /// <summary>
        /// Initializes a new instance of <see cref="TDMSCloseViewModel" />
        /// </summary>
        public TDMSCloseViewModel(TDMSClose element)
            : base(element)
        {
        }

        /// <summary>
        /// The foreground file where our icon resides
        /// </summary>
        protected override ResourceUri ForegroundUri => new ResourceUri(typeof(VIModelResources), "Design/Resources/TDMSClose");
    }

    /// <summary>
    /// View model for a TDMSListContents VIM node type
    /// </summary>
    public sealed class TDMSListContentsViewModel : NodeViewModel
    {
        /// <summary>
        /// Initializes a new instance of <see cref="TDMSListContentsViewModel" />
        /// </summary>
        public TDMSListContentsViewModel(TDMSListContents element)
            : base(element)
        {
        }

        /// <summary>
        /// The foreground file where our icon resides
        /// </summary>
        protected override ResourceUri ForegroundUri => new ResourceUri(typeof(VIModelResources), "Design/Resources/TDMSListContents");
    }

    /// <summary>
    /// View model for a TDMSSetProperties VIM node type
    /// </summary>
    public sealed class TDMSSetPropertiesViewModel : NodeViewModel
    {
        /// <summary>
        /// Initializes a new instance of <see cref="TDMSSetPropertiesViewModel" />
        /// </summary>
        public TDMSSetPropertiesViewModel(TDMSSetProperties element)
            : base(element)
        {
        }

        /// <summary>
        /// The foreground file where our icon resides
        /// </summary>
        protected override ResourceUri ForegroundUri => new ResourceUri(typeof(VIModelResources), "Design/Resources/TDMSSetProperties");
    }

    /// <summary>
    /// View model for a TDMSGetProperties VIM node type
    /// </summary>
    public sealed class TDMSGetPropertiesViewModel : NodeViewModel
    {
        /// <summary>
        /// Initializes a new instance of <see cref="TDMSGetPropertiesViewModel" />
        /// </summary>
        public TDMSGetPropertiesViewModel(TDMSGetProperties element)
            : base(element)
        {
        }

        /// <summary>
        /// The foreground file where our icon resides
        /// </summary>
        protected override ResourceUri ForegroundUri => new ResourceUri(typeof(VIModelResources), "Design/Resources/TDMSGetProperties");
    }

    /// <summary>
    /// View model for a TDMSDefragment VIM node type
    /// </summary>
    public sealed class TDMSDefragmentViewModel : NodeViewModel
    {
        /// <summary>
        /// Initializes a new instance of <see cref="TDMSDefragmentViewModel" />
        /// </summary>
        public TDMSDefragmentViewModel(TDMSDefragment element)
            : base(element)
        {
        }

        /// <summary>
        /// The foreground file where our icon resides
        /// </summary>
        protected override ResourceUri ForegroundUri => new ResourceUri(typeof(VIModelResources), "Design/Resources/TDMSDefragment");
    }

    /// <summary>
    /// View model for a TDMSFlush VIM node type
    /// </summary>
    public sealed class TDMSFlushViewModel : NodeViewModel
    {
        /// <summary>
        /// Initializes a new instance of <see cref="TDMSFlushViewModel" />
        /// </summary>
        public TDMSFlushViewModel(TDMSFlush element)
            : base(element)
        {
        }

        /// <summary>
        /// The foreground file where our icon resides
        /// </summary>
        protected override ResourceUri ForegroundUri => new ResourceUri(typeof(VIModelResources), "Design/Resources/TDMSFlush");
    }

    /// <summary>
    /// View model for a FlattenToXML VIM node type
    /// </summary>
    public sealed class FlattenToXMLViewModel : NodeViewModel
    {
        /// <summary>
        /// Initializes a new instance of <see cref="FlattenToXMLViewModel" />
        /// </summary>
        public FlattenToXMLViewModel(FlattenToXML element)
            : base(element)
        {
        }

        /// <summary>
        /// The foreground file where our icon resides
        /// </summary>
        protected override ResourceUri ForegroundUri => new ResourceUri(typeof(MocCommonResource), "Resources/Diagram/Nodes/FlattenToXML");
    }

    /// <summary>
    /// View model for a UnflattenFromXML VIM node type
    /// </summary>
    public sealed class UnflattenFromXMLViewModel : NodeViewModel
    {
        /// <summary>
        /// Initializes a new instance of <see cref="UnflattenFromXMLViewModel" />
        /// </summary>
        public UnflattenFromXMLViewModel(UnflattenFromXML element)
            : base(element)
        {
        }

        /// <summary>
        /// The foreground file where our icon resides
        /// </summary>
        protected override ResourceUri ForegroundUri => new ResourceUri(typeof(MocCommonResource), "Resources/Diagram/Nodes/UnflattenFromXML");
    }

    /// <summary>
    /// View model for a UnregisterSession MocCommon node type
    /// </summary>
    public sealed class UnregisterSessionViewModel : NodeViewModel
    {
        /// <summary>
        /// Initializes a new instance of <see cref="UnregisterSessionViewModel" />
        /// </summary>
        public UnregisterSessionViewModel(UnregisterSession element)
            : base(element)
        {
        }

        /// <summary>
        /// The foreground file where our icon resides
        /// </summary>
        protected override ResourceUri ForegroundUri => new ResourceUri(typeof(MocCommonResource), "Resources/Diagram/Nodes/UnregisterSession");
    }

    /// <summary>
    /// View model for a RegisterSession MocCommon node type
    /// </summary>
    public sealed class RegisterSessionViewModel : NodeViewModel
    {
        /// <summary>
        /// Initializes a new instance of <see cref="RegisterSessionViewModel" />
        /// </summary>
        public RegisterSessionViewModel(RegisterSession element)
            : base(element)
        {
        }

        /// <summary>
        /// The foreground file where our icon resides
        /// </summary>
        protected override ResourceUri ForegroundUri => new ResourceUri(typeof(MocCommonResource), "Resources/Diagram/Nodes/RegisterSession");
    }

    /// <summary>
    /// View model for a RefnumToSession MocCommon node type
    /// </summary>
    public sealed class RefnumToSessionViewModel : NodeViewModel
    {
        /// <summary>
        /// Initializes a new instance of <see cref="RefnumToSessionViewModel" />
        /// </summary>
        public RefnumToSessionViewModel(RefnumToSession element)
            : base(element)
        {
        }

        /// <summary>
        /// The foreground file where our icon resides
        /// </summary>
        protected override ResourceUri ForegroundUri => new ResourceUri(typeof(MocCommonResource), "Resources/Diagram/Nodes/RefnumToSession");
    }

    /// <summary>
    /// View model for a SessionToRefnum MocCommon node type
    /// </summary>
    public sealed class SessionToRefnumViewModel : NodeViewModel
    {
        /// <summary>
        /// Initializes a new instance of <see cref="SessionToRefnumViewModel" />
        /// </summary>
        public SessionToRefnumViewModel(SessionToRefnum element)
            : base(element)
        {
        }

        /// <summary>
        /// The foreground file where our icon resides
        /// </summary>
        protected override ResourceUri ForegroundUri => new ResourceUri(typeof(MocCommonResource), "Resources/Diagram/Nodes/SessionToRefnum");
    }

    /// <summary>
    /// View model for the VariantToData node type
    /// </summary>
    public sealed class VariantToDataViewModel : NodeViewModel
    {
        /// <summary>
        /// Initializes a new instance of <see cref="VariantToDataViewModel" />
        /// </summary>
        public VariantToDataViewModel(VariantToData element)
            : base(element)
        {
        }

        /// <summary>
        /// The foreground file where our icon resides
        /// </summary>
        protected override ResourceUri ForegroundUri => new ResourceUri(typeof(VIModelResources), "Design/Resources/VariantToData");
    }

    /// <summary>
    /// View model for the VariantToFlattenedByteArray node type
    /// </summary>
    public sealed class VariantToFlattenedByteArrayViewModel : NodeViewModel
    {
        /// <summary>
        /// Initializes a new instance of <see cref="VariantToFlattenedByteArrayViewModel" />
        /// </summary>
        public VariantToFlattenedByteArrayViewModel(VariantToFlattenedByteArray element)
            : base(element)
        {
        }

        /// <summary>
        /// The foreground file where our icon resides
        /// </summary>
        protected override ResourceUri ForegroundUri => new ResourceUri(typeof(VIModelResources), "Design/Resources/VariantToFlattenedByteArray");
    }

	/// <summary>
    /// View model for the SetVariantAttribute node type
    /// </summary>
    public sealed class SetVariantAttributeViewModel : NodeViewModel
    {
        /// <summary>
        /// Initializes a new instance of <see cref="SetVariantAttributeViewModel" />
        /// </summary>
        public SetVariantAttributeViewModel(SetVariantAttribute element)
            : base(element)
        {
        }

        /// <summary>
        /// The foreground file where our icon resides
        /// </summary>
        protected override ResourceUri ForegroundUri => new ResourceUri(typeof(VIModelResources), "Design/Resources/SetVariantAttribute");
    }

	/// <summary>
    /// View model for the DeleteVariantAttribute node type
    /// </summary>
    public sealed class DeleteVariantAttributeViewModel : NodeViewModel
    {
        /// <summary>
        /// Initializes a new instance of <see cref="DeleteVariantAttributeViewModel" />
        /// </summary>
        public DeleteVariantAttributeViewModel(DeleteVariantAttribute element)
            : base(element)
        {
        }

        /// <summary>
        /// The foreground file where our icon resides
        /// </summary>
        protected override ResourceUri ForegroundUri => new ResourceUri(typeof(VIModelResources), "Design/Resources/DeleteVariantAttribute");
    }

	/// <summary>
    /// View model for the FlattenedByteArrayToVariant node type
    /// </summary>
    public sealed class FlattenedByteArrayToVariantViewModel : NodeViewModel
    {
        /// <summary>
        /// Initializes a new instance of <see cref="FlattenedByteArrayToVariantViewModel" />
        /// </summary>
        public FlattenedByteArrayToVariantViewModel(FlattenedByteArrayToVariant element)
            : base(element)
        {
        }

        /// <summary>
        /// The foreground file where our icon resides
        /// </summary>
        protected override ResourceUri ForegroundUri => new ResourceUri(typeof(VIModelResources), "Design/Resources/FlattenedByteArrayToVariant");
    }



	/// <summary>
    /// View model for the GenerateOccurrence node type
    /// </summary>
    public sealed class GenerateOccurrenceViewModel : NodeViewModel
    {
        /// <summary>
        /// Initializes a new instance of <see cref="GenerateOccurrenceViewModel" />
        /// </summary>
        public GenerateOccurrenceViewModel(GenerateOccurrence element)
            : base(element)
        {
        }

        /// <summary>
        /// The foreground file where our icon resides
        /// </summary>
        protected override ResourceUri ForegroundUri => new ResourceUri(typeof(VIModelResources), "Design/Resources/GenerateOccurrence");
    }

    /// <summary>
    /// View model for the WaitOnOccurrence node type
    /// </summary>
    public sealed class WaitOnOccurrenceViewModel : NodeViewModel
    {
        /// <summary>
        /// Initializes a new instance of <see cref="WaitOnOccurrenceViewModel" />
        /// </summary>
        public WaitOnOccurrenceViewModel(WaitOnOccurrence element)
            : base(element)
        {
        }

        /// <summary>
        /// The foreground file where our icon resides
        /// </summary>
        protected override ResourceUri ForegroundUri => new ResourceUri(typeof(VIModelResources), "Design/Resources/WaitOnOccurrence");
    }

    /// <summary>
    /// View model for a Set Occurrence VIM node type
    /// </summary>
    public sealed class SetOccurrenceViewModel : NodeViewModel
    {
        /// <summary>
        /// Initializes a new instance of <see cref="SetOccurrenceViewModel" />
        /// </summary>
        public SetOccurrenceViewModel(SetOccurrence element)
            : base(element)
        {
        }

        /// <summary>
        /// The foreground file where our icon resides
        /// </summary>
        protected override ResourceUri ForegroundUri => new ResourceUri(typeof(VIModelResources), "Design/Resources/SetOccurrence");
    }

    /// <summary>
    /// View model for a ReadFromMeasurementFile VIM node type
    /// </summary>
    public sealed class ReadFromMeasurementFileViewModel : NodeViewModel
    {
        /// <summary>
        /// Initializes a new instance of <see cref="ReadFromMeasurementFileViewModel" />
        /// </summary>
        public ReadFromMeasurementFileViewModel(ReadFromMeasurementFile element)
            : base(element)
        {
        }

        /// <summary>
        /// The foreground file where our icon resides
        /// </summary>
        protected override ResourceUri ForegroundUri => new ResourceUri(typeof(VIModelResources), "Resources/ReadFromMeasurementFile");
    }

	/// <summary>
    /// View model for a WriteToMeasurementFile VIM node type
    /// </summary>
    public sealed class WriteToMeasurementFileViewModel : NodeViewModel
    {
        /// <summary>
        /// Initializes a new instance of <see cref="WriteToMeasurementFileViewModel" />
        /// </summary>
        public WriteToMeasurementFileViewModel(WriteToMeasurementFile element)
            : base(element)
        {
        }

        /// <summary>
        /// The foreground file where our icon resides
        /// </summary>
        protected override ResourceUri ForegroundUri => new ResourceUri(typeof(VIModelResources), "Resources/WriteToMeasurementFile");
    }


    /// <summary>
    /// Envoy service that installs the native dialog helper. Envoys enable distributed two-way
    /// communication between model interpretation and services on diagram hosts 
    /// (e.g. the LabVIEW Editor).
    /// </summary>
    public class NativeTargetRuntimeServices : EnvoyService
    {
        /// <summary>
        /// Create the NativeTargetRuntimeServices envoy service
        /// </summary>
        public NativeTargetRuntimeServices(PlatformDispatcher uiDispatcher)
        {
            // The helper is process-wide state. It is installed only when none is present, so the
            // first service created keeps its dispatcher. Services created later leave the
            // existing helper in place and do not replace it.
            if (NativeDialogSupport.GetNativeDialogHelper() == null)
            {
                // The helper is bound to the dispatcher handed to this constructor. Any later
                // service reuses that same helper, even if its own host has a different
                // dispatcher.
                SetNativeDialogHelper(new NativeDialogHelper(uiDispatcher));
            }
        }
    }

    /// <summary>
    /// Export a <see cref="EnvoyServiceFactory" />.
    /// </summary>
    [ExportEnvoyServiceFactory(typeof(NativeTargetRuntimeServices))]
    [PartMetadata("ExportIdentifier", "{047B2F61-F81A-44D5-BC1C-1C2728E456B0}")]
    [BindsToModelDefinitionType("NationalInstruments.LabVIEW.VI.Modeling.VirtualInstrument")]
    [BindOnTargeted()]
    public class NativeTargetRuntimeServiceInitialization : EnvoyServiceFactory
    {
        /// <summary>
        /// Create the envoy service
        /// </summary>
        protected override EnvoyService CreateService()
        {
            // Passes the dispatcher of the host this factory is bound to. Because the factory
            // binds only when a diagram is targeted, the helper is installed at that point and not
            // when the editor starts.
            return new NativeTargetRuntimeServices(this.Host.Dispatcher);
        }
    }

    /// <summary>
    /// View model for a TS64 node type
    /// </summary>
    public class TimestampToQuadIntegerViewModel : NodeViewModel
    {
        /// <summary>
        /// Creates a new instance of <see cref="TimestampToQuadIntegerViewModel"/>
        /// </summary>
        public TimestampToQuadIntegerViewModel(TimeStampToQuadInteger model) : base(model) { }

        /// <inheritdoc />
        public override IEnumerable<RenderData> RenderData
        {
            // This is an iterator, so nothing is built until the sequence is enumerated. Each
            // enumeration creates a new image data object.
            get
            {
                // The primitive bullet is yielded before the icon, so it comes first in the render
                // sequence. Swapping the two yields changes the order in which they are handed to
                // the renderer.
                yield return StockAssets.GetPrimitiveBullet(this);
                // Replaces the plain foreground icon with an explicit image entry, which lets it
                // follow the bullet. The path points into the MocCommon resources, not the VI
                // model ones.
                yield return new ViewModelImageData(this) { 
                    ImageUri = new ResourceUri(typeof(MocCommonResource), "Resources/Diagram/Nodes/ToQuadInteger") };
            }
        }
    }

    /// <summary>
    /// View model for a TU64 node type
    /// </summary>
    public class TimestampToUnsignedLongIntegerViewModel : NodeViewModel
    {
        /// <summary>
        /// Creates a new instance of <see cref="TimestampToUnsignedLongIntegerViewModel"/>
        /// </summary>
        public TimestampToUnsignedLongIntegerViewModel(TimeStampToUnsignedLongInteger model) : base(model) { }
        
        /// <inheritdoc />
        public override IEnumerable<RenderData> RenderData
        {
            // This is an iterator, so nothing is built until the sequence is enumerated. Each
            // enumeration creates a new image data object.
            get
            {
                // The primitive bullet is yielded before the icon, so it comes first in the render
                // sequence, the same order as the other timestamp conversions.
                yield return StockAssets.GetPrimitiveBullet(this);
                // The icon resource sits under the MocCommon node resources. It is named after the
                // conversion, not after the view model.
                yield return new ViewModelImageData(this)
                {
                    ImageUri = new ResourceUri(typeof(MocCommonResource), "Resources/Diagram/Nodes/ToUnsignedLongInteger")
                };
            }
        }
    }

    /// <summary>
    /// View model for a TUQ64 node type
    /// </summary>
    public class TimestampToUnsignedQuadIntegerViewModel : NodeViewModel
    {
        /// <summary>
        /// Creates a new instance of <see cref="TimestampToUnsignedQuadIntegerViewModel"/>
        /// </summary>
        public TimestampToUnsignedQuadIntegerViewModel(TimeStampToUnsignedQuadInteger model) : base(model) { }

        /// <inheritdoc />
        public override IEnumerable<RenderData> RenderData
        {
            // This is an iterator, so nothing is built until the sequence is enumerated. Each
            // enumeration creates a new image data object.
            get
            {
                // The primitive bullet is yielded before the icon, so it comes first in the render
                // sequence, the same order as the other timestamp conversions.
                yield return StockAssets.GetPrimitiveBullet(this);
                // The icon resource sits under the MocCommon node resources. It is named after the
                // conversion, not after the view model.
                yield return new ViewModelImageData(this)
                {
                    ImageUri = new ResourceUri(typeof(MocCommonResource), "Resources/Diagram/Nodes/ToUnsignedQuadInteger")
                };
            }
        }
    }

    /// <summary>
    /// Supplies the default fixed-point type used when a value is converted. The signedness and the
    /// two widths are set once in the constructor, and every call to DefaultType reuses them.
    /// </summary>
    public class DefaultFixedPointTypeConfiguration : IDefaultTypeConfiguration
    {
        /// <summary>
        /// Set only in the constructor. Each call to DefaultType passes it unchanged to the
        /// fixed-point factory.
        /// </summary>
        private bool _isSigned;
        /// <summary>
        /// Kept as a short because it goes straight into the factory calls as the left size
        /// argument.
        /// </summary>
        private short _left;
        /// <summary>
        /// Kept as a short because it goes straight into the factory calls as the right size
        /// argument.
        /// </summary>
        private short _right;

        /// <summary>
        /// A configuration built with no arguments is signed, with left 2 and right 16. The values
        /// are stored as given, with no range check, so a zero or negative size reaches the factory
        /// unchanged.
        /// </summary>
        public DefaultFixedPointTypeConfiguration(bool isSigned = true, short left = 2, short right = 16)
        {
            // Every fixed-point type this instance builds, real or complex, shares this
            // signedness.
            _isSigned = isSigned;
            // Used as the left argument in both the real and the complex factory calls.
            _left = left;
            // Used as the right argument in both the real and the complex factory calls.
            _right = right;
        }

        /// <summary>
        /// Picks the type a value takes when converted from fromType toward toType. The checks run
        /// in order and the first match wins. A source that is already any kind of fixed point
        /// keeps the requested target unchanged. A non-fixed-point source aimed at a real
        /// fixed-point target gets a real fixed-point type built from this configuration. Every
        /// other case falls through to a complex fixed-point type built from the same three
        /// settings.
        /// </summary>
        public ValriTor DefaultType(ValriTor fromType, ValriTor toType)
        {
            // Tested before anything else, so a fixed-point source never reaches the factory calls
            // below. Its target comes back exactly as given, even when that target is not fixed
            // point at all.
            if (fromType.IsAnyFixedPoint())
            {
                // Returns the caller's own toType instance. No new type is built for it.
                return toType;
            }

            // Both halves are needed. Without the fromType test, this branch would also claim
            // sources that are real fixed point. Without the toType test, real fixed point would
            // be produced for targets that are not real fixed point.
            if (!fromType.IsAnyRealFixedPoint() && toType.IsAnyRealFixedPoint())
            {
                // With the constructor defaults this builds a signed fixed-point type with left 2
                // and right 16. A caller who passes (false, 4, 8) gets an unsigned one with left 4
                // and right 8.
                return ValriTorExtensions.MakeFixedPoint(PFTypes.Factory, _isSigned, _left, _right);
            }

            // Reached for every input the two checks above let through. That includes targets that
            // are neither real nor complex fixed point, and they still get a complex fixed-point
            // type here.
            return ValriTorExtensions.MakeComplexFixedPoint(PFTypes.Factory, _isSigned, _left, _right);
        }
    }
}
