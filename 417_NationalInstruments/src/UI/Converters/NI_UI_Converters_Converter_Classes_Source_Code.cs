using System;
using System.Text;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.Reflection;
using System.ComponentModel.Design.Serialization;
using System.Web.UI;
using staticInstanceDescriptor = System.ComponentModel.Design.Serialization.InstanceDescriptor;
using NationalInstruments;
using NationalInstruments.Restricted;
using NationalInstruments.UI;
using BaseExceptionBuilder = NationalInstruments.Restricted.ExceptionBuilderBase;



namespace NationalInstruments.UI.Converters
{
	/// <summary>
	/// A type converter class that converts a string to a <see cref="PropertyEditorSource"/> object.
	/// </summary>
	internal class PropertyEditorSourceConverter : ExpandableObjectConverter
	{
		/// <summary>
		/// Returns a value that specifies whether this converter can convert an object of the given type to 
		/// the type of this converter.
		/// </summary>
		/// <param name="context">An <see cref="ITypeDescriptorContext"/> that provides a format context.</param>
		/// <param name="sourceType">A <see cref="Type"/> that represents the type you want to convert from.</param>
		/// <returns><c>true</c> if this converter can perform the conversion; otherwise, <c>false</c>.</returns>
		public override bool CanConvertFrom( ITypeDescriptorContext context, Type sourceType )
		{
            bool canConvert = false;
            if ( sourceType == typeof( string ) )
			{
                canConvert = true;
			}
			else
			{
				canConvert = base.CanConvertFrom( context, sourceType );
			}
			return canConvert;
		}
		
		/// <summary>
		/// Converts from another object value to a <see cref="PropertyEditorSource"/> value object.
		/// </summary>
		/// <param name="context">An <see cref="ITypeDescriptorContext"/> that provides a format context.</param>
		/// <param name="culture">The <see cref="CultureInfo"/> for conversion.</param>
		/// <param name="value">The <see cref="object"/> to convert.</param>
		/// <returns>An <see cref="object"/> that represents the converted value.</returns>
		public override object ConvertFrom( ITypeDescriptorContext context, CultureInfo culture, object value )
		{
			object convertedValue = null;
			string natValue = value as string;
			// Only strings are parsed here; every other source type falls through to the base
			// converter.
			if ( CanConvertFrom( context, value.GetType() ) && natValue != null )
			{
				if ( culture == null )
				{
					culture = CultureInfo.CurrentCulture;
				}
				// An empty string, or the exact text this converter shows for Empty, maps back to
				// the shared Empty instance. This lets the displayed text of an unset value
				// round-trip without being parsed as an object reference.
				if ( natValue.Trim().Length == 0 || natValue.Trim().Equals( ConvertValueToString( context, culture, PropertyEditorSource.Empty ) ) )
				{
					convertedValue = PropertyEditorSource.Empty;
				}
				else
				{
					// NOTE: "Split" is used here instead of a Regex string as the culture list separator could contain Regex characters.
					string[] natComponents = natValue.Split(culture.TextInfo.ListSeparator.ToCharArray());
					// The text must hold exactly one list separator, as in "button1, Value" under
					// a culture whose separator is ",". A second separator anywhere is rejected
					// rather than folded into the property name.
					if ( natComponents.Length != 2 )
					{
						throw GetConvertFromException( value );
					}
					// Trimming removes the space that ConvertValueToString writes after the
					// separator.
					string objectString = natComponents[ 0 ].Trim();
					string propertyName = natComponents[ 1 ].Trim();
					if ( objectString == null || propertyName == null || propertyName.Length == 0 )
					{
						throw GetConvertFromException(value);
					}
					// An object name with a dot throws in GetObjectValue, so only top-level
					// components can be named. A name that matches no component is handled by the
					// reference converter's own rules.
					object obj = GetObjectValue( context, culture, objectString );
					if ( obj == null && propertyName.Length == 0 )
					{
						convertedValue = PropertyEditorSource.Empty;
					}			
					else if ( objectString.Length == 0 && obj == null && propertyName.Length != 0 && context != null && context.PropertyDescriptor != null && context.Instance != null )
					{
						convertedValue = context.PropertyDescriptor.GetValue(context.Instance);
					}
					else
					{
						// Any other case builds a new source. This includes a named object paired
						// with a property name whose existence is not checked here.
						convertedValue = new PropertyEditorSource( obj, propertyName );
					}
				}
			}
			else
			{
				convertedValue = base.ConvertFrom( context, culture, value );
			}
			return convertedValue;
		}

		/// <summary>
		/// Returns a value indicating whether this converter can convert an object in the given source type to a 
		/// <see cref="PropertyEditorSource"/> object using the context.
		/// </summary>
		/// <param name="context">An <see cref="ITypeDescriptorContext"/> that provides a format context.</param>
		/// <param name="destinationType">A <see cref="Type"/> that represents the type you want to convert to.</param>
		/// <returns><c>true</c> if this object can perform the conversion; otherwise, <c>false</c>.</returns>
		public override bool CanConvertTo( ITypeDescriptorContext context, Type destinationType )
		{
			bool canConvert = false;
			// InstanceDescriptor support is what lets the form designer write constructor code for
			// this value when the form is saved.
			if ( destinationType == typeof( string ) || destinationType == typeof( System.ComponentModel.Design.Serialization.InstanceDescriptor ) )
			{
				canConvert = true;
			}
			else
			{
                canConvert = base.CanConvertTo( context, destinationType );
			}
			return canConvert;
		}

