using System;
using System.Linq;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// This interface is implemented by those elements that are part of a User Defined Resource.
    /// </summary>
    public interface IUdrElement
    {
        /// <summary>
        /// identifier that maps to the containing udr item. The udr identifier allow for linking back to the udr item
        /// from where this element originated.
        /// </summary>
        String UdrIdentifier
        {
            // Settable, so an element can be re-pointed at another udr item after it is created.
            get;
            set;
        }
    }
}
