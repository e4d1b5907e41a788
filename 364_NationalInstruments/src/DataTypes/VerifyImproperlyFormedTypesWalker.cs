using System.Linq;

namespace NationalInstruments.DataTypes
{
    /// <summary>
    /// Walks a type through its typedefs, attributes, array elements and cluster fields, and collects the improperly
    /// formed types it holds (<see cref="ImproperlyFormedTypes"/>): void, and clusters made up of void and no data
    /// values. Classes and interfaces are not walked into.
    /// </summary>
    internal sealed class VerifyImproperlyFormedTypesWalker : BaseValriTorWalker
    {
        private ImproperlyFormedTypes _found;

        private VerifyImproperlyFormedTypesWalker()
        {
        }

        /// <summary>
        /// Returns the improperly formed types that the type is or contains.
        /// </summary>
        public static ImproperlyFormedTypes Check(ValriTor type)
        {
            var walker = new VerifyImproperlyFormedTypesWalker();
            walker.DispatchToType(new VisitedValriTor(type));
            return walker._found;
        }

        /// <inheritdoc/>
        public override void VisitVoid(VisitedValriTor type)
        {
            _found |= ImproperlyFormedTypes.Void;
        }

        /// <inheritdoc/>
        public override void VisitComposite(VisitedValriTor type)
        {
            if (!type.VisitedType.IsCluster())
            {
                return;
            }
            if (CarriesNoData(type.VisitedType))
            {
                _found |= ImproperlyFormedTypes.EmptyCluster;
            }
            VisitMembersProperty(type.VisitedType.GetMembers());
        }

        /// <summary>
        /// Whether the type holds no data values: void, or a cluster whose fields all hold none (a cluster without
        /// fields too).
        /// </summary>
        public override void VisitVariableArray(VisitedValriTor type)
        {
            CheckArray(type.VisitedType);
            base.VisitVariableArray(type);
        }

        public override void VisitSizedArray(VisitedValriTor type)
        {
            CheckArray(type.VisitedType);
            base.VisitSizedArray(type);
        }

        public override void VisitSignedFixedPoint(VisitedValriTor type) => CheckFixedPoint(type.VisitedType);

        public override void VisitSignedComplexFixedPoint(VisitedValriTor type) => CheckFixedPoint(type.VisitedType);

        public override void VisitUnsignedFixedPoint(VisitedValriTor type) => CheckFixedPoint(type.VisitedType);

        public override void VisitUnsignedComplexFixedPoint(VisitedValriTor type) => CheckFixedPoint(type.VisitedType);

        public override void VisitBigFixedPoint(VisitedValriTor type) => CheckFixedPoint(type.VisitedType);

        public override void VisitBigComplexFixedPoint(VisitedValriTor type) => CheckFixedPoint(type.VisitedType);

        private void CheckArray(ValriTor arrayType)
        {
            var elementType = arrayType.GetElementType();
            if (!elementType.IsVoid() && CarriesNoData(elementType))
            {
                _found |= ImproperlyFormedTypes.EmptyArray;
            }
        }

        private void CheckFixedPoint(ValriTor type)
        {
            if (type.GetLeft() + type.GetRight() > 64)
            {
                _found |= ImproperlyFormedTypes.OverLengthFixedPoint;
            }
        }

        private static bool CarriesNoData(ValriTor type)
        {
            return type.IsVoid() || (type.IsCluster() && type.GetFields().All(field => CarriesNoData(field.GetDataType())));
        }
    }
}
