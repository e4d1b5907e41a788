using System.Collections.Generic;
using System.Threading.Tasks;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.FileTypes.Common;
using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.Conversion.Classic.Runner;
using NationalInstruments.Conversion.Classic.VI;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Restricted.DataComms.VI.Conversion
{
    /// <summary>
    /// The type conversion of a FrontPanelController can be very different depending upon 
    /// what kind of type the FrontPanelController has.  Each subclass communicates its own converter dependencies.
    /// </summary>
    internal abstract class GlobalControllerTypeConverter
    {
        /// <summary>
        /// The factory collects these for the global's dependency set, so they must be known before
        /// ConvertTypeAsync runs.
        /// </summary>
        public abstract IEnumerable<FileDependency> Dependencies { get; }

        public abstract Task<ValriTor> ConvertTypeAsync(ConversionEntry conversionEntry, ValueConversionContext context);
    }

    internal class SimpleControllerTypeConverter : GlobalControllerTypeConverter
    {
        private readonly FrontPanelController _controller;

        public SimpleControllerTypeConverter(FrontPanelController controller)
        {
            _controller = controller;
            // The cast throws if the controller does not belong to a global VI.
            var gvi = (GlobalVirtualInstrument)controller.VI;
            // Dependencies are computed once, at construction.
            Dependencies = gvi.GetFrontPanelControllerDependencies(controller);
        }

        public override IEnumerable<FileDependency> Dependencies { get; }

        public override async Task<ValriTor> ConvertTypeAsync(ConversionEntry conversionEntry, ValueConversionContext context)
        {
            // in the simple controller case, we just use the controller itself
            var typeConversionResult = await context.ConvertTypeAsync(_controller);
            return typeConversionResult.ConvertedType;
        }
    }

    /// <summary>
    /// This class handles the complicated case where a GVI's frontpanel controller's type is a typedef.  Because
    /// we are generating typedefs, we have to wait for the conversion of the typedef before we can get the type
    /// of the controller.
    /// </summary>
    internal class TypedefControllerTypeConverter : GlobalControllerTypeConverter
    {
        private readonly ScheduledDependency _typedefDependency;

        public TypedefControllerTypeConverter(CustomControl controllerTypeControl)
        {
            // Only the signature of the custom control is needed, and only once it has reached the
            // type refinement phase.
            _typedefDependency = new ScheduledDependency(new QualifiedNameDependencyIdentifier(controllerTypeControl.QualifiedName), ConversionPhase.TypeRefinement, DependencyTargetUsage.Signature);
        }

        public override IEnumerable<FileDependency> Dependencies
        {
            get { return _typedefDependency.ToEnumerable(); }
        }

        public override async Task<ValriTor> ConvertTypeAsync(ConversionEntry conversionEntry, ValueConversionContext context)
        {
            // After the TypedefConverter has run, we can pull the type information from the typedef-containing Custom Control:
            var target = conversionEntry.FindDependencyTarget(_typedefDependency);
            // A missing target or service leaves this null, and the method then returns Unset.
            var envoySignatureTarget = target?.QueryService<IEnvoySignatureDependencyTarget>().FirstOrDefault();
            if (envoySignatureTarget != null)
            {
                var envoy = await envoySignatureTarget.GetEnvoyWithStableSignatureAsync();
                var type = await envoy.GetInitializedTypeSignatureAsync();
                return type;
            }
            // Callers get Unset instead of an exception when the typedef could not be resolved.
            return ValriTor.Unset;
        }
    }
}
