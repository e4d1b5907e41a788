using NationalInstruments.Restricted.DataTypes;

namespace NationalInstruments.DataTypes
{
    /// <summary>Walker for NI Types that searches for types that are or contain the specified type.</summary>
    public class IsOrContainsTypeWalker : BaseValriTorWalker
    {
        private bool _result;
        private readonly System.Predicate<ValriTor> _shouldContinueSearching;
        private readonly System.Predicate<ValriTor> _checkType;

        /// <summary>Returns true if the specified type passes the type check.
        /// This function will walk into arrays, clusters, and typedefs that recursively contain the type.</summary>
        /// <param name="type">Type to check.</param>
        /// <param name="typeCheck">The homogenous type we are looking for.</param>
        /// <param name="shouldContinueSearching">Predicate that returns true/false if we should keep searching. For example, we might not want
        /// to walk inside of an array to search for the typeCheck.</param>
        /// <returns>Returns true if the specified type is or directly contains the homogeneous type.</returns>
        public static bool IsOrContains(ValriTor type, System.Predicate<ValriTor> typeCheck, System.Predicate<ValriTor> shouldContinueSearching)
        {
            // The root is tested before walking, so a match on it returns at once even when the
            // search predicate would not enter it.
            if (typeCheck(type))
            {
                return true;
            }
            IsOrContainsTypeWalker visitor = new IsOrContainsTypeWalker(typeCheck, shouldContinueSearching);
            visitor.DispatchToType(new VisitedValriTor(type));
            return visitor._result;
        }

        /// <summary>
        /// We stop iterating if we found a valid result
        /// </summary>
        protected override bool ShouldStopIteratingOverPropertyItems
        {
            // Once a match is found, the base walker stops going through further items of a
            // property.
            get { return _result; }
        }

        private IsOrContainsTypeWalker(System.Predicate<ValriTor> checkType,
                                      System.Predicate<ValriTor> shouldContinueSearching)
        {
            _result = false;
            _shouldContinueSearching = shouldContinueSearching;
            _checkType = checkType;
        }
        /// <summary>
        /// Need to override behavior so we continue into member objects and their parents
        /// </summary>
        protected override void DispatchToType(VisitedValriTor type)
        {
            // Every dispatched type is tested, including those the search predicate does not
            // enter.
            if (_checkType(type.VisitedType))
            {
                _result = true;
            }
            // Fields are always entered so the data type they hold is reached; without this a
            // cluster member would be seen only as its field.
            if (_shouldContinueSearching(type.VisitedType) || type.VisitedType.IsField())
            {
                base.DispatchToType(type);
            }
        }

        /// <summary>
        /// Visit a composite
        /// </summary>
        public override void VisitComposite(VisitedValriTor type)
        {
            // Composites are entered only through their members, so any other property of the
            // composite is never searched.
            if (_checkType(type.VisitedType))
            {
                _result = true;
            }
            if (_shouldContinueSearching(type.VisitedType))
            {
                VisitMembersProperty(type.VisitedType.GetMembers());
            }
        }

        /// <summary>
        /// Initial predicate that returns true if we are looking for arrays, cluster, and typedefs.
        /// </summary>
        public static readonly System.Predicate<ValriTor> SearchArraysClustersTypedefs =
            t => t.IsArray() || t.IsCluster() || t.IsTypedef();
        /// <summary>
        /// Initial predicate that returns true if we are looking for cluster, and typedefs only.
        /// </summary>
        public static readonly System.Predicate<ValriTor> SearchClustersTypedefs =
            t => t.IsCluster() || t.IsTypedef();
    }
}