		/// <summary>
		/// Converts a string value to the appropriate value based on the culture.
		/// </summary>
		/// <param name="context">An <see cref="ITypeDescriptorContext"/> that provides a format context.</param>
		/// <param name="culture">The <see cref="CultureInfo"/> for conversion.</param>
		/// <param name="value">The <see cref="Object"/> to convert.</param>
		/// <param name="destinationType">A <see cref="Type"/> that represents the type you want to convert to.</param>
		/// <returns>An <see cref="Object"/> that represents the converted value.</returns>
		public override Object ConvertTo( ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType )
		{
			Object convertedValue = null;

			PropertyEditorSource source = value as PropertyEditorSource;
			if ( CanConvertTo( context, destinationType ) && source != null )
			{
				if ( culture == null )
				{
					culture = CultureInfo.CurrentCulture;
				}
				if ( destinationType == typeof( string ) )
				{
					convertedValue = ConvertValueToString( context, culture, source );
				}
				else if ( destinationType == typeof( System.ComponentModel.Design.Serialization.InstanceDescriptor ) )
				{
					// Generated code calls the (object, string) constructor, so that constructor
					// must stay public and keep its parameter order.
					System.Reflection.ConstructorInfo ci = typeof( PropertyEditorSource ).GetConstructor( new Type[] { typeof( object ), typeof( string ) } );

					object[] args = new object[]{source.Object, source.PropertyName};
					// Passing true marks the descriptor complete, so no further property
					// assignments are generated after the constructor call.
					convertedValue = new System.ComponentModel.Design.Serialization.InstanceDescriptor( ci, args, true );
				}
                else
				{
                    convertedValue = base.ConvertTo(context, culture, value, destinationType);
				}
			}
			else
			{
				convertedValue = base.ConvertTo( context, culture, value, destinationType );
			}
			return convertedValue;
		}
		#region Helper Methods

		#region For converting strings to objects

		/// <summary>
		/// Returns an object associated with the object string.
		/// </summary>
		private static object GetObjectValue( ITypeDescriptorContext context, CultureInfo culture, string obj )
		{
			// Nested references such as "panel1.button1" are refused because the reference
			// converter resolves only names of components that sit directly in the container.
			if ( obj.IndexOf( '.' ) != -1 )
			{
				throw BaseExceptionBuilder.Format( string.Format( culture, "{0} is a nested property object.", new object[] { obj } ) );
			}

			// A ReferenceConverter over object can resolve any component in the design container
			// by its site name. It is created per call because it holds no state that this class
			// needs.
			ReferenceConverter referenceConverter = new ReferenceConverter( typeof( object ) );

			return referenceConverter.ConvertFromString( context, culture, obj );
		}

		#endregion

		#region For converting objects to strings

		/// <summary>
		/// Converts an object to its string value.
		/// </summary>
		private static string GetObjectString( ITypeDescriptorContext context, CultureInfo culture, object obj )
		{
			// Using the same converter type as GetObjectValue keeps the name written out equal to
			// the name read back.
			ReferenceConverter referenceConverter = new ReferenceConverter( typeof( object ) );

			return referenceConverter.ConvertToString( context, culture, obj );
		}

		/// <summary>
		/// Converts a <see cref="PropertyEditorSource"/> to its string equivalent.
		/// </summary>
		private static string ConvertValueToString( ITypeDescriptorContext context, CultureInfo culture, PropertyEditorSource source )
		{
			string convertedString;
			string objName = GetObjectString( context, culture, source.Object );
			// Without an object or a property name, only the reference converter's text for the
			// object is shown, so Empty and half-filled sources show no separator.
			if ( source.Object == null || source.PropertyName.Length == 0 || System.Object.ReferenceEquals(source, PropertyEditorSource.Empty) )
			{
				convertedString = objName;
			}
			else
			{
				// This builds "objectName, PropertyName" with the culture's list separator and one
				// space, which is the form ConvertFrom splits and trims. Example: with button1 and
				// Value under a "," culture the result is "button1, Value".
				convertedString = string.Format( CultureInfo.CurrentCulture, "{0}{1} {2}", new object[] { objName, culture.TextInfo.ListSeparator, source.PropertyName } );
			}
			return convertedString;
		}

		#endregion

		#endregion
	}

	#region RangeConverter Class
	/// <summary>
	/// Provides the string value that should be used to display the given <see cref="Range"/> object. Also allows 
	/// conversion between strings and Range objects.
	/// </summary>
	internal class RangeConverter : ExpandableObjectConverter
	{
		/// <summary>
		/// The static factory method that is used in the generation of value code.
		/// </summary>
		private const string ParseMethod = "Parse";

		/// <summary>
		/// Determines whether this converter can convert an object of the given type to the type of its converter.
		/// </summary>
		/// <param name="context">The format context.</param>
		/// <param name="sourceType">The <see cref="Type"/> that represents the type you want to convert from.</param>
		/// <returns><c>true</c> if the conversion can be performed; otherwise, <c>false</c>.</returns>
		public override bool CanConvertFrom( ITypeDescriptorContext context, Type sourceType )
		{
			bool canConvert = false;
			if ( sourceType == typeof( string ) )
			{
				canConvert = true;
			}
			else
			{
				canConvert = base.CanConvertFrom( context, sourceType );
			}

			return canConvert;
		}

		/// <summary>
		/// Converts the given string value to a <see cref="Range"/>.
		/// </summary>
		/// <param name="context">The format context.</param>
		/// <param name="culture">The culture.</param>
		/// <param name="value">The object being converted.</param>
		/// <returns>The converted object.</returns>
		public override object ConvertFrom( ITypeDescriptorContext context, CultureInfo culture, object value )
		{
			object convertedValue = null;
			string convertedString = value as string;
			if ( culture == null )
			{
				culture = CultureInfo.CurrentCulture;
			}

			if ( CanConvertFrom( context, value.GetType() ) && convertedString != null )
			{
				// The same culture is passed twice to Range.Parse, for both of the culture
				// arguments that the call takes.
				convertedValue = Range.Parse( convertedString, culture, culture );
			}
			else
			{
				convertedValue = base.ConvertFrom( context, culture, value );
			}
			return convertedValue;
		}

