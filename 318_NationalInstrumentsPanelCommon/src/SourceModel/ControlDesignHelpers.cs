using NationalInstruments.Controls;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.IO;
using System.Linq;
using System.Text;

namespace NationalInstruments.PanelCommon.SourceModel
{
    public static class ControlDesignHelpers
    {
        /// <summary>
        /// Adds the editing of the selected controls' design (loading a control style's settings or render data, the
        /// commands of <see cref="Design.ControlDesignCommandProvider"/>) to the current group of a command context.
        /// </summary>
        /// <param name="context">The command context.</param>
        public static void AddControlDesignEditor(ICommandPresentationContext context)
        {
            context.Add(Design.ControlDesignCommandProvider.LoadSettingsCommand);
            context.Add(Design.ControlDesignCommandProvider.LoadRenderDataCommand);
        }

        /// <summary>
        /// Finds the control design for a UIModel
        /// </summary>
        /// <param name="model">The model to collect the control design</param>
        /// <returns>The control design</returns>
        public static ControlDesign FindControlDesign(UIModel model)
        {
            // Only the first IControlEditInfo component is used; a model without one yields null
            // and is left unchanged.
            var part = model.Components.OfType<IControlEditInfo>().FirstOrDefault();
            if (part != null)
            {
                var design = new ControlDesign();
                design.ColorResolver = part.Resolver;
                foreach (var pi in model.ControlDesignParts)
                {
                    var rdc = part.GetImageData(pi.PropertyName, pi.Behaviors);
                    if (rdc != null)
                    {
                        // Each image is keyed by its property name so the design can be looked up
                        // per part.
                        rdc.Key = pi.PropertyName;
                        design.Add(rdc);
                    }
                }
                ConvertGuidelineCollection(part.HorizontalGuidelines, design.HorizontalGuidelines);
                ConvertGuidelineCollection(part.VerticalGuidelines, design.VerticalGuidelines);
                // Serializes the design into LocalControlDesignXml when the transaction manager
                // allows; this is deferred, so it may run after the return. It rebuilds the
                // design itself, keying images the same way this method does.
                model.TransactionManager.TransactWhenPossible("update control design property", TransactionPurpose.User, () => { model.LocalControlDesignXml = UpdateControlDesignXml(model); });
                return design;
            }

            return null;
        }

        /// <summary>
        /// Builds the control design xml data serialized as string
        /// </summary>
        /// <param name="model">The UIModel (control) to build the xml for</param>
        private static string UpdateControlDesignXml(UIModel model)
        {
            string xml = string.Empty;
            var part = model.Components.OfType<IControlEditInfo>().FirstOrDefault();
            if (part != null)
            {
                var design = new ControlDesign();
                design.ColorResolver = part.Resolver;
                foreach (var pi in model.ControlDesignParts)
                {
                    var rdc = part.GetImageData(pi.PropertyName, pi.Behaviors);
                    if (rdc != null)
                    {
                        rdc.Key = pi.PropertyName;
                        design.Add(rdc);
                    }
                }
                ConvertGuidelineCollection(part.HorizontalGuidelines, design.HorizontalGuidelines);
                ConvertGuidelineCollection(part.VerticalGuidelines, design.VerticalGuidelines);
                // The UTF-8 writer makes the XML declaration say utf-8 rather than the default
                // utf-16 of StringWriter.
                StringBuilder xmlBuilder = new StringBuilder();
                var writer = new StringWriterUtf8(xmlBuilder, System.Globalization.CultureInfo.InvariantCulture);
                var serializer = new System.Xml.Serialization.XmlSerializer(typeof(ControlDesignDictionary));
                serializer.Serialize(writer, design.ToDictionary());
                xml = xmlBuilder.ToString();
            }
            // Empty when the model has no IControlEditInfo component.
            return xml;
        }

        /// <summary>
        /// Copies each guideline field by field into Controls.Guideline instances and appends them
        /// in the order given; existing entries are kept.
        /// </summary>
        private static void ConvertGuidelineCollection(IEnumerable<GuidelineModel> guidelines, GuidelineCollection collection)
        {
            foreach (var guideline in guidelines)
            {
                Controls.Guideline guidelineToAdd = new Controls.Guideline();
                guidelineToAdd.Id = guideline.Id;
                guidelineToAdd.Percentage = guideline.Percentage;
                guidelineToAdd.StartMargin = guideline.StartMargin;
                guidelineToAdd.EndMargin = guideline.EndMargin;
                guidelineToAdd.OppositeDimensionPercentage = guideline.OppositeDimensionPercentage;
                guidelineToAdd.RelativeTo = guideline.RelativeTo;
                guidelineToAdd.RelativeStart = guideline.RelativeStart;
                guidelineToAdd.RelativeEnd = guideline.RelativeEnd;
                guidelineToAdd.AutoCollapseTo = guideline.AutoCollapseTo;
                collection.Add(guidelineToAdd);
            }
        }

        private sealed class StringWriterUtf8 : StringWriter
        {
            public StringWriterUtf8(StringBuilder builder, IFormatProvider formatProvider) :
                base(builder, formatProvider)
            {
            }

            /// <summary>
            /// This only changes the declared encoding; the text is still built in a StringBuilder.
            /// </summary>
            public override Encoding Encoding => Encoding.UTF8;
        }
    }
}
