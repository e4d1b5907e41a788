using System;
using NationalInstruments.UI.Converters;
using System.ComponentModel.Design.Serialization;
using NationalInstruments.UI;
using NationalInstruments.Internal;

using NationalInstruments.Internal.Design;
using System.ComponentModel;
using System.Windows.Forms;

namespace NationalInstruments.UI.Internal.Design
{
    /// <summary>
    /// Code Dom serialization for the <see cref="InteractionMouseCursors"/> of a graph.
    /// </summary>
    internal class InteractionMouseCursorsCodeDomSerializer : CodeDomSerializer
    {
        /// <summary>
        /// Serializes an object to the code document object model (CodeDOM) using the
        /// specified serialization manager and custom serializer.
        /// </summary>
        /// <param name="manager">An <see cref="System.ComponentModel.Design.Serialization.IDesignerSerializationManager"/> that performs serialization.</param>
        /// <param name="value">The object to serialize.</param>
        /// <returns>
        /// A <see cref="System.CodeDom.CodeStatementCollection"/> document object that
        /// represents the object's serialized data.
        /// </returns>
        public override object Serialize(IDesignerSerializationManager manager, object value)
        {
            // Calling CodeDomSerializer.Serialize causes properties, fields and events to be serialized based on the 
            // serializer registered for that type of object.  Since System.Windows.Forms.Cursor has an associated
            // serializer we need to change the TypeConverter to ensure that a CodeDomSerializer for a Cursor
            // is never built. 
            // AddAttributes registers the override for every Cursor lookup through TypeDescriptor,
            // so it must be undone once serialization ends.
            TypeDescriptionProvider provider = TypeDescriptor.AddAttributes(typeof(Cursor), new Attribute[] { new TypeConverterAttribute(typeof(MouseCursorConverter)) });

            // Even if base.Serialize throws, the override is removed below so that
            // MouseCursorConverter does not stay registered for Cursor.
            object retVal;
            try
            {
                retVal = base.Serialize(manager, value);
            }
            finally
            {
                // Removes the override so later Cursor conversions
                // outside this serializer behave as before.
                TypeDescriptor.RemoveProvider(provider, typeof(Cursor));
            }

            return retVal;
        }
    }
}