		/// <summary>
		/// Determines whether this converter can convert the object to the given type.
		/// </summary>
		/// <param name="context">The format context.</param>
		/// <param name="destinationType">The <see cref="Type"/> that represents the type you want to convert to.</param>
		/// <returns><c>true</c> if the conversion can be performed; otherwise, <c>false</c>.</returns>
		public override bool CanConvertTo( ITypeDescriptorContext context, Type destinationType )
		{
			bool canConvert = false;
			if ( destinationType == typeof( string ) || destinationType == typeof( staticInstanceDescriptor ) )
			{
				canConvert = true;
			}
			else
			{
				canConvert = base.CanConvertTo( context, destinationType );
			}
			return canConvert;
		}

		/// <summary>
		/// Converts the given value to an appropriate string value based on the culture.
		/// </summary>
		/// <param name="context">An ITypeDescriptorContext that provides a format context.</param>
		/// <param name="culture">The CultureInfo.</param>
		/// <param name="value">The object being converted.</param>
		/// <param name="destinationType">A Type that represents the type you want to convert to.</param>
		/// <returns>An Object that represents the converted value.</returns>
		public override object ConvertTo( ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType )
		{
			object convertedValue = null;

			Range range = ( Range )value;
			if ( CanConvertTo( context, destinationType ) && range != null )
			{
				if ( culture == null )
				{
					culture = CultureInfo.CurrentCulture;
				}

				if ( destinationType == typeof( string ) )
				{
					convertedValue = ConvertRangeToString( culture, range );
				}
				else if ( destinationType == typeof( staticInstanceDescriptor ) )
				{
					// Generated code calls the public static single-string Parse overload, so that
					// overload must exist with this exact signature.
					MethodInfo parseMethod = typeof( Range ).GetMethod(	ParseMethod, BindingFlags.Static | BindingFlags.Public, (Binder)null,
																		new Type[] {typeof( string )}, null );

					// stringRange is in general form using culture-specific list separator
					string stringRange = ConvertRangeToString( culture, range );
					// The descriptor is marked complete, so the Parse call alone recreates the
					// range.
					convertedValue = new staticInstanceDescriptor( parseMethod, new object[] {stringRange}, true );
				}
				else
				{
                    convertedValue = base.ConvertTo(context, culture, value, destinationType);
				}
			}
			else
			{
				convertedValue = base.ConvertTo( context, culture, value, destinationType );
			}
			return convertedValue;
		}

		/// <summary>
		/// Converts the range to its string value.
		/// </summary>
		private static string ConvertRangeToString( CultureInfo culture, Range range )
		{
			// The "R" round-trip format writes enough digits for Range.Parse to rebuild the exact
			// double values. Example: minimum 0 and maximum 10 under a "," culture give "0, 10",
			// and 0.1 is written with all the digits it needs to round-trip.
			return string.Format( culture, "{0:R}{1} {2:R}", 
				new object[] {range.Minimum, culture.TextInfo.ListSeparator, range.Maximum} );
		}
	}
	#endregion

	#region RefreshItemIDConverter Class
	/// <summary>
	/// A web converter that lists only the controls that implement <see cref="IRefreshCallbackEventHandler"/>.
	/// </summary>
	internal class RefreshItemIDConverter : System.Web.UI.WebControls.ControlIDConverter
	{
		/// <summary>
		/// Returns true if <paramref name="control"/> is an instance of <see cref="IRefreshCallbackEventHandler"/>.
		/// </summary>
		/// <param name="control">The <see cref="Control"/> to validate.</param>
		/// <returns>True if <paramref name="control"/> is an instance of <see cref="IRefreshCallbackEventHandler"/>.</returns>
		protected override bool FilterControl( Control control )
		{
			// Only controls that implement this interface are offered in the ID list shown in the
			// designer.
			return ( typeof( IRefreshCallbackEventHandler ).IsInstanceOfType( control ) );
		}
	}
	#endregion

	#region ScaleCustomDivisionConverter Class
	/// <summary>
	/// Provides the ability to convert between a string and <see cref="ScaleCustomDivision"/> as well as 
	/// supporting culture invariant serialization of the object.
	/// </summary>
	internal class ScaleCustomDivisionConverter : AbstractCustomDivisionConverter
	{
		/// <summary>
		/// Gets the <see cref="Type"/> supported by the converter.
		/// </summary>
		protected override Type DivisionType
		{
			// The base converter uses this type to decide which division objects it creates and
			// serializes.
			get
			{
				return typeof( ScaleCustomDivision );
			}
		}
	}
	#endregion

	#region ScaleRangeFillConverter Class
	/// <summary>
	/// Provides the string value that should be used to display the given <see cref="ScaleRangeFill"/> object. Also allows 
	/// conversion between strings and <see cref="ScaleRangeFill"/> objects.
	/// </summary>
	internal class ScaleRangeFillConverter : ExpandableObjectConverter
	{
		/// <summary>
		/// Determines whether this converter can convert the object to the given type.
		/// </summary>
		/// <param name="context">The format context.</param>
		/// <param name="destinationType">The <see cref="Type"/> that represents the type you want to convert to.</param>
		/// <returns><c>true</c> if this converter can perform the conversion; otherwise, <c>false</c>.</returns>
		public override bool CanConvertTo( ITypeDescriptorContext context, Type destinationType )
		{
			bool bCanConvert = false;
			if ( destinationType == typeof( string ) || destinationType == typeof( staticInstanceDescriptor ) )
			{
				bCanConvert = true;
			}
			else
			{
				bCanConvert = base.CanConvertTo( context, destinationType );
			}

			return bCanConvert;
		}

