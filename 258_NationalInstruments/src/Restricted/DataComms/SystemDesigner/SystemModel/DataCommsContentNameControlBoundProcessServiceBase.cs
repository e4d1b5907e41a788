using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.DataComms.DataTypes;
using NationalInstruments.DataComms.SystemDesigner.SystemDiagram;
using NationalInstruments.DataTypes;
using NationalInstruments.Restricted.DataComms.SystemDesigner.SystemDiagram;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SystemModel.Envoys;

namespace NationalInstruments.Restricted.DataComms.SystemDesigner.SystemModel
{
    /// <summary>
    /// Base implementation for single resource types which have a data type defined in the
    /// attached model element.
    /// </summary>
    abstract class DataCommsContentNameControlBoundProcessServiceBase : ProcessBackedEnvoyService, IDataCommsContentNameControlService
    {
        /// <summary>
        /// The default weight of this nugget.
        /// </summary>
        public const double DefaultWeight = 0.5;

        #region DataCommsContentNameControlBaseService Implementation
        /// <summary>
        /// Gets the Resource Category of the Resource Associated with the owner Envoy and whose name matches the supplied name. 
        /// This value will display as the first part of the Name Control's auto-complete option string.
        /// </summary>
        /// <param name="resourceName">The name of the potentially associated resource</param>
        /// <returns>The resource category or empty if the resourceName does not match this resource.</returns>
        public abstract string GetResourceCategory(string resourceName);

        /// <summary>
        /// Gets the resource name of associated Resource from the supplied udr class. 
        /// An empty string implies this Resource does not match the udr class.
        /// </summary>
        /// <param name="udrClass">The udr class associated with the Resource owned by the Envoy</param>
        /// <returns>The name of the Resource if the udr class matches or empty if not.</returns>
        protected abstract string GetResourceNameImpl(string udrClass);

        /// <summary>
        /// Gets the data type of the associated Resource owned by the Envoy.
        /// </summary>
        /// <returns>The associated resource's data type or Void if this Resource does not own one.</returns>
        protected abstract ValriTor GetResourceDataTypeImpl();
        #endregion

        #region IDataCommsContentNameControlService Members

        /// <summary>
        /// Defines the weight of this service.
        /// </summary>
        public virtual double Weight
        {
            // Every service built on this base reports 0.5 unless a subclass overrides Weight.
            get { return DefaultWeight; }
        }

        /// <summary>
        /// Returns the name of the associated Resource exposed by the Envoy that matches the
        /// provided parameters or Empty.
        /// </summary>
        /// <param name="shape"> The shape associated with the client Envoy</param>
        /// <param name="elementType"> The element type for array resources</param>
        /// <returns>The name of the Resource or Empty if no Resource matches the parameters provided</returns>
        public virtual string GetResourceName(string udrClass, IEnumerable<ValriTor> includedInterfaces, IEnumerable<ValriTor> excludedInterfaces, ShapeInfo shape, ValriTor elementType)
        {
            // Every non-match in this method returns null, including a missing Content.
            if (Content == null) { return null; }

            // A null or empty name from the subclass means the udr class does not apply, and the
            // lookup stops here.
            var resourceName = GetResourceNameImpl(udrClass);

            if(string.IsNullOrEmpty(resourceName)){ return null; }

            //Check all of the interfaces to be included.  The Resource's data type only matches if ALL are supported by it's
            //data type
            if(!includedInterfaces.All(iface=>GetResourceDataTypeImpl().GetReferenceInterfaces().Any(impl=>impl.IsOrImplements(iface)))) { return null; }

            //Check all of the interfaces to be excluded.  The Resource's data type does not match
            //if ANY are supported by it's data type
            if(excludedInterfaces.Any(iface=>GetResourceDataTypeImpl().GetReferenceInterfaces().Any(impl=>impl.IsOrImplements(iface)))) { return null; }

            // This element type drives both the element-type check and the shape checks below.
            // Subclasses may narrow it from the full data type.
            ValriTor resourceElementType = GetElementDataType();

            //An element type of UnSet is valid wildcard.   If the element types don't match, this service is not appropriate
            //
            //The only exception to the element type match is if the resource element type is an array
            //in which case we strip away its array level of indirection and check the underlying
            //data types.
            if(!elementType.IsUnset())
            {
                // An exact match passes. Failing that, an array resource passes when its element
                // type equals the requested one, so an array of T matches a request for T.
                if(resourceElementType.Equals(elementType)==false)
                {
                    if(!resourceElementType.IsArray() || !resourceElementType.GetElementType().Equals(elementType))
                    {
                        return null;
                    }
                }
            }

            //we can't use the generic ShapeUtilities here because we don't have the data type completely loaded
            if(!shape.Auto)
            {
                // An auto shape skips every shape check. Otherwise the resource must be an array
                // exactly when the shape is.
                if(shape.IsArray)
                {
                    if (!resourceElementType.IsArray())
                    {
                        return null;
                    }

                    // An ArraySize of 0 accepts any array. A non-zero size needs a fixed-size
                    // array of that one-dimensional size, so size 4 rejects both a variable-size
                    // array and a fixed array of 8.
                    if (shape.ArraySize != 0 && (!resourceElementType.IsFixedSizeArray() || resourceElementType.GetOneDimFixedSize() != shape.ArraySize))
                    {
                        return null;
                    }
                }
                else if(resourceElementType.IsArray())
                {
                    // A scalar shape rejects every array resource.
                    return null;
                }
            }

            return resourceName;
        }


