using System.Xml.Linq;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.LabVIEW.CoreRuntime.Internal.XPathEvaluator
{
    //An xpath expression compiles certain types of xpath expressions
    //We don't implement the whole library here as this is a fairly small set of routines.
    [SuppressMessage("Microsoft.Design", "CA1040:AvoidEmptyInterfaces", Justification = "Port code")]
    abstract class XPathExpression
    {
        /// <summary>
        /// Evaluates against any node or attribute and returns a result whose shape depends on the
        /// expression kind.
        /// </summary>
        public abstract XPathResult Evaluate(XObject node);
    }
}