		/// <summary>
		/// Converts the given value to an appropriate string value based on the culture.
		/// </summary>
		/// <param name="context">An ITypeDescriptorContext that provides a format context.</param>
		/// <param name="culture">The CultureInfo.</param>
		/// <param name="value">The object being converted to.</param>
		/// <param name="destinationType">A <see cref="Type"/> that represents the type you want to convert to.</param>
		/// <returns>A <see cref="string"/> that represents the converted value.</returns>
		public override object ConvertTo( ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType )
		{
			object convertedValue = null;
			ScaleRangeFill rangeFill = value as ScaleRangeFill;

			if ( rangeFill != null )
			{
				if ( destinationType == typeof( string ) )
				{
					convertedValue = ConvertItemToString( rangeFill );
				}
				else if ( destinationType == typeof( staticInstanceDescriptor ) )
				{
					convertedValue = ConvertItemToInstanceDescriptor();
				}
			}

			// Types this method does not handle, and values that are not a ScaleRangeFill, go to
			// the base converter.
			if ( convertedValue == null )
			{
				convertedValue = base.ConvertTo( context, culture, value, destinationType );
			}

			return convertedValue;
		}

		private static string ConvertItemToString( ScaleRangeFill rangeFill )
		{
			// This text is for display only. The class has no matching ConvertFrom, so the text is
			// never parsed back. Example: a range from 0 to 10 under a "," culture shows
			// "ScaleRangeFill: {0, 10}".
			StringBuilder someBuilder = new StringBuilder( "ScaleRangeFill: {" );
			// The minimum is appended with the builder's default formatting, while the maximum
			// goes through the explicit current-culture format.
			someBuilder.Append( rangeFill.Range.Minimum );
			someBuilder.AppendFormat( CultureInfo.CurrentCulture, "{0} {1}", new object[] { CultureInfo.CurrentCulture.TextInfo.ListSeparator, rangeFill.Range.Maximum } );
			someBuilder.Append( "}" );

			return someBuilder.ToString();
		}

		private static staticInstanceDescriptor ConvertItemToInstanceDescriptor()
		{
			System.Reflection.ConstructorInfo constructor = typeof( ScaleRangeFill ).GetConstructor( Type.EmptyTypes );
			// The parameterless constructor with complete set to false makes the serializer emit
			// the object's properties after it, rather than treating the construction as the whole
			// value.
			return new InstanceDescriptor( constructor, null, false );
		}
	}
	#endregion

	#region ScaleRangeFillStyleConverter Class
	/// <summary>
	/// Provides the string value that should be used to display the given 
	/// <see cref="ScaleRangeFillStyle"/> object. Also allows conversion between 
	/// strings and <see cref="ScaleRangeFillStyle"/> objects.
	/// </summary>
	internal class ScaleRangeFillStyleConverter : FactoryObjectConverter
	{
		private const string ColorGroupStartToken = "[";
		private const string ColorGroupEndToken = "]";

		#region FactoryObjectConverter override
		protected override Type ObjectType
		{
			get { return typeof( ScaleRangeFillStyle ); }
        }

        protected override object ConvertStringToObject( ITypeDescriptorContext context, CultureInfo culture, string value )
        {
            object convertedObject = null;

            // Separate out the type name from the parameter list
            string typeName;
            string[] parameters;

            ParseStringValue( value, culture, out typeName, out parameters );

            // A name that parses but matches none of these cases leaves the result null.
            switch ( GetScaleRangeFillStyleType( typeName ) )
            {
                case ScaleRangeFillStyleType.Solid:
					convertedObject = ConvertStringToSolid( culture, parameters );
                    break;
                case ScaleRangeFillStyleType.Gradient:
                    convertedObject = ConvertStringToGradient( culture, parameters );
                    break;
                case ScaleRangeFillStyleType.FillStyle:
                    convertedObject = ConvertStringToFillStyle( culture, parameters );
                    break;
            }

            return convertedObject;
        }

        private static ScaleRangeFillStyleType GetScaleRangeFillStyleType( string value )
        {
            try
            {
                // Parsing ignores case, so "gradient" and "Gradient" select the same style. An
                // unknown name becomes a NotSupported error instead of the ArgumentException that
                // Enum.Parse throws.
                return ( ScaleRangeFillStyleType )Enum.Parse( typeof( ScaleRangeFillStyleType ), value, true );
            }
            catch ( ArgumentException )
            {
                throw BaseExceptionBuilder.NotSupported();
            }
        }

        private static ScaleRangeFillStyle ConvertStringToSolid( CultureInfo culture, string[] parameters )
		{
			ScaleRangeFillStyle convertedFillStyle = null;

            // Too few parameters yields null instead of throwing. ConvertToColor still throws when
            // the tokens after the first position are not exactly one colour.
            if ( parameters != null && parameters.Length >= 1 )
            {
				Color solidColor = ConvertToColor( parameters, 0, culture );
                convertedFillStyle = ScaleRangeFillStyle.CreateSolidStyle( solidColor );
            }

            return convertedFillStyle;
        }

