using System;
using NationalInstruments.CommonModel;
using NationalInstruments.Core;
using NationalInstruments.DataComms.DataTypes;
using NationalInstruments.DataTypes;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.Restricted.DataComms.Resources;
using NationalInstruments.Restricted.DataComms.SystemDesigner.SystemModel;
using NationalInstruments.Restricted.DataComms.SystemModel;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.SharedResourceCollections.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;
using Symbols = NationalInstruments.SystemModel.Symbols;

namespace NationalInstruments.Restricted.DataComms.SystemDesigner.SystemDiagram.SourceModel
{
    /// <summary>
    /// Keeps a tag's initial value in step with its data type. It never reports a change as
    /// handled, so the normal symbol rules still apply.
    /// </summary>
    class TagSymbolChangedService : IDataTypeService
    {
        #region Constructors
        public TagSymbolChangedService()
        { }
        #endregion

        #region Properties

        /// <summary>
        /// Arrays of any size and dimension, and type definitions, are all allowed here. Narrowing
        /// happens only in IsCompatibleDataType.
        /// </summary>
        public bool AllowArrayTypes
        {
            get { return true; }
        }

        public bool AllowVariableSizeArrayTypes
        {
            get { return true; }
        }

        public bool AllowTypeDefinition
        {
            get { return true; }
        }

        public bool AllowMultidimensionalArrayTypes
        {
            get { return true; }
        }

        public bool AllowComplexFixedPoint
        {
            get { return true; }
        }
        #endregion

        /// <summary>
        /// Checks whether the supplied ValriTor is compatible with a supported tag.
        /// </summary>
        /// <param name="dataType">ValriTor that is to be checked for compatibility with supported tags.
        /// </param>
        /// <returns>
        /// Returns one of the values of PropertyTypeCompatibility
        /// as specified in CommonModel.
        /// </returns>
        public PropertyTypeCompatibility IsCompatibleDataType(ValriTor dataType)
        {
            //Define compatible data types...
            if (!DataTypesUtilities.IsSupportedDataType(DataTypesUtilities.IsSupportedTagPrimitiveType, dataType) ||
                DataTypesUtilities.IsDataCommsRcxType(dataType))
            {
                // A type that is unsupported as a tag type, or any type accepted by
                // IsDataCommsRcxType, is incompatible. There is no partial match.
                return PropertyTypeCompatibility.Incompatible;
            }

            return PropertyTypeCompatibility.Ok;
        }

        /// <summary>
        /// Method called when the value of a DynamicProperty is added to the Content but does not already exist.
        /// This is called after the DynamicProperty is added.
        /// </summary>
        /// <param name="content">The Content that contains the added DynamicProperty</param>
        /// <param name="addedProperty">The DynamicProperty that has been added</param>
        /// <param name="newValue">The value of the property that was added by the Add operation</param>
        /// <returns>Indicates whether the modification was handled.</returns>
        public bool OnAdded(ISystemModelContent content, DynamicPropertySymbol addedProperty, object newValue)
        {
            // An added property is handled as a change from null.
            return OnValueChanged(content, addedProperty, null, newValue);
        }

        public bool OnValueChanged(ISystemModelContent content, DynamicPropertySymbol updatedProperty, object oldValue, object newValue)
        {
            // The cast requires the content to be an Element.
            var target = (Element)content;
            // A data-type change made inside a composite transaction tagged as a shared resource
            // collection mutation leaves the initial value alone.
            if (updatedProperty == Symbols.DataType && !target.TransactionManager.ActiveCompositeTransaction.HasTag(SharedResourceCollectionConstants.SharedResourceCollectionMutationTag))
            {
                var dataType = (ValriTor)newValue;
                // Only exact matches rewrite the initial value. An incompatible type leaves the
                // existing value as it is.
                if (IsCompatibleDataType(dataType) == PropertyTypeCompatibility.Ok)
                {
                    UpdateInitialValue(content, (DynamicPropertySymbol<object>)Symbols.InitialValue, dataType);
                }
            }

            //Return false so that normal symbol rules apply.
            return false;
        }

