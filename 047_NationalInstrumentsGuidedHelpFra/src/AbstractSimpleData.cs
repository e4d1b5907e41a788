/*
 * Base for data objects that report changes through two events, PropertyChanged with a property
 * name and SimpleDataChanged carrying the instance itself. Each event is raised by a public method
 * that callers invoke. Subclasses supply Version, and CreateCopy makes a deep copy by writing the
 * object as XML to memory and reading it back with a caller-supplied XmlSerializer.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;

namespace NationalInstruments.GuidedHelpFramework.Interfaces
{
    public abstract class AbstractSimpleData : INotifyPropertyChanged, ISimpleDataChanged
    {
        /// <summary>
        /// Each subclass must supply this; nothing in this base class reads it.
        /// </summary>
        public abstract string Version { get; }

        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "ID", Justification = "TODO")]
        public string UniqueID { get; set; }

        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRE003:EventsHaveProtectedEventRaiserMethods", Justification = "TODO")]
        public event EventHandler<SimpleDataChangedEventArgs> SimpleDataChanged;

        [SuppressMessage("Microsoft.Design", "CA1030:UseEventsWhereAppropriate", Justification = "TODO")]
        public void RaiseSimpleDataChanged()
        {
            // With no subscribers the event field is null, so nothing is raised.
            if(SimpleDataChanged != null)
            {
                SimpleDataChanged(this, new SimpleDataChangedEventArgs(this));
            }
        }

        /// <summary>
        /// Returns null when no serializer is given; otherwise the copy holds only what the
        /// serializer writes, so members it skips are not copied.
        /// </summary>
        public virtual AbstractSimpleData CreateCopy(XmlSerializer simpleDataSerializer)
        {
            AbstractSimpleData data = null;

            if(simpleDataSerializer != null)
            {
                //Serialize the data from this instance to the memory stream
                using(MemoryStream memoryStream = new MemoryStream())
                {
                    XmlWriter writer = XmlWriter.Create(memoryStream);
                    simpleDataSerializer.Serialize(writer, this);
                    // Rewinds the stream so the reader starts at the first byte just written;
                    // without it the reader would begin at the end.
                    memoryStream.Position = 0;

                    //Create a new object from the serialized data, which is a deep-copy of this instance
                    data = (AbstractSimpleData)simpleDataSerializer.Deserialize(XmlReader.Create(memoryStream));
                }
            }

            return data;
        }

        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRE003:EventsHaveProtectedEventRaiserMethods", Justification = "TODO")]
        public event PropertyChangedEventHandler PropertyChanged;

        [SuppressMessage("Microsoft.Design", "CA1030:UseEventsWhereAppropriate", Justification = "TODO")]
        public void RaisePropertyChanged(string propertyName)
        {
            if(PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