        private static ScaleRangeFillStyle ConvertStringToGradient( CultureInfo culture, string[] parameters )
        {
            ScaleRangeFillStyle convertedFillStyle = null;
            // Each colour takes 1 token when named, 3 as bracketed RGB, or 4 as bracketed ARGB,
            // and the offset takes 1 token. So the valid counts are 3 (1+1+1), 5 (3+1+1), 6
            // (4+1+1), 7 (3+3+1), 8 (3+4+1 or 4+3+1) and 9 (4+4+1).
            if ( parameters != null && parameters.Length >= 3 )
            {
                Color minColor;
                Color maxColor;
                float gradientOffset;

                // Three parameters means Named-Named-Offset
                if ( parameters.Length == 3 )
                {
                    minColor = ConvertToNamedColor( parameters[ 0 ], culture );
                    maxColor = ConvertToNamedColor( parameters[ 1 ], culture );
                    // The offset is parsed with the same culture as the colours, so its decimal
                    // mark must match the culture used by ConvertObjectToString.
                    gradientOffset = float.Parse( parameters[ 2 ], culture );
                }
                    // Five parameters means RGB-Named-Offset or Named-RGB-Offset
                else if ( parameters.Length == 5 )
                {
                    // With five tokens, the bracket positions decide which colour is the RGB
                    // group: brackets on tokens 0 and 2 mean the RGB colour comes first, and on
                    // tokens 1 and 3 mean it comes second.
                    if ( parameters[ 0 ].StartsWith( ColorGroupStartToken ) &&
                             parameters[ 2 ].EndsWith( ColorGroupEndToken ) )
                    {
                        minColor = ConvertToRgbColor( parameters, 0, culture );
                        maxColor = ConvertToNamedColor( parameters[ 3 ], culture );
                        gradientOffset = float.Parse( parameters[ 4 ], culture );
                    }
                    else if ( parameters[ 1 ].StartsWith( ColorGroupStartToken ) &&
                              parameters[ 3 ].EndsWith( ColorGroupEndToken ) )
                    {
                        minColor = ConvertToNamedColor( parameters[ 0 ], culture );
                        maxColor = ConvertToRgbColor( parameters, 1, culture );
                        gradientOffset = float.Parse( parameters[ 4 ], culture );
                    }
                    else
                    {
                        throw BaseExceptionBuilder.Format();
                    }
                }
                    // Six parameters means ARGB-Named-Offset or Named-ARGB-Offset
                else if ( parameters.Length == 6 )
                {
                    if ( parameters[ 0 ].StartsWith( ColorGroupStartToken ) &&
                             parameters[ 3 ].EndsWith( ColorGroupEndToken ) )
                    {
                        minColor = ConvertToArgbColor( parameters, 0, culture );
                        maxColor = ConvertToNamedColor( parameters[ 4 ], culture );
                        gradientOffset = float.Parse( parameters[ 5 ], culture );
                    }
                    else if ( parameters[ 1 ].StartsWith( ColorGroupStartToken ) &&
                              parameters[ 4 ].EndsWith( ColorGroupEndToken ) )
                    {
                        minColor = ConvertToNamedColor( parameters[ 0 ], culture );
                        maxColor = ConvertToArgbColor( parameters, 1, culture );
                        gradientOffset = float.Parse( parameters[ 5 ], culture );
                    }
                    else
                    {
                        throw BaseExceptionBuilder.Format();
                    }
                }
                    // Seven parameters must be RGB-RGB-Offset
                else if ( parameters.Length == 7 &&
                          parameters[ 0 ].StartsWith( ColorGroupStartToken ) &&
                          parameters[ 2 ].EndsWith( ColorGroupEndToken ) &&
                          parameters[ 3 ].StartsWith( ColorGroupStartToken ) &&
                          parameters[ 5 ].EndsWith( ColorGroupEndToken ) )
                {
                    minColor = ConvertToRgbColor( parameters, 0, culture );
                    maxColor = ConvertToRgbColor( parameters, 3, culture );
                    gradientOffset = float.Parse( parameters[ 6 ], culture );
                }
                    // Eight parameters must be RGB-ARGB-Offset or ARGB-RGB-Offset
                else if ( parameters.Length == 8 )
                {
                    // Eight tokens fit both RGB+ARGB and ARGB+RGB. The position of the first
                    // closing bracket, token 2 or token 3, tells them apart.
                    if ( parameters[ 0 ].StartsWith( ColorGroupStartToken ) &&
                             parameters[ 2 ].EndsWith( ColorGroupEndToken ) &&
                             parameters[ 3 ].StartsWith( ColorGroupStartToken ) &&
                             parameters[ 6 ].EndsWith( ColorGroupEndToken ) )
                    {
                        minColor = ConvertToRgbColor( parameters, 0, culture );
                        maxColor = ConvertToArgbColor( parameters, 3, culture );
                        gradientOffset = float.Parse( parameters[ 7 ], culture );
                    }
                    else if ( parameters[ 0 ].StartsWith( ColorGroupStartToken ) &&
                              parameters[ 3 ].EndsWith( ColorGroupEndToken ) &&
                              parameters[ 4 ].StartsWith( ColorGroupStartToken ) &&
                              parameters[ 6 ].EndsWith( ColorGroupEndToken ) )
                    {
                        minColor = ConvertToArgbColor( parameters, 0, culture );
                        maxColor = ConvertToRgbColor( parameters, 4, culture );
                        gradientOffset = float.Parse( parameters[ 7 ], culture );
                    }
                    else
                    {
                        throw BaseExceptionBuilder.Format();
                    }
                }
                    // Nine parameters must be ARGB-ARGB-Offset
                else if ( parameters.Length == 9 &&
                          parameters[ 0 ].StartsWith( ColorGroupStartToken ) &&
                          parameters[ 3 ].EndsWith( ColorGroupEndToken ) &&
                          parameters[ 4 ].StartsWith( ColorGroupStartToken ) &&
                          parameters[ 7 ].EndsWith( ColorGroupEndToken ) )
                {
                    minColor = ConvertToArgbColor( parameters, 0, culture );
                    maxColor = ConvertToArgbColor( parameters, 4, culture );
                    gradientOffset = float.Parse( parameters[ 8 ], culture );
                }
                    // The counts above are the only ones valid; all others throw an exception
                else
                {
                    throw BaseExceptionBuilder.Format();
                }

                convertedFillStyle = ScaleRangeFillStyle.CreateGradientStyle( minColor, maxColor, gradientOffset );
            }

            return convertedFillStyle;
        }

        private static ScaleRangeFillStyle ConvertStringToFillStyle( CultureInfo culture, string[] parameters )
        {
            ScaleRangeFillStyle convertedFillStyle = null;
            if ( parameters != null && parameters.Length >= 2 )
            {
                // Convert the fill style name.
                FillStyle fillStyle = ( FillStyle )TypeDescriptor.GetConverter( typeof( FillStyle ) ).ConvertFromString( parameters[ 0 ] );
				Color fillColor = ConvertToColor( parameters, 1, culture );
				convertedFillStyle = ScaleRangeFillStyle.CreateStyleFromFillStyle( fillStyle, fillColor );
            }

            return convertedFillStyle;
        }

