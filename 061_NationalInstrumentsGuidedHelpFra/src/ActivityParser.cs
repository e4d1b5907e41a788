/*
 * Reads guided help activity XML through the inherited XmlReader and builds the model tree,
 * accepting an Activity, a single Slide or a bare SlideProperties element as the root. OnParse
 * picks the branch from the current element name and stores the built object in
 * Result.RootElement. An activity holds a Slides list and a MediaDictionary, and each slide holds
 * SimpleData parts and, recursively, Children slides. Every method expects the reader to sit on
 * its start element and returns with the reader on its matching end tag, or on the element itself
 * when it is empty, so the caller's next Read continues with the following sibling. Malformed
 * structure either throws XmlException or yields null or false, and each caller treats that as
 * rejection of the enclosing element.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.Composition;
using System.Xml;
using System.Xml.Serialization;
using NationalInstruments.Composition;
using NationalInstruments.GuidedHelpFramework.Interfaces;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.Modeling.Persistence;

namespace NationalInstruments.GuidedHelpFramework.Model
{
    /// <summary>
    /// Parser for the guided help activity xml.
    /// </summary>
    [Export(typeof(IModelParser))]
    [Export(typeof(ActivityParser))]
    [ExportMetadata("ParserNamespace", "http://www.ni.com/Activity.xsd")]
    public class ActivityParser : XmlModelParser
    {
        /// <summary>
        /// The composition host for imports.
        /// </summary>
        [Import]
        public ICompositionHost Host { get; set; }

        /// <summary>
        /// The class that helps with mef imports and auto serialization.
        /// </summary>
        [Import]
        public MEFAndSerializationHelper MEFAndSerializationHelper { get; set; }

        /// <summary>
        /// Gets the name of the root element.
        /// </summary>
        protected virtual string RootName
        {
            // Virtual so a derived parser can accept a different root element name; OnParse and
            // the end tag check in ParseActivity both use it.
            get { return ActivityXMLNames.Activity; }
        }

        /// <summary>
        /// Gets the name of the slide size attribute.
        /// </summary>
        protected virtual string SizeName
        {
            // Virtual like RootName; ParseSlideProperties compares each attribute's local name
            // against this to find the size.
            get { return ActivityXMLNames.ActivitySize; }
        }

        /// <summary>
        /// Returns true if the parser can parse the xml being read by the passed in <see cref="XmlModelParser.XmlReader"/>.
        /// </summary>
        /// <returns>True if parsable, false otherwise.</returns>
        protected override bool OnParse()
        {
            // Only an element node whose local name is one of the three supported roots is
            // handled; any other node type or name falls through to return false.
            if (XmlReader.NodeType == XmlNodeType.Element && XmlReader.LocalName == RootName)
            {
                Result.RootElement = ParseActivity();
                if (Result.RootElement != null)
                {
                    return true;
                }
            }
            else if (XmlReader.NodeType == XmlNodeType.Element && XmlReader.LocalName == ActivityXMLNames.Slide)
            {
                Slide slide;
                if (TryParseSlide(out slide))
                {
                    Result.RootElement = slide;
                    if (Result.RootElement != null)
                    {
                        return true;
                    }
                }
            }
            else if (XmlReader.NodeType == XmlNodeType.Element && XmlReader.LocalName == ActivityXMLNames.SlideProperties)
            {
                // ParseSlideProperties always returns a new object, so this branch succeeds
                // whenever the root element has the slide properties name.
                Result.RootElement = ParseSlideProperties();
                if (Result.RootElement != null)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Parses the activity.
        /// </summary>
        /// <returns>The guided help with the child slides on it like a tree.</returns>
        /// <exception cref="XmlException">
        /// Thrown when an unexpected tag is found.
        /// </exception>
        private GuidedHelp ParseActivity()
        {
            // The root object is created through the composition host, and its GuidedHelpModel is
            // then filled in place.
            GuidedHelp guidedHelp = Host.CreateInstance<GuidedHelp>();
            GuidedHelpModel model = guidedHelp.GuidedHelpModel;
            // An empty Activity element yields a GuidedHelp whose model keeps whatever slides and
            // media it was created with.
            if (!XmlReader.IsEmptyElement)
            {
                while (XmlReader.Read())
                {
                    if (XmlReader.NodeType == XmlNodeType.Whitespace)
                    {
                        continue;
                    }

                    if (XmlReader.NodeType == XmlNodeType.EndElement)
                    {
                        if (XmlReader.LocalName != RootName)
                        {
                            throw new XmlException("unexpected tag: " + XmlReader.Name + " expected: " + RootName);
                        }

                        break;
                    }

                    // Any node other than whitespace, an end tag or an element, such as text or a
                    // comment directly inside Activity, makes the whole activity unparsable, and
                    // OnParse then returns false.
                    if (XmlReader.NodeType != XmlNodeType.Element)
                    {
                        return null;
                    }

                    if (XmlReader.LocalName == ActivityXMLNames.Slides)
                    {
                        // The model's slide list is replaced only when a collection comes back; a
                        // null result from ParseSlides leaves the existing list in place.
                        ObservableCollection<Slide> slides = ParseSlides();
                        if (slides != null)
                        {
                            model.Slides = slides;
                        }
                    }
                    else if (XmlReader.LocalName == ActivityXMLNames.MediaDictionary)
                    {
                        List<KeyValuePair<string, string>> media = ParseMediaDictionary();
                        if (media != null)
                        {
                            foreach (KeyValuePair<string, string> pair in media)
                            {
                                model.MediaDictionary.AddAgnosticizedPath(pair.Key, pair.Value);
                            }
                        }
                    }
                    else
                    {
                        // An unknown child element of Activity rejects the whole activity instead
                        // of being skipped.
                        return null;
                    }
                }
            }

            return guidedHelp;
        }

        /// <summary>
        /// Parses the media dictionary in the guided help.
        /// </summary>
        /// <returns>List of key value pairs which are the key and value pairs of the dictionary.</returns>
        /// <exception cref="XmlException">
        /// Thrown when an unexpected tag is encountered.
        /// </exception>
        private List<KeyValuePair<string, string>> ParseMediaDictionary()
        {
            // Pairs are gathered in document order into a list, not a dictionary, so duplicate
            // keys reach AddAgnosticizedPath once per occurrence.
            List<KeyValuePair<string, string>> media = new List<KeyValuePair<string, string>>();
            if (!XmlReader.IsEmptyElement)
            {
                while (XmlReader.Read())
                {
                    if (XmlReader.NodeType == XmlNodeType.Whitespace)
                    {
                        continue;
                    }

                    if (XmlReader.NodeType == XmlNodeType.EndElement)
                    {
                        if (XmlReader.LocalName != ActivityXMLNames.MediaDictionary)
                        {
                            throw new XmlException("unexpected tag: " + XmlReader.Name + " expected: " + ActivityXMLNames.MediaDictionary);
                        }

                        break;
                    }

                    if (XmlReader.NodeType != XmlNodeType.Element)
                    {
                        return null;
                    }

                    // Only the key and value attributes are read and the reader never descends
                    // into Media, so each Media element must be empty: content would surface in
                    // this loop as a text node, which returns null, or as a Media end tag, which
                    // throws because it does not match MediaDictionary.
                    if (XmlReader.LocalName == ActivityXMLNames.Media)
                    {
                        string key = XmlReader.GetAttribute(ActivityXMLNames.Key);
                        string value = XmlReader.GetAttribute(ActivityXMLNames.Value);
                        // A Media element missing either attribute is skipped silently rather than
                        // failing the dictionary.
                        if (key != null && value != null)
                        {
                            media.Add(new KeyValuePair<string, string>(key, value));
                        }
                    }
                    else
                    {
                        return null;
                    }
                }
            }

            return media;
        }

        /// <summary>
        /// Parses a collection of slides.
        /// </summary>
        /// <returns>An observable collection of slides.</returns>
        /// <exception cref="XmlException">
        /// Thrown when an unexpected tag is found while parsing.
        /// </exception>
        private ObservableCollection<Slide> ParseSlides()
        {
            ObservableCollection<Slide> slides = new ObservableCollection<Slide>();
            if (!XmlReader.IsEmptyElement)
            {
                while (XmlReader.Read())
                {
                    if (XmlReader.NodeType == XmlNodeType.Whitespace)
                    {
                        continue;
                    }

                    if (XmlReader.NodeType == XmlNodeType.EndElement)
                    {
                        if (XmlReader.LocalName != ActivityXMLNames.Slides)
                        {
                            throw new XmlException("unexpected tag: " + XmlReader.Name + " expected: " + ActivityXMLNames.Slides);
                        }

                        break;
                    }

                    if (XmlReader.NodeType != XmlNodeType.Element)
                    {
                        return null;
                    }

                    if (XmlReader.LocalName == ActivityXMLNames.Slide)
                    {
                        Slide slide;
                        // Unlike child slides, a top-level slide that fails to parse is silently
                        // dropped and the rest of the list is kept. The reader is then moved on
                        // to the end tag of the rejected slide.
                        int slideDepth = XmlReader.Depth;
                        bool slideIsEmpty = XmlReader.IsEmptyElement;
                        if (TryParseSlide(out slide))
                        {
                            slides.Add(slide);
                        }
                        else if (!slideIsEmpty)
                        {
                            // The current node is tested before each Read, so if TryParseSlide
                            // already stopped on the slide's end tag nothing more is read.
                            // Example: a slide at depth 2 fails on a SimpleData at depth 3; the
                            // loop reads past depth 3 nodes and stops at the depth 2 end tag. The
                            // depth check keeps nested Slide end tags from ending the skip early.
                            while (!(XmlReader.NodeType == XmlNodeType.EndElement && XmlReader.Depth == slideDepth) && XmlReader.Read())
                            {
                            }
                        }
                    }
                    else
                    {
                        return null;
                    }
                }
            }

            return slides;
        }

        /// <summary>
        /// Tries to parse a slide.
        /// </summary>
        /// <param name="slide">The new slide (instantiated during the parse).</param>
        /// <returns>True if parsed successfully, false otherwise.</returns>
        /// <exception cref="XmlException">
        /// Thrown when an unexpected tag is found while parsing.
        /// </exception>
        private bool TryParseSlide(out Slide slide)
        {
            // A new Slide is always assigned, even when the method returns false, so callers must
            // check the return value instead of the out value.
            slide = new Slide();
            // Slide properties come from the Slide element's own attributes, and
            // ParseSlideProperties returns the reader to the element before the TemplateID scan
            // starts.
            slide.SlideProperties = ParseSlideProperties();
            if (XmlReader.MoveToFirstAttribute())
            {
                do
                {
                    if (XmlReader.LocalName == ActivityXMLNames.TemplateID)
                    {
                        // If several TemplateID attributes are present, the last one wins.
                        slide.TemplateData = MEFAndSerializationHelper.GetMEFObject<TemplateData>(XmlReader.Value);
                    }
                }
                while (XmlReader.MoveToNextAttribute());
            }

            // The attribute walk leaves the reader on an attribute; moving back to the element is
            // needed so IsEmptyElement and the following Read refer to the Slide element.
            XmlReader.MoveToElement();
            // A slide whose TemplateID attribute is absent or not resolved to a TemplateData
            // object is rejected before any content is read.
            if (slide.TemplateData == null)
            {
                return false;
            }

            if (XmlReader.IsEmptyElement)
            {
                return true;
            }

            while (XmlReader.Read())
            {
                if (XmlReader.NodeType == XmlNodeType.Whitespace)
                {
                    continue;
                }

                if (XmlReader.NodeType == XmlNodeType.EndElement)
                {
                    if (XmlReader.LocalName != ActivityXMLNames.Slide)
                    {
                        throw new XmlException("unexpected tag: " + XmlReader.Name + " expected: " + ActivityXMLNames.Slide);
                    }

                    break;
                }

                if (XmlReader.NodeType != XmlNodeType.Element)
                {
                    return false;
                }

                if (XmlReader.LocalName == ActivityXMLNames.SimpleData)
                {
                    AbstractSimpleData simpleData = null;
                    string uniqueId = XmlReader.GetAttribute(ActivityXMLNames.UniqueID);
                    if (uniqueId != null)
                    {
                        simpleData = MEFAndSerializationHelper.GetMEFObject<AbstractSimpleData>(uniqueId);
                    }
                    else
                    {
                        // This exception is not caught by any method in this parser, so a
                        // SimpleData without a UniqueID aborts the whole parse instead of
                        // rejecting one slide.
                        throw new ModelParserException("Model SimpleData should have a UniqueID.");
                    }

                    // IParseGenerate is tested first, so an object that implements both interfaces
                    // is parsed from its attributes only.
                    if (simpleData != null && simpleData is IParseGenerate)
                    {
                        Collection<AttributeValue> attributes = new Collection<AttributeValue>();
                        // All attributes are passed, UniqueID included. The reader is left on the
                        // last attribute, and the loop's next Read moves past the element. That
                        // only works if the SimpleData element is empty, because its content or
                        // end tag would be read by the slide loop and rejected or thrown on.
                        for (int index = 0; index < XmlReader.AttributeCount; index++)
                        {
                            XmlReader.MoveToAttribute(index);
                            attributes.Add(new AttributeValue(XmlReader.Name, XmlReader.Value));
                        }

                        if (((IParseGenerate)simpleData).TryParse(attributes))
                        {
                            slide.TemplateData.TemplateParts.Add(simpleData);
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else if (simpleData != null && simpleData is IParseGenerateRaw)
                    {
                        // The raw parser receives the reader itself and must leave it on the
                        // SimpleData end tag, or on the element if it is empty, so the slide loop
                        // resumes at the next sibling.
                        if (((IParseGenerateRaw)simpleData).TryParse(XmlReader))
                        {
                            slide.TemplateData.TemplateParts.Add(simpleData);
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else if (simpleData == null)
                    {
                        // When the UniqueID has no matching object, a part obtained with the
                        // "RichText" id is added in its place and the element's content is skipped
                        // up to the first SimpleData end tag.
                        simpleData = MEFAndSerializationHelper.GetMEFObject<AbstractSimpleData>("RichText");
                        slide.TemplateData.TemplateParts.Add(simpleData);
                        if (!XmlReader.IsEmptyElement)
                        {
                            while (XmlReader.Read())
                            {
                                if (XmlReader.NodeType == XmlNodeType.EndElement && XmlReader.LocalName == ActivityXMLNames.SimpleData)
                                {
                                    break;
                                }
                            }
                        }
                    }
                    else
                    {
                        // A resolved object that implements neither parsing interface cannot read
                        // its data, so the slide is rejected.
                        return false;
                    }
                }
                else if (XmlReader.LocalName == ActivityXMLNames.AutoSerializedSimpleData)
                {
                    // The first time we hit a node we read to next resulting in no move
                    // also the xml should not have whitespace inside of these tags.
                    XmlReader.Read();
                    XmlSerializer serializer = MEFAndSerializationHelper.XmlSimpleDataSerializerWithMEFTypes;
                    AbstractSimpleData simpleData;
                    try
                    {
                        // Deserialize consumes the inner element and leaves the reader just after
                        // it, expected to be the wrapper's end tag; the loop's next Read then
                        // steps past that tag. Whitespace after the inner element would instead
                        // leave the wrapper end tag for the loop, where its name fails the Slide
                        // check and throws.
                        simpleData = serializer.Deserialize(XmlReader) as AbstractSimpleData;
                    }
                    catch (Exception)
                    {
                        return false;
                    }

                    if (simpleData != null)
                    {
                        slide.TemplateData.TemplateParts.Add(simpleData);
                    }
                    else
                    {
                        return false;
                    }
                }
                else if (XmlReader.LocalName == ActivityXMLNames.Children)
                {
                    // Child slides are parsed straight into the slide's own collection, and unlike
                    // top-level slides a single failing child rejects this parent slide.
                    if (!TryParseChildren(slide.ChildrenSlides))
                    {
                        return false;
                    }
                }
                else
                {
                    // Any unrecognized element inside a Slide rejects the slide; ParseSlides then
                    // skips it and TryParseChildren fails the parent.
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Parse the slide properties.
        /// </summary>
        /// <returns>The slide properties.</returns>
        private SlideProperties ParseSlideProperties()
        {
            // A new properties object is returned on every call, even when no attributes match, so
            // the result is never null.
            SlideProperties properties = new SlideProperties();
            if (XmlReader.MoveToFirstAttribute())
            {
                do
                {
                    if (XmlReader.LocalName == SizeName)
                    {
                        GuidedHelpSize size;
                        // Enum.TryParse here is case-sensitive and also accepts numeric strings.
                        // For example "Full" maps to Full, while "small" and "Skinny" fail it and
                        // are caught by the case-insensitive legacy names below. Any other text
                        // leaves the size at the object's initial value.
                        if (Enum.TryParse<GuidedHelpSize>(XmlReader.Value, out size))
                        {
                            properties.GuidedHelpSize = size;
                        }
                        else if (XmlReader.Value.ToUpperInvariant() == "SMALL")
                        {
                            properties.GuidedHelpSize = GuidedHelpSize.SmallHorizontal;
                        }
                        else if (XmlReader.Value.ToUpperInvariant() == "SKINNY")
                        {
                            properties.GuidedHelpSize = GuidedHelpSize.SmallVertical;
                        }
                    }
                    else if (XmlReader.LocalName == ActivityXMLNames.SlideName)
                    {
                        properties.SlideName = XmlReader.Value;
                    }
                    else if (XmlReader.LocalName == ActivityXMLNames.NextButtonEnabled)
                    {
                        bool enabled;
                        // bool.TryParse accepts "true" or "false" in any letter case; any other
                        // value, including an empty string, turns the next button on.
                        if (bool.TryParse(XmlReader.Value, out enabled))
                        {
                            properties.NextButtonEnabled = enabled;
                        }
                        else
                        {
                            properties.NextButtonEnabled = true;
                        }
                    }
                    else if (XmlReader.LocalName == ActivityXMLNames.OnSlideChanged)
                    {
                        properties.OnSlideChangedCommand = XmlReader.Value;
                    }
                    else if (XmlReader.LocalName == ActivityXMLNames.Signature)
                    {
                        properties.Signature = XmlReader.Value;
                    }
                }
                while (XmlReader.MoveToNextAttribute());
            }

            // Returning the reader to the element lets TryParseSlide start its own attribute scan
            // and OnParse's caller continue from the element.
            XmlReader.MoveToElement();
            return properties;
        }

        /// <summary>
        /// Tries to parse children and adds them to the collection.
        /// </summary>
        /// <param name="children">Collection of child slides.</param>
        /// <returns>Whether or not the children control should be removed from the slide.</returns>
        private bool TryParseChildren(ObservableCollection<Slide> children)
        {
            // An empty Children element adds nothing and succeeds.
            if (!XmlReader.IsEmptyElement)
            {
                while (XmlReader.Read())
                {
                    if (XmlReader.NodeType == XmlNodeType.Whitespace)
                    {
                        continue;
                    }

                    if (XmlReader.NodeType == XmlNodeType.EndElement)
                    {
                        if (XmlReader.LocalName != ActivityXMLNames.Children)
                        {
                            throw new XmlException("unexpected tag: " + XmlReader.Name + " expected: " + ActivityXMLNames.Children);
                        }

                        break;
                    }

                    if (XmlReader.NodeType != XmlNodeType.Element)
                    {
                        // Text or other non-element content inside Children fails the parent
                        // slide.
                        return false;
                    }

                    if (XmlReader.LocalName == ActivityXMLNames.Slide)
                    {
                        Slide child;
                        // Each child goes through the same TryParseSlide, so nesting can be of any
                        // depth and each level consumes its own end tags.
                        if (TryParseSlide(out child))
                        {
                            children.Add(child);
                        }
                        else
                        {
                            // The first failing child stops the loop, leaving the children already
                            // added in the collection and the reader inside the failed child;
                            // ParseSlides then skips ahead to the end tag of the top-level slide.
                            return false;
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
            }

            return true;
        }
    }
}
