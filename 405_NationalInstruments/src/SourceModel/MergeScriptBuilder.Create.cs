using System.Collections.Generic;
using NationalInstruments.Composition;

namespace NationalInstruments.SourceModel
{
    // Written new: the builder of a script of given elements, the form its callers (copying a control or loop, a
    // palette's content, the data items of an old project) make it in.
    public partial class MergeScriptBuilder
    {
        /// <summary>
        /// Creates a builder of a script that holds the elements, in their order.
        /// </summary>
        /// <param name="elements">The elements.</param>
        /// <param name="host">The composition host of the elements.</param>
        /// <returns>The builder.</returns>
        public static MergeScriptBuilder Create(IEnumerable<Element> elements, ICompositionHost host)
        {
            var builder = new MergeScriptBuilder(host);
            builder.AddElements(elements);
            return builder;
        }
    }
}