		private static Color ConvertToColor( string[] parameters, int startIndex, CultureInfo culture )
		{
			Color retVal = System.Drawing.Color.Empty;

			// The tokens from startIndex to the end of the array must form exactly one colour. Any
			// extra token after it makes the call throw.
			if ( parameters.Length == startIndex + 1 )
			{
				retVal = ConvertToNamedColor( parameters[ startIndex ], culture );
			}
			else if ( parameters.Length == startIndex + 3 &&
					  parameters[ startIndex ].StartsWith( ColorGroupStartToken ) &&
					  parameters[ startIndex + 2 ].EndsWith( ColorGroupEndToken ) )
			{
				retVal = ConvertToRgbColor( parameters, startIndex, culture );
			}
			else if ( parameters.Length == startIndex + 4 &&
					  parameters[ startIndex ].StartsWith( ColorGroupStartToken ) &&
					  parameters[ startIndex + 3 ].EndsWith( ColorGroupEndToken ) )
			{
				retVal = ConvertToArgbColor( parameters, startIndex, culture );
			}
			else
			{
				throw BaseExceptionBuilder.Format();
			}

			return retVal;
		}

		private static Color ConvertToNamedColor( string parameter, CultureInfo culture )
		{
			ColorConverter converter = ( ColorConverter )TypeDescriptor.GetConverter( typeof( Color ) );

			// Convert the color name.
			Color newColor = ( Color )converter.ConvertFromString( parameter );
			return newColor;
		}

		private static Color ConvertToRgbColor( string[] parameters, int startIndex, CultureInfo culture )
		{
			ColorConverter converter = ( ColorConverter )TypeDescriptor.GetConverter( typeof( Color ) );
			string listSeparator = GetListSeparator( culture );
			// The brackets are trimmed in the caller's array, so the bracket checks in the callers
			// must run before this call.
			parameters[ startIndex ] = parameters[ startIndex ].TrimStart( ColorGroupStartToken.ToCharArray() );
			parameters[ startIndex + 2 ] = parameters[ startIndex + 2 ].TrimEnd( ColorGroupEndToken.ToCharArray() );
			// Convert the color values.
			Color newColor = ( Color )converter.ConvertFromString(
				string.Format( culture, "{0}{1} {2}{3} {4}",
				new object[] {parameters[ startIndex + 0 ], listSeparator, parameters[ startIndex + 1 ], listSeparator, parameters[ startIndex + 2 ]} ) );
			return newColor;
		}

		private static Color ConvertToArgbColor( string[] parameters, int startIndex, CultureInfo culture )
		{
			ColorConverter converter = ( ColorConverter )TypeDescriptor.GetConverter( typeof( Color ) );
			string listSeparator = GetListSeparator( culture );
			parameters[ startIndex ] = parameters[ startIndex ].TrimStart( ColorGroupStartToken.ToCharArray() );
			parameters[ startIndex + 3 ] = parameters[ startIndex + 3 ].TrimEnd( ColorGroupEndToken.ToCharArray() );
			// Convert the color values.
			Color newColor = ( Color )converter.ConvertFromString(
				string.Format( culture, "{0}{1} {2}{3} {4}{5} {6}",
				new object[] {parameters[ startIndex + 0 ], listSeparator, parameters[ startIndex + 1 ], listSeparator, parameters[ startIndex + 2 ], listSeparator, parameters[ startIndex + 3 ]} ) );
			return newColor;
		}

		protected override string ConvertObjectToString( ITypeDescriptorContext context, CultureInfo culture, object value )
		{
			string convertedString = null;

			// Get the ScaleRangeFillStyleDescriptor.
			ScaleRangeFillStyleDescriptor styleDescriptor = GetDescriptor( value );
			if ( styleDescriptor != null )
			{
				StringBuilder valueBuilder = new StringBuilder();
				valueBuilder.Append( Enum.GetName( typeof( ScaleRangeFillStyleType ), styleDescriptor.Type ) );
				switch ( styleDescriptor.Type )
				{
					case ScaleRangeFillStyleType.Solid:
						// ColorConverter writes a named colour as its name and any other colour as
						// comma-separated components. Only the component form is wrapped in
						// brackets, so the parser can count its tokens.
						string colorValue = TypeDescriptor.GetConverter( typeof( Color ) ).ConvertToString( styleDescriptor.SolidColor );
						if ( styleDescriptor.SolidColor.IsNamedColor )
						{
							valueBuilder.AppendFormat( culture, ": {0}", new object[] { colorValue } );
						}
						else
						{
							valueBuilder.AppendFormat( culture, ": {0}{1}{2}", new object[] { ColorGroupStartToken, colorValue, ColorGroupEndToken } );
						}
						break;
					case ScaleRangeFillStyleType.Gradient:
						TypeConverter tc = TypeDescriptor.GetConverter( typeof( Color ) );
						string minColorValue = tc.ConvertToString( styleDescriptor.MinimumColor );
						string maxColorValue = tc.ConvertToString( styleDescriptor.MaximumColor );
						if ( styleDescriptor.MinimumColor.IsNamedColor && styleDescriptor.MaximumColor.IsNamedColor )
						{
							// The gradient text is built as "Gradient: min, max, offset", with a
							// bracket group around each colour that is not a named colour. This
							// mirrors the token counts accepted by ConvertStringToGradient.
							valueBuilder.AppendFormat( culture, ": {0}{1} {2}{3} {4}", new object[] { minColorValue, GetListSeparator( culture ), maxColorValue, GetListSeparator( culture ), styleDescriptor.GradientOffset } );
						}
						else if ( styleDescriptor.MinimumColor.IsNamedColor && !styleDescriptor.MaximumColor.IsNamedColor )
						{
							valueBuilder.AppendFormat( culture, ": {0}{1} {2}{3}{4}{5} {6}", new object[] { minColorValue, GetListSeparator( culture ), ColorGroupStartToken, maxColorValue, ColorGroupEndToken, GetListSeparator( culture ), styleDescriptor.GradientOffset } );
						}
						else if ( !styleDescriptor.MinimumColor.IsNamedColor && styleDescriptor.MaximumColor.IsNamedColor )
						{
							valueBuilder.AppendFormat( culture, ": {0}{1}{2}{3} {4}{5} {6}", new object[] { ColorGroupStartToken, minColorValue, ColorGroupEndToken, GetListSeparator( culture ), maxColorValue, GetListSeparator( culture ), styleDescriptor.GradientOffset } );
						}
						else if ( !styleDescriptor.MinimumColor.IsNamedColor && !styleDescriptor.MaximumColor.IsNamedColor )
						{
							valueBuilder.AppendFormat( culture, ": {0}{1}{2}{3} {4}{5}{6}{7} {8}", new object[] { ColorGroupStartToken, minColorValue, ColorGroupEndToken, GetListSeparator( culture ), ColorGroupStartToken, maxColorValue, ColorGroupEndToken, GetListSeparator( culture ), styleDescriptor.GradientOffset } );
						}
						break;
					case ScaleRangeFillStyleType.FillStyle:
						string fillColorValue = TypeDescriptor.GetConverter( typeof( Color ) ).ConvertToString( styleDescriptor.FillStyleColor );
						if ( styleDescriptor.FillStyleColor.IsNamedColor )
						{
							// Written as "FillStyle: style, colour", with the colour bracketed
							// when it is not a named colour.
							valueBuilder.AppendFormat( culture, ": {0}{1} {2}", new object[] { styleDescriptor.FillStyle, GetListSeparator( culture ), fillColorValue } );
						}
						else
						{
							valueBuilder.AppendFormat( culture, ": {0}{1} {2}{3}{4}", new object[] { styleDescriptor.FillStyle, GetListSeparator( culture ), ColorGroupStartToken, fillColorValue, ColorGroupEndToken } );
						}
						break;
				}

				convertedString = valueBuilder.ToString();
			}

			return convertedString;
		}

