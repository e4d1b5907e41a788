using System;
using System.Windows;
using System.Xml;
using NationalInstruments.GuidedHelpFramework.Interfaces;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Modeling;
using System.ComponentModel;
using System.IO;

namespace NationalInstruments.GuidedHelpFramework.Model
{
    /// <summary>
    /// Data for the slide properties
    /// </summary>
    public class SlideProperties : Content, INotifyPropertyChanged
    {
        /// <summary>
        /// The name of the IsSigned property.
        /// </summary>
        public const string IsSignedPropertyName = "IsSigned";
        /// <summary>
        /// The name of the GuidedHelpEditorSize property.
        /// </summary>
        public const string GuidedHelpEditorSizePropertyName = "GuidedHelpSize";
        /// <summary>
        /// The name of the SlideName property.
        /// </summary>
        public const string SlideNamePropertyName = "SlideName";
        /// <summary>
        /// The name of the NextButtonEnabled property.
        /// </summary>
        public const string NextButtonEnabledPropertyName = "NextButtonEnabled";
        /// <summary>
        /// The name of the OnSlideChangedCommand property.
        /// </summary>
        public const string OnSlideChangedCommandPropertyName = "OnSlideChangedCommand";
        /// <summary>
        /// The IsSigned value.
        /// </summary>
        private bool _isSigned = false;
        /// <summary>
        /// The GuidedHelpEditorSize value.
        /// </summary>
        private GuidedHelpSize _guidedHelpSize;
        /// <summary>
        /// The SlideName value.
        /// </summary>
        private string _slideName;
        /// <summary>
        /// The NextButtonEnabled value.
        /// </summary>
        private bool _nextButtonEnabled;
        /// <summary>
        /// The OnSlideChangedCommand value.
        /// </summary>
        private string _onSlideChangedCommand;

        /// <summary>
        /// SlideProperties constructor
        /// </summary>
        public SlideProperties()
        {
            // These defaults are set before this object subscribes to its own PropertyChanged, so
            // they raise no SlidePropertiesDataChanged.
            SlideName = string.Empty;
            NextButtonEnabled = true;

            // From here on every property that raises PropertyChanged, IsSigned included, also
            // raises SlidePropertiesDataChanged. Signature is an auto-property and raises neither.
            this.PropertyChanged += SlideProperties_PropertyChanged;
        }

        /// <summary>
        /// Actually picks up changes from the Slide Properties Grid
        /// </summary>
        private void SlideProperties_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // The args always carry this instance, not a snapshot, so handlers read current
            // values.
            this.RaiseSlidePropertiesDataChanged(new SlidePropertiesDataChangedEventArgs(this));
        }

        /// <summary>
        /// Gets or sets the signature of the slide.
        /// </summary>
        /// <returns>
        /// Returns the signature.
        /// </returns>
        public string Signature { get; set; }

        /// <summary>
        /// Gets or sets whether the slide is signed or not.
        /// </summary>
        /// <returns>
        /// Returns whether the slide is signed or not.
        /// </returns>
        public bool IsSigned
        {
            get
            {
                return _isSigned;
            }
            set
            {
                // An unchanged value raises nothing, so setting IsSigned to its current value
                // fires no events.
                if(_isSigned == value)
                {
                    return;
                }
                _isSigned = value;
                // A real change raises PropertyChanged, and through the constructor's subscription
                // SlidePropertiesDataChanged as well.
                this.RaisePropertyChanged(IsSignedPropertyName);
            }
        }
        /// <summary>
        /// Gets or sets the guided help editor size.
        /// </summary>
        /// <returns>
        /// Returns the guided help editor size.
        /// </returns>
        public GuidedHelpSize GuidedHelpSize
        {
            get
            {
                return _guidedHelpSize;
            }
            set
            {
                if (_guidedHelpSize == value)
                {
                    return;
                }
                _guidedHelpSize = value;
                // The raised name is "GuidedHelpSize", matching the property, whatever the
                // constant is called.
                this.RaisePropertyChanged(GuidedHelpEditorSizePropertyName);
            }
        }
        /// <summary>
        /// Gets or sets the slide name.
        /// </summary>
        /// <returns>
        /// Returns the slide name.
        /// </returns>
        public string SlideName
        {
            get
            {
                return _slideName;
            }
            set
            {
                // String equality compares values, so assigning equal text raises no events.
                if (_slideName == value)
                {
                    return;
                }
                _slideName = value;
                this.RaisePropertyChanged(SlideNamePropertyName);
            }
        }
        /// <summary>
        /// Gets or sets whether the next button is enabled for the slide.
        /// </summary>
        /// <returns>
        /// Returns whether the next button is enabled for the slide.
        /// </returns>
        public bool NextButtonEnabled
        {
            get
            {
                return _nextButtonEnabled;
            }
            set
            {
                if (_nextButtonEnabled == value)
                {
                    return;
                }
                _nextButtonEnabled = value;
                this.RaisePropertyChanged(NextButtonEnabledPropertyName);
            }
        }
        /// <summary>
        /// Gets or sets the value to be executed when the slide changes to the current slide (and has next enabled).
        /// </summary>
        /// <returns>
        /// Returns the value to be executed when the slide changes to the current slide (and has next enabled).
        /// </returns>
        public string OnSlideChangedCommand
        {
            get
            {
                return _onSlideChangedCommand;
            }
            set
            {
                if (_onSlideChangedCommand == value)
                {
                    return;
                }
                _onSlideChangedCommand = value;
                this.RaisePropertyChanged(OnSlideChangedCommandPropertyName);
            }
        }

