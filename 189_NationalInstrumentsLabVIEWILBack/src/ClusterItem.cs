/*
 * Defines a model element that stores a CLR type for a named item under a parent element, and
 * rejects a null parent, a null type or an empty name.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.LabVIEW.ILBackEndCompiler.Model
{
    public class ClusterItem : Element
    {
        public ClusterItem(Element parent, string name, Type clusterType)
            : base(parent, name, null)
        {
            // These checks run only after the base constructor has already received parent and
            // name, so the base sees them unchecked.
            Verifier.VerifyArgumentIsNotNull(parent, "parent");
            Verifier.VerifyArgumentIsNotNull(clusterType, "clusterType");
            Verifier.VerifyArgumentIsNotNullOrEmpty(name, "name");

            ClusterType = clusterType;
        }

        [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "This may be used in the future")]
        internal Type ClusterType { get; private set; }
    }
}