		protected override InstanceDescriptor ConvertObjectToInstanceDescriptor( ITypeDescriptorContext context, CultureInfo culture, object value )
		{
			InstanceDescriptor instanceDescriptor = null;

			ScaleRangeFillStyleDescriptor styleDescriptor = GetDescriptor( value );
			if ( value != null )
			{
				switch ( styleDescriptor.Type )
				{
					case ScaleRangeFillStyleType.Solid:
						// Generated code calls the factory method with the matching name and
						// parameter types, so renaming CreateSolidStyle, CreateGradientStyle or
						// CreateStyleFromFillStyle breaks code that forms have already saved.
						instanceDescriptor = CreateStaticMethodDescriptor( "CreateSolidStyle", typeof( Color ), styleDescriptor.SolidColor );
						break;
					case ScaleRangeFillStyleType.Gradient:
						Type[] gradientTypes = new Type[] { typeof( Color ), typeof( Color ), typeof( double ) };
						object[] gradientParams = new object[] { styleDescriptor.MinimumColor, styleDescriptor.MaximumColor, styleDescriptor.GradientOffset };
						instanceDescriptor = CreateStaticMethodDescriptor( "CreateGradientStyle", gradientTypes, gradientParams );
						break;
					case ScaleRangeFillStyleType.FillStyle:
						Type[] fillTypes = new Type[] { typeof( FillStyle ), typeof( Color ) };
						object[] fillParams = new object[] { styleDescriptor.FillStyle, styleDescriptor.FillStyleColor };
						instanceDescriptor = CreateStaticMethodDescriptor( "CreateStyleFromFillStyle", fillTypes, fillParams );
						break;
				}
			}

			return instanceDescriptor;
		}

		/// <summary>
		/// A descriptor is found only when the value acts as an IServiceProvider that serves one.
		/// For any other value this returns null, and ConvertObjectToString then returns null.
		/// </summary>
		private static ScaleRangeFillStyleDescriptor GetDescriptor( object value )
		{
			ScaleRangeFillStyleDescriptor styleDescriptor = null;

			IServiceProvider serviceProvider = value as IServiceProvider;
			if ( serviceProvider != null )
			{
				styleDescriptor = serviceProvider.GetService( typeof( ScaleRangeFillStyleDescriptor ) ) as ScaleRangeFillStyleDescriptor;
			}

			return styleDescriptor;
		}
		#endregion
	}
	#endregion

	#region ScrollBarStyleConverter Class
	/// <summary>
	/// Provides the display string that is used for the <see cref="ScrollBarStyle"/> object. Also allows 
	/// conversion between strings and <see cref="ScrollBarStyle"/> objects.
	/// </summary>
	internal class ScrollBarStyleConverter : EnumObjectConverter
	{
		/// <summary>
		/// Gets the type associated with the converted value.
		/// </summary>
		/// <param name="context">The <see cref="ITypeDescriptorContext"/> that provides the format context.</param>
		/// <returns>A <see cref="Type"/> that represents the return type.</returns>
		protected override Type GetTargetType( ITypeDescriptorContext context )
		{
			return typeof( ScrollBarStyle );
		}
	}
	#endregion

	#region SelectionStyleConverter Class
	/// <summary>
	/// Provides the display string that is used for the <see cref="SelectionStyle"/> object. Also allows 
	/// conversion between strings and <see cref="SelectionStyle"/> objects.
	/// </summary>
	internal class SelectionStyleConverter : EnumObjectConverter
	{
		/// <summary>
		/// Gets the type associated with the converted value.
		/// </summary>
		/// <param name="context">The <see cref="ITypeDescriptorContext"/> that provides the format context.</param>
		/// <returns>A <see cref="Type"/> that represents the return type.</returns>
		protected override Type GetTargetType( ITypeDescriptorContext context )
		{
			return typeof( SelectionStyle );
		}
	}
	#endregion

	#region ShapeStyleConverter Class
	/// <summary>
	/// Provides the string value that should be used to display the given 
	/// <see cref="ShapeStyle"/> object.  Also allows conversion between 
	/// strings and <see cref="ShapeStyle"/> objects.
	/// </summary>
	internal class ShapeStyleConverter : FactoryObjectConverter
	{
		#region FactoryObjectConverter override
		protected override Type ObjectType
		{
			get { return typeof( ShapeStyle ); }
		}

