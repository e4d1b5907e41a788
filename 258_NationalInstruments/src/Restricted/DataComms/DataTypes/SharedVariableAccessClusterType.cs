using NationalInstruments.DataTypes;
using NationalInstruments.Core;

namespace NationalInstruments.Restricted.DataComms.DataTypes
{
    static class SharedVariableAccessClusterType
    {
        /// <summary>
        /// The access cluster represents the access privileges of an object represented by a Tag Refnum.
        /// </summary>
        /// <remarks>
        /// Read Access and Write Access fields, each a UInt8 enumeration of Allowed, Required and the third member.
        /// </remarks>
        private static ValriTor BuildAccessType(string thirdMember)
        {
            var memberEnumDefinition = PFTypes.UInt8;
            // Member order fixes the values: Allowed is 0, Required is 1 and the third member is
            // 2.
            var enumStringMembers = new [] { "Allowed".NotLocalized(), "Required".NotLocalized(), thirdMember };
            var accessEnum = memberEnumDefinition.MakeEnumeration(enumStringMembers);

            var accessClusterBuilder = PFTypes.Factory.DefineCluster();
            // Both fields share the one enumeration type.
            accessClusterBuilder.DefineField(accessEnum, "Read Access".NotLocalized());
            accessClusterBuilder.DefineField(accessEnum, "Write Access".NotLocalized());

            return accessClusterBuilder.CreateType();
        }

        /// <summary>
        /// Gets access cluster nodetype used in Open nodes
        /// </summary>
        public static ValriTor AccessOpenNodeType
        {
            get { return _accessOpenNodetype; }
        }

        /// <summary>
        /// Gets access cluster nodetype used in Search nodes
        /// </summary>
        public static ValriTor AccessSearchNodeType
        {
            get { return _accessSearchNodetype; }
        }

        /// <summary>
        /// The open and search clusters differ only in the third enum member, None versus Denied.
        /// Each is built once, when the class is first used.
        /// </summary>
        private static readonly ValriTor _accessOpenNodetype = BuildAccessType("None".NotLocalized());
        private static readonly ValriTor _accessSearchNodetype = BuildAccessType("Denied".NotLocalized());
    }
}
