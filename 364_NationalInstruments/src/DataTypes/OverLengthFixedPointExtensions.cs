namespace NationalInstruments.DataTypes
{
    // Written new (no part declares it): 309's type definition messages name the fixed-point type that is too long, as
    // the improperly formed types check (VerifyImproperlyFormedTypesWalker) finds it.

    /// <summary>
    /// Finds the fixed-point types in a type whose word length (integer and fraction bits) is more than 64 bits.
    /// </summary>
    public static class OverLengthFixedPointExtensions
    {
        /// <summary>
        /// Gets the first fixed-point type in <paramref name="type"/> (itself, a cluster's members, an array's elements)
        /// whose word length is more than 64 bits.
        /// </summary>
        /// <param name="type">The type to look in.</param>
        /// <returns>The fixed-point type, or null when there is none.</returns>
        public static ValriTor GetFirstOverLengthFixedPointType(this ValriTor type)
        {
            return FirstOverLengthFixedPointWalker.Find(type);
        }

        private sealed class FirstOverLengthFixedPointWalker : BaseValriTorWalker
        {
            private ValriTor _found;

            public static ValriTor Find(ValriTor type)
            {
                var walker = new FirstOverLengthFixedPointWalker();
                walker.DispatchToType(new VisitedValriTor(type));
                return walker._found;
            }

            public override void VisitComposite(VisitedValriTor type)
            {
                if (type.VisitedType.IsCluster())
                {
                    VisitMembersProperty(type.VisitedType.GetMembers());
                }
            }

            public override void VisitSignedFixedPoint(VisitedValriTor type) => Check(type.VisitedType);

            public override void VisitSignedComplexFixedPoint(VisitedValriTor type) => Check(type.VisitedType);

            public override void VisitUnsignedFixedPoint(VisitedValriTor type) => Check(type.VisitedType);

            public override void VisitUnsignedComplexFixedPoint(VisitedValriTor type) => Check(type.VisitedType);

            public override void VisitBigFixedPoint(VisitedValriTor type) => Check(type.VisitedType);

            public override void VisitBigComplexFixedPoint(VisitedValriTor type) => Check(type.VisitedType);

            private void Check(ValriTor type)
            {
                if (_found == null && type.GetLeft() + type.GetRight() > 64)
                {
                    _found = type;
                }
            }
        }
    }
}
