/*
 * Provides a base for CodeDom serializers that hands both serialization and deserialization to
 * whatever CodeDomSerializer the design-time serialization manager returns for the type a subclass
 * reports through ObjectType. Deserialize and Serialize each find that serializer through
 * GetBaseSerializer and return null when the manager is null or yields no CodeDomSerializer.
 * SerializeDoubleValueExpression writes the two infinities as references to double's static fields
 * and sends every other value to the base class's SerializeToExpression.
 */
using System;
using System.ComponentModel.Design.Serialization;
using System.CodeDom;

namespace NationalInstruments.Internal.Design
{
    internal abstract class AbstractCodeDomSerializer : CodeDomSerializer
    {
        #region Public Methods

        /// <summary>
        /// Returns null rather than throwing when no serializer can be found, so callers must
        /// accept a null result.
        /// </summary>
        public override object Deserialize(IDesignerSerializationManager manager, object codeObject)
        {
            object obj = null;

            CodeDomSerializer baseSerializer = GetBaseSerializer(manager);
            if (baseSerializer != null)
            {
                obj = baseSerializer.Deserialize(manager, codeObject);
            }

            return obj;
        }

        public override object Serialize(IDesignerSerializationManager manager, object value)
        {
            object obj = null;

            CodeDomSerializer baseSerializer = GetBaseSerializer(manager);
            if (baseSerializer != null)
            {
                obj = baseSerializer.Serialize(manager, value);
            }

            return obj;
        }

        #endregion

        #region Private/Protected Methods

        /// <summary>
        /// Builds a Type.Field reference expression; for example, typeof(double) with
        /// "NegativeInfinity" yields the expression double.NegativeInfinity.
        /// </summary>
        protected static CodeFieldReferenceExpression SerializeStaticFieldExpression(IDesignerSerializationManager manager, Type type, string fieldName)
        {
            CodeTypeReferenceExpression typeReference = new CodeTypeReferenceExpression(type);
            return new CodeFieldReferenceExpression((CodeExpression)typeReference, fieldName);
        }

        protected CodeExpression SerializeDoubleValueExpression(IDesignerSerializationManager manager, double value)
        {
            CodeExpression valueExpression = null;
            // Only the two infinities are special-cased; NaN and all finite values, such as 3.5,
            // fall through to SerializeToExpression.
            if (double.IsNegativeInfinity(value))
            {
                valueExpression = SerializeStaticFieldExpression(manager, typeof(double), "NegativeInfinity");
            }
            else if (double.IsPositiveInfinity(value))
            {
                valueExpression = SerializeStaticFieldExpression(manager, typeof(double), "PositiveInfinity");
            }
            else
            {
                valueExpression = base.SerializeToExpression(manager, value);
            }

            return valueExpression;
        }

        private CodeDomSerializer GetBaseSerializer(IDesignerSerializationManager manager)
        {
            CodeDomSerializer baseSerializer = null;

            if (manager != null)
            {
                // The lookup is keyed on ObjectType, so each subclass must return the type whose
                // registered serializer should do the work; a result that is not a
                // CodeDomSerializer also becomes null through the cast.
                baseSerializer = manager.GetSerializer(this.ObjectType, typeof(CodeDomSerializer)) as CodeDomSerializer;
            }

            return baseSerializer;
        }

        protected abstract Type ObjectType
        {
            get;
        }

        #endregion
    }
}
