namespace NationalInstruments.UI.Converters
{
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.ComponentModel.Design.Serialization;
    using System.Globalization;
    using System.Reflection;
    using System.Windows.Forms;
    using NationalInstruments.Restricted;

    /// <summary>
    /// MouseCursorConverter - A converter that understands how to convert a cursor to its string name and
    /// vice versa, as well as how to generate the initialization code for the cursor.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    internal class MouseCursorConverter : CursorConverter
    {
        /// <summary>
        /// Shown for a cursor that is not a public static property of Cursors or MouseCursors, but
        /// only when a context is present.
        /// </summary>
        private static readonly string CustomCursorString = "(Custom)";
        
        #region Public Methods
                                                        
        /// <summary>
        /// This method is used by the UI to know what standard cursor values to
        /// expose to the user.
        /// Combines cursors that are available in the framework with the custom mouse cursors.
        /// </summary>
        /// <param name="context">
        /// The context of when this is called.  Allows us to do deeper inspection on what the user is trying to do,
        /// etc.
        /// </param>
        /// <returns>
        /// A collection object that contains the known standard cursors.
        /// </returns>
        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            // Built-in cursors are listed first, followed by the library's own cursors.
            ArrayList list = new ArrayList();
            PropertyInfo[] builtInCursors = typeof(Cursors).GetProperties(BindingFlags.Public | BindingFlags.Static);
            PropertyInfo[] customCursors = typeof(MouseCursors).GetProperties(BindingFlags.Public | BindingFlags.Static);

            foreach (PropertyInfo builtInCursorProperty in builtInCursors)
            {
                // A null target reads the static property value.
                list.Add(builtInCursorProperty.GetValue(null, null));
            }
            
            foreach (PropertyInfo customCursorProperty in customCursors)
            {
                list.Add(customCursorProperty.GetValue(null, null));
            }
                
            return new StandardValuesCollection(list.ToArray());
        }
                           
        /// <summary>
        /// ConvertTo - Called by the property pages infrastructure to ask the
        /// converter to convert an object to another type.  For this converter,
        /// the only types we convert to are strings.
        /// </summary>
        /// <param name="context">Used to query on more information if need to.  Not used for this converter.</param>
        /// <param name="culture">Information about the users locale.</param>
        /// <param name="value">The object to convert.</param>
        /// <param name="destinationType">The type to convert the object to.  This only handles strings.</param>
        /// <returns>The string name of the cursor.</returns>
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (value is Cursor)
            {
                // Matching compares object references, so an equal-looking cursor created
                // separately gets no name.
                PropertyInfo cursorPropertyInfo = GetCursorPropertyInfo(value);

                // Convert to String
                if (destinationType == typeof(string))
                {
                    if (cursorPropertyInfo != null)
                    {
                        // The bare property name, such as "Hand", with no class prefix.
                        return cursorPropertyInfo.Name;
                    }
                    else if (context == null)
                    {
                        // We cannot serialize, bail.
                        return base.ConvertTo(context, culture, value, destinationType);
                    }
                    else
                    {
                        // This text is display only and names no cursor that can be restored.
                        return MouseCursorConverter.CustomCursorString;
                    }
                }
                // Convert to InstanceDescriptor
                else if (destinationType == typeof(InstanceDescriptor))
                {
                    if (cursorPropertyInfo != null)
                    {
                        // Generates a static property access on Cursors or MouseCursors. The
                        // two-argument constructor marks the descriptor complete.
                        return new InstanceDescriptor(cursorPropertyInfo, null);
                    }
                    else
                    {
                        // A cursor without a named property produces no generated code.
                        return null;
                    }
                }
            }

            // For other types defer to our base class.
            return base.ConvertTo(context, culture, value, destinationType);
        }

        /// <summary>
        /// MouseCursors is searched before Cursors, so a cursor instance exposed by both is named
        /// after the MouseCursors property. Every call reflects over both types again.
        /// </summary>
        private static PropertyInfo GetCursorPropertyInfo(object value)
        {
            PropertyInfo[] customCursors = typeof(MouseCursors).GetProperties(BindingFlags.Public | BindingFlags.Static);
            
            foreach (PropertyInfo customCursorProperty in customCursors)
            {
                if (customCursorProperty.GetValue(null, null) == value)
                {
                    return customCursorProperty;
                }
            }

            PropertyInfo[] builtInCursors = typeof(Cursors).GetProperties(BindingFlags.Public | BindingFlags.Static);
            
            foreach (PropertyInfo builtInCursorProperty in builtInCursors)
            {
                if (builtInCursorProperty.GetValue(null, null) == value)
                {
                    return builtInCursorProperty;
                }
            }

            return null;
        }
        #endregion
    }
}
