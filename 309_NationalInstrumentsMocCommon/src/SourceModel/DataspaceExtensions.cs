using System;
using NationalInstruments.DataTypes;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.Restricted.MocCommon.SourceModel;

namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    /// defines extension methods for the Dataspace class
    /// </summary>
    public static class DataspaceExtensions
    {
        /// <summary>
        /// Creates an IEditDataspace from the dataspace.
        /// </summary>
        /// <param name="dataspace">the dataspace to wrap</param>
        /// <returns>the edit dataspace</returns>
        public static IEditDataspace ToEditDataspace(this IDataspace dataspace)
        {
            return dataspace.ToEditDataspace(null);
        }

        /// <summary>
        /// Wraps a dataspace as an IEditDataspace
        /// </summary>
        /// <param name="dataspace">the dataspace to wrap</param>
        /// <param name="viEditDataspace">The edit dataspace passed to the wrapper of a native dataspace.</param>
        /// <returns>the edit dataspace</returns>
        public static IEditDataspace ToEditDataspace(this IDataspace dataspace, IEditDataspace viEditDataspace)
        {
            IEditDataspace editDataspace;
            // A native dataspace is wrapped together with the given edit dataspace; any other
            // dataspace gets a plain wrapper, and the extra argument is ignored.
            INativeDataspace nativeDataspace = dataspace as INativeDataspace;
            if (nativeDataspace != null)
            {
                // support native dataspaces
                editDataspace = new NativeDataspaceWrapper(nativeDataspace, viEditDataspace);
            }
            else
            {
                // wrap all other dataspaces
                editDataspace = new DataspaceWrapper(dataspace);
            }
            return editDataspace;
        }

        /// <summary>
        /// Copies all IEditDataspace properties from source to destination for any properties where the source type can convert
        /// to the destination type (using ValriTor.Convert functionality)
        /// </summary>
        /// <param name="destination">The dataspace to receive the properties</param>
        /// <param name="source">The dataspace that contains the properties to copy</param>
        public static void CopyMatchingFrom(this IDataspace destination, IEditDataspace source)
        {
            // convert destination to an IEditDataspace
            if (destination != null && source != null)
            {
                // The source is handed to the wrapper so a native destination can use it as its
                // companion edit dataspace.
                CopyMatchingFrom(destination.ToEditDataspace(source), source);
            }
        }

        /// <summary>
        /// Copies all IEditDataspace properties from source to destination for any properties where the source type can convert
        /// to the destination type (using ValriTor.Convert functionality)
        /// </summary>
        /// <param name="destination">The dataspace to receive the properties</param>
        /// <param name="source">The dataspace that contains the properties to copy</param>
        public static void CopyMatchingFrom(this IEditDataspace destination, IDataspace source)
        {
            // convert source to an IEditDataspace
            if (destination != null && source != null)
            {
                // The destination is handed to the source's wrapper, mirroring the overload above.
                CopyMatchingFrom(destination, source.ToEditDataspace(destination));
            }
        }

        /// <summary>
        /// Copies all IDataspace properties from source to destination for any properties where the source type can convert
        /// to the destination type (using ValriTor.Convert functionality)
        /// </summary>
        /// <param name="destination">The dataspace to receive the properties</param>
        /// <param name="source">The dataspace that contains the properties to copy</param>
        public static void CopyMatchingFrom(this IDataspace destination, IDataspace source)
        {
            if (destination != null && source != null)
            {
                // Both sides are wrapped without a companion edit dataspace.
                CopyMatchingFrom(destination.ToEditDataspace(), source.ToEditDataspace());
            }
        }
        
        /// <summary>
        /// Copies all IEditDataspace properties from source to destination for any properties where the source type can convert
        /// to the destination type (using ValriTor.Convert functionality)
        /// </summary>
        /// <param name="destination">The dataspace to receive the properties</param>
        /// <param name="source">The dataspace that contains the properties to copy</param>
        public static void CopyMatchingFrom(this IEditDataspace destination, IEditDataspace source)
        {
            if (destination != null && source != null)
            {
                // Only the destination's property names are visited, so source properties with no
                // matching destination name are never copied.
                foreach (string propertyName in destination.PropertyNames)
                {
                    ValriTor sourceType = source.GetPropertyType(propertyName);
                    // An unset source type means the source lacks this property, and the
                    // destination value is left unchanged.
                    if (!sourceType.IsUnset())
                    {
                        ValriTor destinationType = destination.GetPropertyType(propertyName);
                        object value = source.GetPropertyValue(propertyName);
                        // A property whose conversion or assignment throws ArgumentException or
                        // OutOfMemoryException is skipped silently, and copying continues with the
                        // next name.
                        try
                        {
                            // Types that differ only by modifiers are treated as equal, and the
                            // value is passed through without conversion.
                            if (!sourceType.EqualsWithoutModifiers(destinationType))
                            {
                                value = DataServices.ConvertData(value, destinationType);
                            }

                            // A null value after conversion is replaced by the destination type's
                            // default, but only when the source type accepts null as its default
                            // value.
                            if (value == null && sourceType.IsNullAcceptableAsDefaultValue())
                            {
                                value = destinationType.CreateDefaultValue();
                            }

                            destination.SetPropertyValue(propertyName, value);
                        }
                        catch (ArgumentException)
                        {
                        }
                        catch (OutOfMemoryException)
                        {
                        }
                    }
                }
            }
        }
    }
}
