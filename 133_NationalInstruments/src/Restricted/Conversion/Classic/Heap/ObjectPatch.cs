using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Core;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace NationalInstruments.Restricted.Conversion.Classic.Heap
{
    /// <summary>
    /// Describes a patch of an object by a referenced heap object.
    /// </summary>
    internal abstract class ObjectPatch
    {
        /// <summary>
        /// Creates a new <see cref="ObjectPatch"/> from a target object, the id of the binary heap object, and a message log for errors.
        /// </summary>
        protected ObjectPatch(object targetObject, int uid, CoreEventLog errorLog)
        {
            // A patch records where a heap object reference must be written once the object with
            // this id has been read.
            TargetObject = targetObject;
            Uid = uid;
            ErrorLog = errorLog;
        }

        protected object TargetObject { get; }
        internal int Uid { get; }
        protected CoreEventLog ErrorLog { get; }

        /// <summary>
        /// Attempts to apply the patch to the object.
        /// </summary>
        internal abstract void Patch(BasicObject referencedObject);

        /// <summary>
        /// Performs any error reporting or handling in the case that the patch fails.
        /// </summary>
        internal abstract void PatchError();
    }

    /// <summary>
    /// Patches a single property of the target by setting it through reflection to the referenced
    /// object.
    /// </summary>
    internal class ScalarPropertyPatch : ObjectPatch
    {
        internal ScalarPropertyPatch(object targetObject, PropertyInfo propertyInfo, int uid, CoreEventLog errorLog)
            : base(targetObject, uid, errorLog)
        {
            PropertyInfo = propertyInfo;
        }

        private PropertyInfo PropertyInfo { get; }

        internal override void Patch(BasicObject referencedObject)
        {
            // The property must be writable and accept a BasicObject, or reflection throws here.
            PropertyInfo.SetValue(TargetObject, referencedObject);
        }

        internal override void PatchError()
        {
            ConversionLogHelpers.WriteConversionParsingError(ErrorLog, string.Format(CultureInfo.InvariantCulture, "Failed to patch property {0} of object {1} with object id {2}.", PropertyInfo.Name, TargetObject.GetType().Name, Uid));
        }
    }

    /// <summary>
    /// Patches one slot of a list; the index must already exist in the list, because assigning
    /// through the indexer does not grow it.
    /// </summary>
    internal class ListPropertyPatch : ObjectPatch
    {
        internal ListPropertyPatch(object targetObject, IList list, int index, int uid, CoreEventLog errorLog)
            : base(targetObject, uid, errorLog)
        {
            List = list;
            Index = index;
        }

        private IList List { get; }

        private int Index { get; }

        internal override void Patch(BasicObject referencedObject)
        {
            List[Index] = referencedObject;
        }

        internal override void PatchError()
        {
            ConversionLogHelpers.WriteConversionParsingError(ErrorLog, string.Format(CultureInfo.InvariantCulture, "Failed to patch list element index {0} of object {1} with object id {2}", Index, TargetObject.GetType().Name, Uid));
        }
    }
}
