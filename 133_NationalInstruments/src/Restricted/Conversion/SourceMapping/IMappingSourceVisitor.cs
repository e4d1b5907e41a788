using NationalInstruments.Conversion.SourceMapping;

namespace NationalInstruments.Restricted.Conversion.SourceMapping
{
    /// <summary>
    /// Defines the interface for a visitor that a <see cref="MappingSource"/> can use to
    /// perform an action.
    /// </summary>
    interface IMappingSourceVisitor
    { 
        /// <summary>
        /// Visits an <see cref="ExpressNodeSource"/>.
        /// </summary>
        void VisitExpressNodeSource(ExpressNodeSource expressNodeSource);

        /// <summary>
        /// Visits a <see cref="FilePathSource"/>.
        /// </summary>
        void VisitFilePathSource(FilePathSource filePathSource);

        /// <summary>
        /// Visits a <see cref="FileQualifiedNameSource"/>.
        /// </summary>
        void VisitFileQualifiedNameSource(FileQualifiedNameSource fileQualifiedNameSource);

        /// <summary>
        /// Visits a <see cref="RefnumEventSource"/>.
        /// </summary>
        void VisitRefnumEventSource(RefnumEventSource refnumEventSource);

        /// <summary>
        /// Visits a <see cref="RefnumEventParameterSource"/>.
        /// </summary>
        void VisitRefnumEventParameterSource(RefnumEventParameterSource refnumEventParameterSource);

        /// <summary>
        /// Visits a <see cref="RefnumMethodSource"/>.
        /// </summary>
        void VisitRefnumMethodSource(RefnumMethodSource refnumMethodSource);

        /// <summary>
        /// Visits a <see cref="RefnumTypeSource"/>.
        /// </summary>
        void VisitRefnumTypeSource(RefnumTypeSource refnumTypeSource);

        /// <summary>
        /// Visits a <see cref="RefnumPropertySource"/>.
        /// </summary>
        void VisitRefnumPropertySource(RefnumPropertySource refnumPropertySource);

        /// <summary>
        /// Visits a <see cref="PrimitiveIdSource"/>.
        /// </summary>
        void VisitPrimitiveIdSource(PrimitiveIdSource primitiveIdSource);

        /// <summary>
        /// Visits a <see cref="ClassMemberNameSource"/>.
        /// </summary>
        void VisitClassMemberNameSource(ClassMemberNameSource classMemberNameSource);

        /// <summary>
        /// Visits a <see cref="ClassPathSource"/>.
        /// </summary>
        void VisitClassPathSource(ClassPathSource classPathSource);

        /// <summary>
        /// Visits a <see cref="ClassQualifiedNameSource"/>.
        /// </summary>
        void VisitClassQualifiedNameSource(ClassQualifiedNameSource classQualifiedNameSource);
    }
}
