using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.GuidedHelpFramework.Interfaces;
using NationalInstruments.SourceModel.Modeling;
using System.Xml;
using NationalInstruments.SourceModel;
using System.Xml.Linq;
using System.Xml.Serialization;
using System.IO;
using NationalInstruments.SourceModel.Modeling.Persistence;
using System.Collections.ObjectModel;
using System.ComponentModel.Composition.Hosting;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace NationalInstruments.GuidedHelpFramework.Model
{
    /// <summary>
    /// A slide
    /// </summary>
    public class Slide : Content, INotifyPropertyChanged
    {
        /// <summary>
        /// The name of the SlideProperties property.
        /// </summary>
        public const string SlidePropertiesPropertyName = "SlideProperties";
        /// <summary>
        /// The name of the TemplateData property.
        /// </summary>
        public const string TemplateDataPropertyName = "TemplateData";
        /// <summary>
        /// The name of the TeacherSlides property.
        /// </summary>
        public const string TeacherSlidesPropertyName = "ChildrenSlides";

        /// <summary>
        /// The SlideProperties content.
        /// </summary>
        private SlideProperties _slideProperties;
        /// <summary>
        /// The TemplateData content.
        /// </summary>
        private TemplateData _templateData;
        /// <summary>
        /// Children slides.
        /// </summary>
        private ObservableCollection<Slide> _childrenSlides;

        /// <summary>
        /// Gets or sets the slide properties.
        /// </summary>
        /// <returns>
        /// Returns the slide properties.
        /// </returns>
        public SlideProperties SlideProperties
        {
            get 
            { 
                return _slideProperties; 
            }
            set
            {
                // Assigning the same instance raises nothing. Replacing it does not move handlers
                // attached by AddViewChangedHandlers onto the new instance, so remove them first.
                if (_slideProperties == value)
                {
                    return;
                }
                _slideProperties = value;
                this.RaisePropertyChanged(SlidePropertiesPropertyName);
            }
        }
        /// <summary>
        /// Gets or sets the template data
        /// </summary>
        /// <returns>
        /// Returns the template data.
        /// </returns>
        public TemplateData TemplateData
        {
            get 
            { 
                return _templateData; 
            }
            set
            {
                if (_templateData == value)
                {
                    return;
                }
                _templateData = value;
                this.RaisePropertyChanged(TemplateDataPropertyName);
            }
        }
        /// <summary>
        /// Gets or sets the children slides.
        /// </summary>
        /// <returns>
        /// Returns the children slides.
        /// </returns>
        public ObservableCollection<Slide> ChildrenSlides
        {
            get 
            { 
                return _childrenSlides; 
            }
            // The setter is private, so outside code cannot swap the collection that the model
            // handlers are hooked to.
            private set
            {
                if (_childrenSlides == value)
                {
                    return;
                }
                _childrenSlides = value;
                // The raised name is "ChildrenSlides", matching the property, whatever the
                // constant is called.
                this.RaisePropertyChanged(TeacherSlidesPropertyName);
            }
        }

        /// <summary>
        /// Slide's constructor
        /// </summary>
        public Slide()
        {
            // Init some properties here.  The collection properties aren't necessary, but are a good idea for the constructor.  
            this.SlideProperties = new SlideProperties();
            // TemplateData is left null here. Both handler setups dereference it, so it must be
            // assigned before either is called.
            this.ChildrenSlides = new ObservableCollection<Slide>();
        }

        // This function is not implicitly called, so it needs an explicit call for the handlers to be set up.
        /// <summary>
        /// Add model changed handlers
        /// </summary>
        public void AddModelChangedHandlers()
        {
            // Setup all the event handlers.  This should happen once.

            // Subsribe to our own content changed event  
            this.PropertyChanged += Slide_PropertyChanged;

            // Setup event handlers for all children slides
            foreach (var slide in this.ChildrenSlides)
            {
                // Children already present get their forwarding and their own handlers, as children
                // added later do. Calling this twice subscribes everything twice, so each change is
                // forwarded twice.
                slide.SlideModelChanged += ChildSlide_SlideModelChanged;
                slide.AddModelChangedHandlers();
            }

            // Setup collection changed event handler for the children slides
            this.ChildrenSlides.CollectionChanged += ModelChildrenSlides_CollectionChanged;

            // Setup collection changed event handler for the simple data
            this.TemplateData.TemplateParts.CollectionChanged += SimpleData_CollectionChanged;
        }
        /// <summary>
        /// Remove model changed handlers
        /// </summary>
        public void RemoveModelChangedHandlers()
        {
            // Unsubscribe to our own content changed event  
            this.PropertyChanged -= Slide_PropertyChanged;

            // Remove event handlers for all children slides
            foreach (var slide in this.ChildrenSlides)
            {
                // This must run against the same children, collection and TemplateParts that were
                // hooked, or the old ones keep their handlers.
                slide.SlideModelChanged -= ChildSlide_SlideModelChanged;
                slide.RemoveModelChangedHandlers();
            }

            // Remove collection changed event handler for the children slides
            this.ChildrenSlides.CollectionChanged -= ModelChildrenSlides_CollectionChanged;

            // Remove collection changed event handler for the simple data
            this.TemplateData.TemplateParts.CollectionChanged -= SimpleData_CollectionChanged;
        }

        /// <summary>
        /// Fires whenever any slide is changed.
        /// </summary>
        public event EventHandler<SlideModelChangedEventArgs> SlideModelChanged;

        /// <summary>
        /// Raises the SlideModelChanged event
        /// </summary>
        /// <param name="slide">The slide who's model is changed.</param>
        /// <param name="slideModelChangedType">The slide model change type.</param>
        /// <param name="args">Args.</param>
        public void RaiseSlideModelChanged(Slide slide, SlideModelChangedType slideModelChangedType, object args)
        {
            if (this.SlideModelChanged != null)
            {
                // The sender is always this slide, which may differ from the slide passed in.
                this.SlideModelChanged(this, new SlideModelChangedEventArgs(slide, slideModelChangedType, args));
            }
        }

        /// <summary>
        /// Handles a model child slides collection changed event.  This happens when a child slide is added or removed from model.
        /// </summary>
        /// <param name="sender">The event sender.</param>
        /// <param name="e">Notify collection changed.</param>
        private void ModelChildrenSlides_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Only Add and Remove are handled. Replace, Move and Reset, as raised by Clear, reach
            // the throw below.
            if (e.Action == NotifyCollectionChangedAction.Add)
            {
                foreach (Slide slide in e.NewItems)
                {
                    slide.SlideModelChanged += ChildSlide_SlideModelChanged;
                    // The child gets its own handlers too, so changes deep in the tree bubble up
                    // one level at a time.
                    slide.AddModelChangedHandlers();
                }
            }
            else if (e.Action == NotifyCollectionChangedAction.Remove)
            {
                foreach (Slide slide in e.OldItems)
                {
                    // Unhooking both the forwarding and the child's own handlers keeps a removed
                    // child from reporting into this tree.
                    slide.SlideModelChanged -= ChildSlide_SlideModelChanged;
                    slide.RemoveModelChangedHandlers();
                }
            }
            else
            {
                throw new NotImplementedException("NotifyCollectionChangedAction: " + e.Action.ToString() + " hit but not implemented");
            }
        }

        /// <summary>
        /// Gets or sets the value that disables the model event fire.
        /// </summary>
        /// <returns>
        /// Returns the model event fire disable.
        /// </returns>
        public bool ModelEventFireDisabled { get; set; }

        // Forwards the event whenever any child slide is changed.
        private void ChildSlide_SlideModelChanged(object sender, SlideModelChangedEventArgs e)
        {
            // The flag suppresses only the three forwarding handlers; calling
            // RaiseSlideModelChanged directly still fires.
            if (!ModelEventFireDisabled)
            {
                // Args carries the child's event args, so a nested change arrives as a chain with
                // the changed slide at the innermost level.
                this.RaiseSlideModelChanged(this, SlideModelChangedType.ChildSlide, e);
            }
        }
        // Forwarding event Slide Properties Changed event

        private void Slide_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only replacing the SlideProperties instance is forwarded. Edits inside it and
            // TemplateData replacement are not reported here.
            if(!ModelEventFireDisabled && e.PropertyName == SlidePropertiesPropertyName)
            {
                this.RaiseSlideModelChanged(this, SlideModelChangedType.SlideProperties, this.SlideProperties);
            }
        }

        /// <summary>
        /// Handles a simple data collection changed event.  This happens when simple data is changed on model.
        /// </summary>
        /// <param name="sender">The event sender.</param>
        /// <param name="e">Notify collection changed.</param>
        public void SimpleData_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (!ModelEventFireDisabled)
            {
                // Only the first item of NewItems, or of OldItems when there are no new items, is passed as the args.
                var changedItems = e.NewItems ?? e.OldItems;
                this.RaiseSlideModelChanged(this, SlideModelChangedType.SimpleData, changedItems != null && changedItems.Count > 0 ? (AbstractSimpleData)changedItems[0] : null);
            }
        }

        // View Changed Event:
        /// <summary>
        /// View changed handlers
        /// </summary>
        public void AddViewChangedHandlers()
        {
            // We must be careful to connect only the event handlers that need to fire for View change because testing has shown that there can be a dramatic slowdown when a lot of events fire needlessly.

            // Setup event handler for Slide Properties
            this.SlideProperties.SlidePropertiesDataChanged += Slide_SlidePropertiesDataChanged;

            // Setup event handler for all simple data models
            foreach (var simpleData in this.TemplateData.TemplateParts)
            {
                // Parts added to TemplateParts after this call are not hooked.
                simpleData.SimpleDataChanged += Slide_SimpleDataChanged;
            }
        }
        /// <summary>
        /// Remove view changed handlers
        /// </summary>
        public void RemoveViewChangedHandlers()
        {
            // Remove the event handlers for slide properties
            this.SlideProperties.SlidePropertiesDataChanged -= Slide_SlidePropertiesDataChanged;

            // Remove event handler for all simple data models
            foreach (var simpleData in this.TemplateData.TemplateParts)
            {
                // This must see the same SlideProperties and parts as AddViewChangedHandlers did,
                // or the old instances keep their handler.
                simpleData.SimpleDataChanged -= Slide_SimpleDataChanged;
            }
        }
        
        /// <summary>
        /// Fires whenever any initial slide is changed.
        /// </summary>
        public event EventHandler<SlideViewChangedEventArgs> SlideViewChanged;

        /// <summary>
        /// Raises the SlideViewChanged event.  For the editor.
        /// </summary>
        /// <param name="slide"></param>
        /// <param name="slideViewChangedType"></param>
        /// <param name="args"></param>
        public void OnSlideViewChanged(Slide slide, SlideViewChangedType slideViewChangedType, object args)
        {
            if (this.SlideViewChanged != null)
            {
                this.SlideViewChanged(this, new SlideViewChangedEventArgs(slide, slideViewChangedType, args));
            }
        }

        /// <summary>
        /// Forwards a simple data change as a view change.
        /// </summary>
        public void Slide_SimpleDataChanged(object sender, SimpleDataChangedEventArgs e)
        {
            this.OnSlideViewChanged(this, SlideViewChangedType.SimpleData, e.SimpleData);
        }

        /// <summary>
        /// Forwards a slide properties change as a view change.
        /// </summary>
        public void Slide_SlidePropertiesDataChanged(object sender, SlidePropertiesDataChangedEventArgs e)
        {
            this.OnSlideViewChanged(this, SlideViewChangedType.SlideProperties, e.SlideProperties);
        }

        /// <summary>
        /// Finds the index of the given simple data in the slide's template parts.
        /// </summary>
        public int FindSimpleDataIndexesInSlide(AbstractSimpleData simpleData)
        {
            // Returns -1 when the data is not among the template parts.
            return this.TemplateData.TemplateParts.IndexOf(simpleData);
        }

        /// <summary>
        /// Creates a new signed copy of the slides contents
        /// </summary>
        public Slide CreateCopy(GuidedHelpGenerator generator, GuidedHelpParser parser)
        {
            // The copy is a fresh object graph built by writing this slide out and parsing it
            // back. Event subscriptions on this slide do not carry over.
            Slide signedSlideCopy = null;
            // The flag is captured before serializing and reapplied to the copy, so the copy's
            // IsSigned matches this slide whatever the parse produced.
            bool slideIsSigned = SlideProperties.IsSigned; 
            if (generator != null && parser != null)
            {
                using (MemoryStream memoryStream = new MemoryStream())
                {
                    using (XmlWriter w = XmlWriter.Create(memoryStream, new XmlWriterSettings() { CloseOutput = false }))
                    {
                        generator.Initialize(w, null);
                        generator.VisitSlide(this);
                        // Flushing pushes buffered XML into the stream, and rewinding lets the
                        // reader start at the beginning.
                        w.Flush();
                        memoryStream.Position = 0;
                        using (XmlReader xmlReader = XmlReader.Create(memoryStream))
                        {
                            // With default writer settings, these two reads pass the XML
                            // declaration and leave the reader on the root element for the parser.
                            xmlReader.Read();
                            xmlReader.Read();
                            parser.Initialize(xmlReader, new ModelParserOptions { });
                            var result = parser.Parse();
                            signedSlideCopy = (Slide)result.RootElement;
                        }
                    }
                }
            }
            signedSlideCopy.SlideProperties.IsSigned = slideIsSigned;
            return signedSlideCopy;
        }
        /// <summary>
        /// Generates current slide in bytes
        /// </summary>
        /// <param name="generator"></param>
        /// <returns></returns>
        public byte[] GenerateSlideBytesWithoutSignature(GuidedHelpGenerator generator)
        {
            byte[] currentSlide;
            // Signature is a plain auto-property, so clearing and restoring it raises no events.
            // The bytes leave out any stored signature, so a slide gives the same bytes whether or
            // not it is already signed.
            string currentSignature = SlideProperties.Signature;
            SlideProperties.Signature = null;
            BinaryReader binaryReader;
            using (MemoryStream memoryStream = new MemoryStream())
            {
                using (XmlWriter w = XmlWriter.Create(memoryStream, new XmlWriterSettings() { CloseOutput = false }))
                {
                    generator.Initialize(w, null);
                    generator.VisitSlide(this);
                    w.Flush();
                    memoryStream.Position = 0;
                    binaryReader = new BinaryReader(memoryStream);
                    // The stream was rewound, so this reads the whole serialized slide. Length
                    // must fit in an int.
                    currentSlide = binaryReader.ReadBytes((int)memoryStream.Length);
                }
            }
            binaryReader.Dispose();
            // The original signature is put back only after the bytes are captured.
            SlideProperties.Signature = currentSignature;
            return currentSlide;
        }

        /// <summary>
        /// This function turns off signature and does not change the model
        /// </summary>
        public void TurnOffSignatureWithoutUpdate()
        {
            // Detaching first means clearing IsSigned raises no SlideViewChanged from this slide.
            // PropertyChanged and other SlidePropertiesDataChanged subscribers still fire.
            SlideProperties.SlidePropertiesDataChanged -= Slide_SlidePropertiesDataChanged;
            SlideProperties.IsSigned = false;
            // The handler is attached afterward whether or not it was attached before the call.
            SlideProperties.SlidePropertiesDataChanged += Slide_SlidePropertiesDataChanged;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public void RaisePropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }

    /// <summary>
    /// Slide model changed event args
    /// </summary>
    public class SlideModelChangedEventArgs : EventArgs
    {
        public SlideModelChangedEventArgs(Slide slide, SlideModelChangedType slideModelDataChangedType, object args)
        {
            this.Slide = slide;
            this.SlideModelDataChangedType = slideModelDataChangedType;
            this.Args = args;
        }

        /// <summary>
        /// Gets or sets the slide
        /// </summary>
        public Slide Slide { get; set; }
        /// <summary>
        /// Gets or sets the slide model data.
        /// </summary>
        public SlideModelChangedType SlideModelDataChangedType { get; set; }
        /// <summary>
        /// Gets or sets the args
        /// </summary>
        public object Args { get; set; }
    }

    /// <summary>
    /// Slide model changed event manager
    /// </summary>
    public class SlideModelChangedEventManager : WeakEventManagerBase<ISlideModelChanged, SlideModelChangedEventManager>
    {
        /// <inheritdoc />
        protected override void StartListening(object source)
        {
            ((ISlideModelChanged)source).SlideModelChanged += DeliverEvent;
        }

        /// <inheritdoc />
        protected override void StopListening(object source)
        {
            ((ISlideModelChanged)source).SlideModelChanged -= DeliverEvent;
        }
    }

    /// <summary>
    /// Slide view changed event args.
    /// </summary>
    public class SlideViewChangedEventArgs : EventArgs
    {
        public SlideViewChangedEventArgs(Slide slide, SlideViewChangedType slideViewChangedType, object args)
        {
            this.Slide = slide;
            this.SlideViewChangedType = slideViewChangedType;
            this.Args = args;
        }

        /// <summary>
        /// Gets or sets the slide.
        /// </summary>
        public Slide Slide { get; set; }
        /// <summary>
        /// Gets or sets the slide view changed type.
        /// </summary>
        public SlideViewChangedType SlideViewChangedType { get; set; }
        /// <summary>
        /// Gets or sets the args.
        /// </summary>
        public object Args { get; set; }
    }
}
