/*
 * Renames the generic position encoder input model inside each counter input channel to an angular
 * or a linear specific type. For every CounterInputChannel, the first generic input model
 * descendant is located; channels without one are skipped and do not set the flag. The channel's
 * first PositionEncoderSensorModel is then inspected. The input model takes the angular name when
 * that sensor model contains an AngularPositionEncoderScaleModel anywhere below it, and the linear
 * name otherwise.
 */
using NationalInstruments.SourceModel.Mutation;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Mutations
{
    internal class PositionEncoderInputModelToSpecificTypeMutation : ForwardMutation
    {
        private const string DaqNamespace = "http://www.ni.com/FlexLogger/DAQmx";

        public PositionEncoderInputModelToSpecificTypeMutation()
             : base("6.3.0f0", new DateTime(2018, 12, 18))
        {
        }

        public override bool MutateForward(ref XElement rootElement, out IDictionary<string, Version> addedNamespaces)
        {
            addedNamespaces = null;
            bool mutated = false;

            var counterInputChannelElements = rootElement.Descendants(XName.Get("CounterInputChannel", DaqNamespace));
            foreach (var counterInputChannelElement in counterInputChannelElements)
            {
                // defaults to DAQmxPositionEncoderInputModel
                var positionEncoderInputModelElement = GetPositionEncoderInputModelIfAny(counterInputChannelElement);
                if (positionEncoderInputModelElement == null)
                    continue;

                // Only the element name changes; the input model's attributes and children are
                // kept as they are.
                UpdatePositionEncoderInputModelName(counterInputChannelElement, positionEncoderInputModelElement);

                mutated = true;
            }

            return mutated;
        }

        private void UpdatePositionEncoderInputModelName(XElement counterInputChannel, XElement positionEncoderInputModel)
        {
            // A channel that has an input model but no sensor model makes First throw
            // InvalidOperationException, which stops the whole mutation.
            var sensorModel = GetPositionEncoderSensorModel(counterInputChannel);
            var newElementName = SensorModelOwnsAngularPositionEncoderScaleModel(sensorModel)
                ? "DAQmxAngularPositionEncoderInputModel"
                : "DAQmxLinearPositionEncoderInputModel";
            positionEncoderInputModel.Name = XName.Get(newElementName, DaqNamespace);
        }

        private bool SensorModelOwnsAngularPositionEncoderScaleModel(XElement positionEncoderSensorModel)
        {
            // Descendants searches the whole subtree, so a deeply nested angular scale model also
            // counts; any other sensor model, with or without a scale model, yields the linear
            // name.
            return positionEncoderSensorModel.Descendants(
                XName.Get("AngularPositionEncoderScaleModel", DaqNamespace)).Any();
        }

        private static XElement GetPositionEncoderInputModelIfAny(XElement counterInputChannel)
        {
            // Only the first match is renamed, even if a channel holds more than one.
            return counterInputChannel.Descendants(
                XName.Get("DAQmxPositionEncoderInputModel", DaqNamespace)).FirstOrDefault();
        }

        private static XElement GetPositionEncoderSensorModel(XElement counterInputChannel)
        {
            return counterInputChannel.Descendants(
                XName.Get("PositionEncoderSensorModel", DaqNamespace)).First();
        }
    }
}