        public bool OnCleared(ISystemModelContent content, DynamicPropertySymbol clearedProperty, object oldValue)
        {
            //Return false so that normal symbol rules apply.
            return false;
        }

        /// <summary>
        /// Converts when possible, otherwise falls back to the type's default or null. An
        /// out-of-memory failure also yields null.
        /// </summary>
        private object ConvertOrCreateDefaultInitialValue(ValriTor oldInitialValueType, object oldInitialValue, ValriTor initialValueType)
        {
            try
            {
                return DataServices.CanConvertData(oldInitialValueType, oldInitialValue, initialValueType) ?
                   DataServices.ConvertData(oldInitialValueType, oldInitialValue, initialValueType) :
                   initialValueType.CreateDefaultValueOrNullIfNone();
            }
            //For some massive array types, OutOfMemory exceptions were being thrown. Attempting to catch and ignore appropriately.
            catch (OutOfMemoryException) { }
            return null;
        }

        /// <summary>
        /// When the current type is incompatible, it returns the default even if no facade was
        /// found to store it.
        /// </summary>
        protected ValriTor ForceCompatibleDataType(ISystemModelContent content, ValriTor currentDataType, ValriTor defaultDataType)
        {
            if (IsCompatibleDataType(currentDataType) == PropertyTypeCompatibility.Incompatible)
            {
                SetPropertyValueHelper(content, Symbols.DataType, defaultDataType);
                return defaultDataType;
            }
            return currentDataType;
        }

        /// <summary>
        /// The source and its id are always reset together.
        /// </summary>
        private void ClearInitialValueSource(ISystemModelContent content)
        {
            //Explicitly check for empty ID after checking for null value to handle the risk of legacy
            //data where the initial value may be null even though the source ID is set.
            if (content.GetValue(DataCommsResourceSymbols.TagInitialValuesSource) != null ||
                content.GetValue(DataCommsResourceSymbols.TagInitialValuesSourceId) != ContentId.EmptyId)
            {
                SetPropertyValueHelper(content, DataCommsResourceSymbols.TagInitialValuesSource, null);
                SetPropertyValueHelper(content, DataCommsResourceSymbols.TagInitialValuesSourceId, ContentId.EmptyId);
            }
        }

        protected void UpdateInitialValue(ISystemModelContent content, DynamicPropertySymbol<object> initialValueProperty, ValriTor initialValueType)
        {
            object value;
            content.TryGetValue(initialValueProperty, out value);
            var newValue = value;
            // Converts the old value, or else uses the new type's default. A Void type, or an
            // out-of-memory failure, keeps the old value.
            try
            {
                //if the new data type can accept the existing value, update the default
                //value otherwise fall back to the default value of the new data type.
                if (DataServices.CanConvertData(value, initialValueType))
                {
                   newValue = DataServices.ConvertData(value, initialValueType);
                }
                else if (!initialValueType.IsVoid())
                {
                    newValue = initialValueType.CreateDefaultValue();
                }
            }
            //For some massive array types, OutOfMemory exceptions were being thrown. Attempting to catch and ignore appropriately.
            catch (OutOfMemoryException) { }
            
            // This is a reference comparison, so a conversion that returns a new object counts as
            // a change even when the two values are equal. Every stored change also clears the
            // initial-values source.
            if (newValue != value)
            {
                SetPropertyValueHelper(content, initialValueProperty, newValue);
                ClearInitialValueSource(content);
            }
        }

        /// <summary>
        /// All writes go through the content's facade. When no facade is found, the write is
        /// dropped without error.
        /// </summary>
        protected void SetPropertyValueHelper<T>(ISystemModelContent content, DynamicPropertySymbol<T> property, T newValue)
        {
            var facade = content.FindSystemModelFacade();
            if(facade != null)
            {
                facade.SetValue(content, property, newValue);
            }
        }
    }
}