        /// <summary>
        /// Reads Content without a null check, so callers must check it first, as
        /// CurrentResourceName does.
        /// </summary>
        protected string GetPrefixedNameOfContent
        {
            get
            {
                var prefixedName = Content.AliasName;
                // Inside the project's own envoy manager the plain alias is used. Any other
                // manager gets the user-visible relative dependency name, which carries a prefix.
                if(AssociatedEnvoy.EnvoyManager != AssociatedEnvoy.Project)
                {
                    //this fake resource lives in the global library, so we'll create
                    //and add the prefix to its name
                    prefixedName = AssociatedEnvoy.MakeRelativeDependencyName().ToUserVisibleString();
                }

                return prefixedName;
            }
        }

        /// <summary>
        /// Gets the target for dependency tracking when a resource with a specified resource name is being used.
        /// </summary>
        /// <param name="resourceName">The name being applied to the Resource</param>
        /// <returns>The qualified name of the dependency target for the provided resource name. Empty if no match.</returns>
        public virtual QualifiedName GetResourceDependencyTarget(string resourceName)
        {
            // The match ignores case, so "Tag1" and "tag1" give the same target. The target is
            // parsed from the caller's spelling.
            if (Content != null &&
               string.Equals(CurrentResourceName, resourceName, System.StringComparison.OrdinalIgnoreCase))
            {
                return QualifiedName.Parse(resourceName);
            }

            return QualifiedName.Empty;
        }


        /// <summary>
        /// Gets the name of a resource for a given dependency target that is using it.
        /// </summary>
        /// <param name="dependencyTarget">The <see cref="QualifiedName"/> of the target of a tracked dependency.</param>
        /// <returns>The name of the resource being used by the target, or <c>null</c> if a resource with the
        /// specified dependency target is not being managed by this service.</returns>
        public virtual string GetResourceName(QualifiedName dependencyTarget)
        {
            // Compares the last segment of the target with the unprefixed alias, using
            // case-sensitive equality. It returns the current name, which may be prefixed.
            if (Content != null && Content.AliasName == dependencyTarget.Last)
            {
                return CurrentResourceName;
            }
            return null;
        }

        /// <summary>
        /// Gets the data type of a resource with a specified resource name that is managed by the service.
        /// </summary>
        /// <param name="resourceName">The name being applied to the Resource</param>
        /// <returns>The data type of the resource, or <c>Unset</c> if a resource
        /// with the specified name is not being managed by this service.</returns>
        public ValriTor GetResourceDataType(string resourceName)
        {
            // Uses the same case-insensitive name match as GetResourceDependencyTarget. A miss
            // returns Unset rather than Void.
            if (Content != null &&
               string.Equals(CurrentResourceName, resourceName, System.StringComparison.OrdinalIgnoreCase))
            {
                return GetResourceDataTypeImpl();
            }

            return ValriTor.Unset;
        }

        #endregion

        /// <summary>
        /// Gets the current resource name, or null if there is no content.
        /// </summary>
        protected virtual string CurrentResourceName
        {
            get
            {
                return Content == null ? null : GetPrefixedNameOfContent;
            }
        }

        /// <summary>
        /// Gets the element type of this resource. This is meant to be overridden in child classes
        /// that return an appropriate simpler model than just the generic Data Type.
        /// Appropriate means returning the data type of a single element. This Base Class
        /// returns the Data Type of the Envoy's Content.
        /// </summary>
        protected virtual ValriTor GetElementDataType()
        {
            // The base class uses the content's whole data type as its element type.
            return Content.GetValue(NationalInstruments.SystemModel.Symbols.DataType);
        }
    }
}
