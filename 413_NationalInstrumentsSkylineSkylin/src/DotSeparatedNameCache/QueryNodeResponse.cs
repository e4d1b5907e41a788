/*
 * Pairs the names a node query matched with the name tree built for them; Node is null when a
 * wildcard query matches nothing.
 */
using System.Collections.Generic;

namespace NationalInstruments.Skyline.SkylineUtilities.DotSeparatedNameCache
{
    public class QueryNodeResponse<T>
    {
        public List<string> Names { get; private set; }
        public NameNode<T> Node { get; private set; }

        public QueryNodeResponse(List<string> names, NameNode<T> node)
        {
            Names = names;
            Node = node;
        }    
    }
}
