/*
 * Moves scale settings that used to be plain attributes on scale model elements into dedicated
 * child property-model elements. MutateForward calls one pass per scale model kind. Each pass
 * finds all elements with one exact name, reads the old attributes, substitutes a typed default
 * string for any that is missing, removes them, and appends a new child built from a string
 * template with XElement.Parse. Shared helpers cover settings common to several kinds: the zeroed
 * Y intercept for both linear kinds, distance per pulse for the three linear encoder kinds, and
 * pulses per revolution for the three angular encoder kinds. A pass reports a change for every
 * element it finds, even when all values came from defaults.
 */
using NationalInstruments.SourceModel.Mutation;
using System;
using System.Collections.Generic;
using System.Xml.Linq;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Mutations
{
    internal class ScalePropertyModelMutation : ForwardMutation
    {
        public const string DAQNamespace = "http://www.ni.com/FlexLogger/DAQmx";

        public ScalePropertyModelMutation()
            : base("6.4.0f0", new DateTime(2019, 3, 13))
        {
        }

        public override bool MutateForward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            bool mutated = false;
            addedNamespaces = null;

            // The non-short-circuit | makes every pass run; with || the passes after the first one
            // that found an element would be skipped. The initial false adds nothing to the
            // result.
            return mutated
                | MutateDynamicSensitivityModels(ref rootElement)
                | MutateInverseLinearScaleModels(ref rootElement)
                | MutateLinearScaleModels(ref rootElement)
                | MutateLinearQuadratureEncoderModels(ref rootElement)
                | MutateLinearPulseEncoderModels(ref rootElement)
                | MutateLinearPositionEncoderModels(ref rootElement)
                | MutateAngularQuadratureEncoderModels(ref rootElement)
                | MutateAngularPulseEncoderModels(ref rootElement)
                | MutateAngularPositionEncoderModels(ref rootElement);
        }

        /// <summary>
        /// Sensitivity and its unit move into a SensitivityScalePropertyModel child; a missing
        /// sensitivity defaults to a double 1.0 and a missing unit to an empty typed string.
        /// </summary>
        private bool MutateDynamicSensitivityModels(ref XElement rootElement)
        {
            bool mutated = false;
            
            var dynamicSensitivityScaleModels = rootElement.Descendants(XName.Get("DynamicSensitivityScaleModel", DAQNamespace));
            foreach (var scaleModel in dynamicSensitivityScaleModels)
            {
                var sensitivityAttribute = scaleModel.Attribute(XName.Get("Sensitivity"));
                // A present attribute is carried over verbatim, with whatever type prefix it
                // holds; only the fallback supplies its own prefix.
                var sensitivity = sensitivityAttribute?.Value ?? "[double]1.0";
                var sensitivityUnitAttribute = scaleModel.Attribute(XName.Get("SensitivityUnit"));
                var sensitivityUnit = sensitivityUnitAttribute?.Value ?? "[string]";

                sensitivityAttribute?.Remove();
                sensitivityUnitAttribute?.Remove();         

                AddSensitivityProperty(scaleModel, sensitivity, sensitivityUnit);

                mutated = true;          
            }

            return mutated;
        }

        /// <summary>
        /// Handles elements named InverseLinearScaleModel. Descendants matches the exact local
        /// name, so this pass and the linear pass never see each other's elements. Both kinds get
        /// the Y intercept child, but this kind keeps a sensitivity where the linear kind keeps a
        /// slope.
        /// </summary>
        private bool MutateInverseLinearScaleModels(ref XElement rootElement)
        {
            bool mutated = false;

            var linearScaleModels = rootElement.Descendants(XName.Get("InverseLinearScaleModel", DAQNamespace));
            foreach (var scaleModel in linearScaleModels)
            {
                // The Y intercept child is appended before the sensitivity child, so it comes
                // first among the new children.
                MutateSingleYInterceptModel(scaleModel);

                var sensitivityAttribute = scaleModel.Attribute(XName.Get("Sensitivity"));
                var sensitivity = sensitivityAttribute?.Value ?? "[double]1.0";
                var sensitivityUnitAttribute = scaleModel.Attribute(XName.Get("SensitivityUnit"));
                var sensitivityUnit = sensitivityUnitAttribute?.Value ?? "[string]";

                sensitivityAttribute?.Remove();
                sensitivityUnitAttribute?.Remove();

                AddSensitivityProperty(scaleModel, sensitivity, sensitivityUnit);

                mutated = true;
            }

            return mutated;
        }

        /// <summary>
        /// Example: a LinearScaleModel with Slope [double]2.0 and no SlopeUnit loses its Slope
        /// attribute. It gains a ZeroedYInterceptPropertyModel with the default intercept and
        /// timestamp, then a SlopeScalePropertyModel with Slope [double]2.0 and SlopeUnit [string].
        /// </summary>
        private bool MutateLinearScaleModels(ref XElement rootElement)
        {
            bool mutated = false;
            
            var inverseLinearScaleModels = rootElement.Descendants(XName.Get("LinearScaleModel", DAQNamespace));
            foreach (var scaleModel in inverseLinearScaleModels)
            {
                MutateSingleYInterceptModel(scaleModel);

                var slopeAttribute = scaleModel.Attribute(XName.Get("Slope"));
                var slope = slopeAttribute?.Value ?? "[double]1.0";
                var slopeUnitAttribute = scaleModel.Attribute(XName.Get("SlopeUnit"));
                var slopeUnit = slopeUnitAttribute?.Value ?? "[string]";

                slopeAttribute?.Remove();
                slopeUnitAttribute?.Remove();

                AddSlopeProperty(scaleModel, slope, slopeUnit);

                mutated = true;
            }

            return mutated;
        }

        /// <summary>
        /// The linear quadrature and pulse passes differ only in the element name they look for;
        /// both just move distance per pulse.
        /// </summary>
        private bool MutateLinearQuadratureEncoderModels(ref XElement rootElement)
        {
            bool mutated = false;

            var quadratureEncoderModels = rootElement.Descendants(XName.Get("LinearQuadratureEncoderScaleModel", DAQNamespace));
            foreach (var scaleModel in quadratureEncoderModels)
            {
                MutateSingleDistancePerPulseModel(scaleModel);
                mutated = true;
            }

            return mutated;
        }

        private bool MutateLinearPulseEncoderModels(ref XElement rootElement)
        {
            bool mutated = false;

            var pulseEncoderModels = rootElement.Descendants(XName.Get("LinearPulseEncoderScaleModel", DAQNamespace));
            foreach (var scaleModel in pulseEncoderModels)
            {
                MutateSingleDistancePerPulseModel(scaleModel);
                mutated = true;
            }

            return mutated;
        }

        /// <summary>
        /// Position encoders also move their starting point: InitialPosition, defaulting to a
        /// double 0.0, becomes the InitialValue attribute of a
        /// ResettableInitialPositionPropertyModel child, added after the distance-per-pulse child.
        /// </summary>
        private bool MutateLinearPositionEncoderModels(ref XElement rootElement)
        {
            bool mutated = false;

            var postionEncoderModels = rootElement.Descendants(XName.Get("LinearPositionEncoderScaleModel", DAQNamespace));
            foreach (var scaleModel in postionEncoderModels)
            {
                MutateSingleDistancePerPulseModel(scaleModel);

                var initialPositionAttribute = scaleModel.Attribute(XName.Get("InitialPosition"));
                var initialPosition = initialPositionAttribute?.Value ?? "[double]0.0";
                initialPositionAttribute?.Remove();

                AddResettableInitialPositionProperty(scaleModel, initialPosition);

                mutated = true;
            }

            return mutated;
        }

        /// <summary>
        /// The three angular passes mirror the linear ones but move pulses per revolution instead
        /// of distance per pulse.
        /// </summary>
        private bool MutateAngularQuadratureEncoderModels(ref XElement rootElement)
        {
            bool mutated = false;

            var quadratureEncoderModels = rootElement.Descendants(XName.Get("AngularQuadratureEncoderScaleModel", DAQNamespace));
            foreach (var scaleModel in quadratureEncoderModels)
            {
                MutateSinglePulsesPerRevolutionModel(scaleModel);
                mutated = true;
            }

            return mutated;
        }

        private bool MutateAngularPulseEncoderModels(ref XElement rootElement)
        {
            bool mutated = false;

            var pulseEncoderModels = rootElement.Descendants(XName.Get("AngularPulseEncoderScaleModel", DAQNamespace));
            foreach (var scaleModel in pulseEncoderModels)
            {
                MutateSinglePulsesPerRevolutionModel(scaleModel);
                mutated = true;
            }

            return mutated;
        }

        private bool MutateAngularPositionEncoderModels(ref XElement rootElement)
        {
            bool mutated = false;

            var postionEncoderModels = rootElement.Descendants(XName.Get("AngularPositionEncoderScaleModel", DAQNamespace));
            foreach (var scaleModel in postionEncoderModels)
            {
                MutateSinglePulsesPerRevolutionModel(scaleModel);

                var initialAngleAttribute = scaleModel.Attribute(XName.Get("InitialAngle"));
                // The angular position encoder reads InitialAngle and writes it as InitialValue on
                // a ResettableInitialAnglePropertyModel child, after the pulses-per-revolution
                // child.
                var initialPosition = initialAngleAttribute?.Value ?? "[double]0.0";
                initialAngleAttribute?.Remove();

                AddResettableInitialAngleProperty(scaleModel, initialPosition);

                mutated = true;
            }

            return mutated;
        }

        private void MutateSinglePulsesPerRevolutionModel(XElement scaleModel)
        {
            var pulsesScaleAttribute = scaleModel.Attribute(XName.Get("PulsesPerRevolution"));
            // A missing pulses-per-revolution value defaults to an unsigned 24, and the value is
            // placed on a PulsesPerRevolutionScalePropertyModel child.
            var pulsesPerRevolution = pulsesScaleAttribute?.Value ?? "[uint]24";           
            pulsesScaleAttribute?.Remove();

            AddPulsePerRevolutionProperty(scaleModel, pulsesPerRevolution);
        }

        private void MutateSingleDistancePerPulseModel(XElement scaleModel)
        {
            var distancePerPulseAttribute = scaleModel.Attribute(XName.Get("DistancePerPulse"));
            // A missing distance per pulse defaults to a double 0.001, and a missing unit defaults
            // to an empty typed string.
            var distancePerPulse = distancePerPulseAttribute?.Value ?? "[double]0.001";
            var distancePerPulseUnitAttribute = scaleModel.Attribute(XName.Get("DistancePerPulseUnit"));
            var distancePerPulseUnit = distancePerPulseUnitAttribute?.Value ?? "[string]";

            distancePerPulseAttribute?.Remove();
            distancePerPulseUnitAttribute?.Remove();

            AddDistancePerPulseProperty(scaleModel, distancePerPulse, distancePerPulseUnit);
        }

        private void MutateSingleYInterceptModel(XElement scaleModel)
        {
            var yInterceptAttribute = scaleModel.Attribute(XName.Get("YIntercept"));
            var yIntercept = yInterceptAttribute?.Value ?? "[double]0.0";

            var timestampAttribute = scaleModel.Attribute(XName.Get("LastZeroChannelTimestamp"));
            // The intercept and its last-zero timestamp travel together into one
            // ZeroedYInterceptPropertyModel, and each gets its own default when absent; the
            // timestamp default is a fixed typed DateTime string.
            var timestamp = timestampAttribute?.Value ?? "[DateTime]0001-01-01T06:00:00.0000000Z";

            yInterceptAttribute?.Remove();
            timestampAttribute?.Remove();
            
            AddZeroYInterceptProperty(scaleModel, yIntercept, timestamp);
        }

        private void AddSensitivityProperty(XElement scaleModel, string value, string unit)
        {
            // Each Add helper concatenates the values into an XML string that declares the
            // namespace as the default and parses it, so the values are inserted as raw attribute
            // text and must keep the string well formed.
            string newProperty = "<SensitivityScalePropertyModel Sensitivity=\""
                + value + "\" SensitivityUnit=\"" + unit
                + "\" xmlns=\"http://www.ni.com/FlexLogger/DAQmx\" />";
            // The appended children have names that no pass queries, so adding them while
            // Descendants is still enumerating never makes a pass match them.
            scaleModel.Add(XElement.Parse(newProperty));
        }
        private void AddZeroYInterceptProperty(XElement scaleModel, string yIntercept, string timestamp)
        {
            string newProperty = "<ZeroedYInterceptPropertyModel LastZeroChannelTimestamp=\""
                + timestamp + "\" YIntercept=\"" + yIntercept
                + "\" xmlns=\"http://www.ni.com/FlexLogger/DAQmx\" />";
            scaleModel.Add(XElement.Parse(newProperty));
        }

        private void AddSlopeProperty(XElement scaleModel, string value, string unit)
        {
            string newProperty = "<SlopeScalePropertyModel Slope=\"" + value + "\" SlopeUnit=\""
                + unit + "\" xmlns=\"http://www.ni.com/FlexLogger/DAQmx\" />";
            scaleModel.Add(XElement.Parse(newProperty));
        }

        private void AddDistancePerPulseProperty(XElement scaleModel, string value, string unit)
        {
            string newProperty = "<DistancePerPulseScalePropertyModel DistancePerPulse=\""
                + value + "\" DistancePerPulseUnit=\"" + unit + "\" xmlns=\"http://www.ni.com/FlexLogger/DAQmx\" />";
            scaleModel.Add(XElement.Parse(newProperty));
        }

        private void AddPulsePerRevolutionProperty(XElement scaleModel, string value)
        {
            string newProperty = "<PulsesPerRevolutionScalePropertyModel PulsesPerRevolution=\""
                + value + "\" xmlns=\"http://www.ni.com/FlexLogger/DAQmx\" />";
            scaleModel.Add(XElement.Parse(newProperty));
        }

        private void AddResettableInitialPositionProperty(XElement scaleModel, string value)
        {
            // Position and angle both use the attribute name InitialValue on their new child,
            // unlike the attribute names they were read from.
            string newProperty = "<ResettableInitialPositionPropertyModel InitialValue=\""
                + value + "\" xmlns=\"http://www.ni.com/FlexLogger/DAQmx\" />";
            scaleModel.Add(XElement.Parse(newProperty));
        }

        private void AddResettableInitialAngleProperty(XElement scaleModel, string value)
        {
            string newProperty = "<ResettableInitialAnglePropertyModel InitialValue=\""
                + value + "\" xmlns=\"http://www.ni.com/FlexLogger/DAQmx\" />";
            scaleModel.Add(XElement.Parse(newProperty));
        }
    }
}
