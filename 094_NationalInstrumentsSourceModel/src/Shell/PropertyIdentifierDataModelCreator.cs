using NationalInstruments.SourceModel.Modeling.Proxy;
using System.Collections.Generic;
using System;
using System.ComponentModel;
using System.Linq;

namespace NationalInstruments.SourceModel.Shell
{
    /// <summary>
    /// AttemptToCreate checks the selection and the property type. Subclasses only construct the
    /// model.
    /// </summary>
    public abstract class PropertyIdentifierDataModelCreator
    {
        /// <summary>
        /// Protected Function for creating an PropertyIdentifierDataModel for a ribbon tab
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "Property", Justification = "TODO")]
        protected abstract PropertyIdentifierDataModel ConstructDataModel(IEnumerable<XamlElement> models, PropertyIdentifier property, Type propertyType, bool startTransaction);


        /// <summary>
        /// Function for creating an PropertyIdentifierDataModel for a ribbon tab
        /// </summary>
        public PropertyIdentifierDataModel AttemptToCreate(IEnumerable<XamlElement> models, PropertyIdentifier property, bool startTransaction)
        {
            // No handler.
            return AttemptToCreate(models, property, null, startTransaction);
        }

        /// <summary>
        /// PropertyIdentifierDataModel Creator used to Attempt to create a PropertyIdentifierDataModel for a ribbon tab
        /// </summary>
        public PropertyIdentifierDataModel AttemptToCreate(IEnumerable<XamlElement> models, PropertyIdentifier property)
        {
            // No handler, and transactions are started.
            return AttemptToCreate(models, property, null, true);
        }

        /// <summary>
        /// PropertyIdentifierDataModel Creator used to Attempt to create a PropertyIdentifierDataModel for a ribbon tab
        /// </summary>
        public PropertyIdentifierDataModel AttemptToCreate(IEnumerable<XamlElement> models, PropertyIdentifier property, PropertyChangedEventHandler handler)
        {
            return AttemptToCreate(models, property, handler, true);
        }

        /// <summary>
        /// PropertyIdentifierDataModel Creator used to Attempt to create a PropertyIdentifierDataModel for a ribbon tab
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "Property", Justification = "TODO")]
        public virtual PropertyIdentifierDataModel AttemptToCreate(IEnumerable<XamlElement> models,
            PropertyIdentifier property, PropertyChangedEventHandler handler, bool startTransaction)
        {
            // A null or empty selection yields null rather than a data model, so callers must
            // handle null. models is enumerated several times.
            if (models == null || !models.Any())
            {
                return null;
            }

            Type propertytype = IdentifyPropertyTypeOnAllModels(models, property);
            // null when any model lacks the property or the models disagree on its type.
            if (propertytype == null)
            {
                return null;
            }
            PropertyIdentifierDataModel pidm = ConstructDataModel(models, property, propertytype, startTransaction);

            // If handler is not null, when the property is changed, call that appropriate function
            if (handler != null)
            {
                // Subscribes to the data model's own notifications (IsMixed, Value, DistinctValues
                // and any derived names), not to the elements.
                pidm.PropertyChanged += handler;
            }

            return pidm;
        }

        /// <summary>
        /// function to check if the  model and property and type exist.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "Property", Justification = "TODO")]
        protected virtual Type IdentifyPropertyTypeOnAllModels(IEnumerable<XamlElement> models, PropertyIdentifier property)
        {
            // Types are compared by reference. A base type and a derived type count as different:
            // for example Double on every model gives Double, but Double and String give null.
            Type type = null;

            foreach (var model in models)
            {
                if (!model.PropertyExists(property))
                {
                    // One model without the property ends the scan with null.
                    type = null;
                    break;
                }
                var localType = model.GetPropertyType(property);
                if (type == null)
                {
                    // The first model's type becomes the one all others must match.
                    type = localType;
                    continue;
                }
                if (type != localType)
                {
                    type = null;
                    break;
                }
            }
            return type;
        }
    }
}
