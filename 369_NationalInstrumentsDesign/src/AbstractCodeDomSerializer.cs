/*
 * Delegates CodeDOM serialization and deserialization to the serializer that the design-time
 * manager has registered for the type a subclass names in ObjectType. It passes that serializer's
 * result straight back, or null when there is no manager or no matching serializer. It also gives
 * subclasses helpers for building expressions: a reference to a static field, and a double
 * expression that writes the two infinities as references to double.NegativeInfinity and
 * double.PositiveInfinity and hands every other value to SerializeToExpression.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.ComponentModel.Design.Serialization;
using System.CodeDom;

namespace NationalInstruments.Design
{
	/// <summary>
	/// Summary description for AbstractCodeDomSerializer.
	/// </summary>
	internal abstract class AbstractCodeDomSerializer : CodeDomSerializer
	{
		/// <summary>
		/// Type used as the lookup key in GetBaseSerializer, so it decides which registered
		/// serializer receives every Serialize and Deserialize call.
		/// </summary>
		protected abstract Type ObjectType
		{
			get;
		}

		public override object Deserialize(IDesignerSerializationManager manager, object codeObject)
		{
			// Stays null when no base serializer is found, so callers must accept a null result.
			object obj =  null;
			CodeDomSerializer baseSerializer = GetBaseSerializer(manager);
			if(baseSerializer != null)
				obj = baseSerializer.Deserialize(manager, codeObject);
			return obj;
		}
		
		public override object Serialize(IDesignerSerializationManager manager, object value)
		{
			object serializedValue = null;
			//this is handled by the standard serializer
			CodeDomSerializer baseSerializer = GetBaseSerializer(manager);
			if (baseSerializer != null)
			{
				serializedValue = baseSerializer.Serialize(manager, value);
			}
			
			return serializedValue;
		}

		protected CodeFieldReferenceExpression SerializeStaticFieldExpression(IDesignerSerializationManager manager, Type type, string fieldName)
		{
			// Builds the expression Type.Field, for example double.PositiveInfinity, from the type
			// and the field name.
			CodeTypeReferenceExpression typeExpression = new CodeTypeReferenceExpression(type);
			return new CodeFieldReferenceExpression(typeExpression, fieldName);
		}

		protected CodeExpression SerializeDoubleValueExpression(IDesignerSerializationManager manager, double value)
		{
			CodeExpression result = null;
			// C# has no numeric literal for infinity, so the infinities are written as field
			// references; NaN and all finite values take the last branch.
			if (double.IsNegativeInfinity(value))
			{
				result = SerializeStaticFieldExpression(manager, typeof(double), "NegativeInfinity");
			}
			else if (double.IsPositiveInfinity(value))
			{
				result = SerializeStaticFieldExpression(manager, typeof(double), "PositiveInfinity");
			}
			else
			{
				result = SerializeToExpression(manager, value);
			}
			return result;
		}
		
		private CodeDomSerializer GetBaseSerializer(IDesignerSerializationManager manager)
		{
			CodeDomSerializer serializer = null;
			if (manager != null)
			{
				// Null when the manager has nothing for ObjectType or returns an object that is
				// not a CodeDomSerializer.
				serializer = manager.GetSerializer(ObjectType, typeof(CodeDomSerializer)) as CodeDomSerializer;
			}
			return serializer;
		}
	}
}