		protected override object ConvertStringToObject( ITypeDescriptorContext context, CultureInfo culture, string value )
		{
			// Separate out the type name from the parameter list
			string typeName;
			string[] parameters;
			ParseStringValue( value, culture, out typeName, out parameters );

			object convertedObject = null;
			switch ( GetShapeStyleType( typeName ) )
			{
				// Arc and Line carry parameters. The other shapes map to shared static instances
				// and ignore any parameters given.
				case ShapeStyleType.Arc:
					convertedObject = ConvertStringToArcMode( culture, parameters );
					break;
				case ShapeStyleType.Asterisk:
					convertedObject = ShapeStyle.Asterisk;
					break;
				case ShapeStyleType.Diamond:
					convertedObject = ShapeStyle.Diamond;
					break;
				case ShapeStyleType.Line:
					convertedObject = ConvertStringToLineMode( culture, parameters );
					break;
				case ShapeStyleType.None:
					convertedObject = ShapeStyle.None;
					break;
				case ShapeStyleType.Oval:
					convertedObject = ShapeStyle.Oval;
					break;
				case ShapeStyleType.Rectangle:
					convertedObject = ShapeStyle.Rectangle;
					break;
				// Names that parse but are not listed here leave the result null.
				default:
					break;
			}

			return convertedObject;
		}

		protected override string ConvertObjectToString( ITypeDescriptorContext context, CultureInfo culture, object value )
		{
			string convertedString = null;

			// Get the ShapeStyleDescriptor.
			ShapeStyleDescriptor styleDescriptor = GetDescriptor( value );
			if ( styleDescriptor != null )
			{
				StringBuilder valueBuilder = new StringBuilder();
				valueBuilder.Append( Enum.GetName( typeof( ShapeStyleType ), styleDescriptor.Type ) );
				switch ( styleDescriptor.Type )
				{
					case ShapeStyleType.Arc:
						// Written as "Arc: start, sweep", which ConvertStringToArcMode reads back
						// in that order.
						valueBuilder.AppendFormat( culture, ": {0}{1} {2}", new object[] { styleDescriptor.Arc.StartAngle, GetListSeparator( culture ), styleDescriptor.Arc.SweepAngle } );
						break;
					case ShapeStyleType.Line:
						valueBuilder.AppendFormat( culture, ": {0}", new object[] { styleDescriptor.Angle } );
						break;
				}

				convertedString = valueBuilder.ToString();
			}

			return convertedString;
		}

		protected override InstanceDescriptor ConvertObjectToInstanceDescriptor( ITypeDescriptorContext context, CultureInfo culture, object value )
		{
			InstanceDescriptor instanceDescriptor = null;

			ShapeStyleDescriptor styleDescriptor = GetDescriptor( value );
			if ( value != null )
			{
				switch ( styleDescriptor.Type )
				{
					case ShapeStyleType.Arc:
						// The parameterless shapes are written as references to the static
						// members, so loaded forms reuse the shared instances.
						instanceDescriptor = CreateStaticMethodDescriptor( "CreateArc", typeof( Arc ), styleDescriptor.Arc );
						break;
					case ShapeStyleType.Asterisk:
						instanceDescriptor = CreateStaticMemberDescriptor( "Asterisk" );
						break;
					case ShapeStyleType.Diamond:
						instanceDescriptor = CreateStaticMemberDescriptor( "Diamond" );
						break;
					case ShapeStyleType.Line:
						instanceDescriptor = CreateStaticMethodDescriptor( "CreateLine", typeof( float ), styleDescriptor.Angle );
						break;
					case ShapeStyleType.None:
						instanceDescriptor = CreateStaticMemberDescriptor( "None" );
						break;
					case ShapeStyleType.Oval:
						instanceDescriptor = CreateStaticMemberDescriptor( "Oval" );
						break;
					case ShapeStyleType.Rectangle:
						instanceDescriptor = CreateStaticMemberDescriptor( "Rectangle" );
						break;
				}
			}

			return instanceDescriptor;
		}

		private static ShapeStyle ConvertStringToArcMode( CultureInfo culture, string[] parameters )
		{
			ShapeStyle style = null;

			// Fewer than two parameters yields null. Parameters beyond the second are ignored.
			if ( parameters != null && parameters.Length >= 2 )
			{
				// The first parameter is the start angle and the second the sweep angle, both
				// parsed as float with the given culture.
				style = ShapeStyle.CreateArc( new Arc( float.Parse( parameters[ 0 ], culture ), float.Parse( parameters[ 1 ], culture ) ) );
			}

			return style;
		}

		private static ShapeStyle ConvertStringToLineMode( CultureInfo culture, string[] parameters )
		{
			ShapeStyle style = null;

			// Only the first parameter, the angle, is read. Any further parameters are ignored.
			if ( parameters != null && parameters.Length >= 1 )
			{
				style = ShapeStyle.CreateLine( Single.Parse( parameters[ 0 ], culture ) );
			}

			return style;
		}

		private static ShapeStyleDescriptor GetDescriptor( object value )
		{
			ShapeStyleDescriptor styleDescriptor = null;

			IServiceProvider serviceProvider = value as IServiceProvider;
			if ( serviceProvider != null )
			{
				styleDescriptor = serviceProvider.GetService( typeof( ShapeStyleDescriptor ) ) as ShapeStyleDescriptor;
			}

			return styleDescriptor;
		}

		private static ShapeStyleType GetShapeStyleType( string value )
		{
			try
			{
				// Case is ignored. An unknown name is reported as NotSupported, matching the fill
				// style converter.
				return ( ShapeStyleType )Enum.Parse( typeof( ShapeStyleType ), value, true );
			}
			catch ( ArgumentException )
			{
				throw BaseExceptionBuilder.NotSupported();
			}
		}
		#endregion
	}
	#endregion
}
