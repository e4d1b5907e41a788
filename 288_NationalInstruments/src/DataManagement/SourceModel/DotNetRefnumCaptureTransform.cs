/*
 * Turns .NET refnum types within a captured data type into the generic refnum type: ReplaceType
 * hands ReplaceCore to the type's own replacement routine, which applies it to the type and, going
 * by that routine's name, to the internals of named types.
 */
using NationalInstruments.DataTypes;
using System.ComponentModel.Composition;


namespace NationalInstruments.DataManagement.SourceModel
{
    /// <summary>
    /// Converts .Net Refnum types to generic refnum types
    /// so that the Storage engine can save them.
    /// </summary>
    #pragma warning disable CS0618 // Type or member is obsolete
    [Export(typeof(IDataCaptureTypeTransform))]
    #pragma warning restore CS0618 // Type or member is obsolete
    internal class DotNetRefnumCaptureTransform : IDataCaptureTypeTransform
    {
        /// <inheritdoc />
        #pragma warning disable CS0618 // Type or member is obsolete
        public ValriTor ReplaceType(ValriTor type)
        #pragma warning restore CS0618 // Type or member is obsolete
        {
            return type.ReplaceTypeWithTypeIncludingInternalsOfNamedTypes(ReplaceCore);
        }

        /// <summary>
        /// Maps one type at a time: a .NET refnum becomes the generic refnum, and any other type is
        /// returned as is, so it stays unchanged.
        /// </summary>
        private ValriTor ReplaceCore(ValriTor type)
        {
            #pragma warning disable CS0618 // Type or member is obsolete
            if (DotNetValriTorHelper.IsDotNetRefnum(type))
            #pragma warning restore CS0618 // Type or member is obsolete
            {
                return PFTypes.GenericRefnum;
            }

            return type;
        }
    }
}