        /// <summary>
        /// Creates a new signed copy of the slides contents
        /// </summary>
        public SlideProperties CreateCopy(GuidedHelpGenerator generator, GuidedHelpParser parser)
        {
            // The copy is made by writing only these properties out and parsing them back, so it
            // shares no instance with this one.
            SlideProperties signedSlideCopy = null;
            // The flag is captured before serializing and reapplied to the copy, so the copy's
            // IsSigned matches this instance whatever the parse produced.
            bool slideIsSigned = IsSigned;
            if (generator != null && parser != null)
            {
                using (MemoryStream memoryStream = new MemoryStream())
                {
                    using (XmlWriter w = XmlWriter.Create(memoryStream))
                    {
                        generator.Initialize(w, null);
                        generator.WriteSlidePropertiesForCopy(this);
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
                            signedSlideCopy = (SlideProperties)result.RootElement;
                        }
                    }
                }
            }
            // The copy was just built and nothing has subscribed to it, so reapplying the flag
            // notifies no one.
            signedSlideCopy.IsSigned = slideIsSigned;
            return signedSlideCopy;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// This is public, so outside code can raise PropertyChanged, and with it
        /// SlidePropertiesDataChanged, without changing any value.
        /// </summary>
        public void RaisePropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        /// <summary>
        /// Fires whenever any slide Property Data is changed for editor.
        /// </summary>
        public event EventHandler<SlidePropertiesDataChangedEventArgs> SlidePropertiesDataChanged;
        /// <summary>
        /// This is public, so outside code can raise the event without any property changing.
        /// </summary>
        public void RaiseSlidePropertiesDataChanged(SlidePropertiesDataChangedEventArgs e)
        {
            if (this.SlidePropertiesDataChanged != null)
            {
                this.SlidePropertiesDataChanged(this, e);
            }
        }
    }

    /// <summary>
    /// Slide properties data changed event args.
    /// </summary>
    public class SlidePropertiesDataChangedEventArgs : EventArgs
    {
        public SlidePropertiesDataChangedEventArgs(SlideProperties slidePropertiesData)
        {
            this.SlideProperties = slidePropertiesData;
        }

        /// <summary>
        /// Gets or sets the slide properties.
        /// </summary>
        /// <returns>
        /// Returns the slide properties.
        /// </returns>
        public SlideProperties SlideProperties { get; set; }
    }

    /// <summary>
    /// Slide properties data changed event manager
    /// </summary>
    public class SlidePropertiesDataChangedEventManager : WeakEventManagerBase<ISlidePropertiesDataChanged, SlidePropertiesDataChangedEventManager>
    {
        /// <inheritdoc />
        protected override void StartListening(object source)
        {
            ((ISlidePropertiesDataChanged)source).SlidePropertiesDataChanged += DeliverEvent;
        }

        /// <inheritdoc />
        protected override void StopListening(object source)
        {
            ((ISlidePropertiesDataChanged)source).SlidePropertiesDataChanged -= DeliverEvent;
        }
    }
}
