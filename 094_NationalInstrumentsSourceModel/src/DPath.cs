using NationalInstruments.SourceModel.Modeling;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Similar to W3C's XPath 1.0, allows one to query for elements contained by a root element.
    /// Should only be parsed by a proper parser (Like <see cref="XmlDPathParser"/>.
    /// </summary>
    public class DPath
    {
        /// <summary>
        /// A path is a linked list: the first step plus the remaining path, which is null when this
        /// is the last step.
        /// </summary>
        private DPathStep _first;
        private DPath _rest;
        private bool _isAbsolutePath;

        /// <summary>
        /// Builds a path out of its constituent parts.
        /// </summary>
        /// <param name="isAbsolutePath">True if the path is an absolute path or not.
        /// The following two paths are the same, both are absolute: "/a/b/c" and "descendant-or-self::node()/child::a/child::b/child:;c"
        /// As long as it isn't an absolute path, the context node is used to begin the path as if with self-or-descendant.</param>
        /// <param name="firstStep">The first step in the path expression.</param>
        /// <param name="restOfPath">All of the remaining steps.</param>
        public DPath(bool isAbsolutePath, DPathStep firstStep, DPath restOfPath)
        {
            _isAbsolutePath = isAbsolutePath;
            _first = firstStep;
            _rest = restOfPath;
        }

        /// <summary>
        /// Builds a path out of a list of steps.
        /// </summary>
        /// <param name="isAbsolutePath">True if the path is an absolute path or not.
        /// The following two paths are the same, both are absolute: "/a/b/c" and "descendant-or-self::node()/child::a/child::b/child:;c"
        /// As long as it isn't an absolute path, the context node is used to begin the path as if with self-or-descendant.</param>
        /// <param name="steps">The steps of this path, in order.</param>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists", Justification = "TODO")]
        public DPath(bool isAbsolutePath, List<DPathStep> steps)
        {
            // An empty list throws from First(). The tail is always built as a relative path, so
            // only the head carries the absolute flag.
            _first = steps.First();
            if (steps.Count > 1)
            {
                _rest = new DPath(false, steps.Skip(1).ToList());
            }
            else
            {
                _rest = null;
            }

            _isAbsolutePath = isAbsolutePath;
        }

        /// <summary>
        /// Returns a flag indicating whether or not this path points from the root of the context element (True by default).
        /// </summary>
        public bool IsAbsolutePath
        {
            get { return _isAbsolutePath; }
        }
              
        /// <summary>
        /// Returns all of the elements that match this path, using an appropriate element as input.
        /// </summary>
        /// <param name="contextElement">The element that serves as the root node for this expression.</param>
        /// <returns>All of the matching nodes.</returns>
        public IEnumerable<Element> Matches(Element contextElement)
        {
            if (IsAbsolutePath)
            {
                // Absolute paths restart from the last element of GetSelfAndAncestors, whatever
                // element was passed in.
                contextElement = contextElement.GetSelfAndAncestors().Last();
            }

            // Evaluated lazily through yield. Each match of the first step feeds the rest of the
            // path separately, so the same element can be yielded more than once when matches
            // overlap, for example after descendant steps.
            foreach (var match in _first.Matches(contextElement))
            {
                if (_rest != null)
                {
                    foreach (var otherMatch in _rest.Matches(match))
                    {
                        yield return otherMatch;
                    }
                }
                else
                {
                    yield return match;
                }
            }
        }

        /// <summary>
        /// Returns a human-readable representation of the DPath expression.
        /// </summary>
        /// <returns>A string representation of the path expression.</returns>
        public override string ToString()
        {
            var stringBuilder = new StringBuilder();
            if (IsAbsolutePath)
            {
                // Example: an absolute path with steps a and b prints as "/a/b".
                stringBuilder.Append("/");
            }

            stringBuilder.Append(_first.ToString());

            if (_rest != null)
            {
                stringBuilder.Append("/");
                stringBuilder.Append(_rest.ToString());
            }

            return stringBuilder.ToString();
        }

        /// <summary>
        /// Parses a string expression into a usable DPath object.
        /// </summary>
        /// <param name="path">Approximately any XPath 1.0 expression is a valid <see cref="DPath"/>.</param>
        /// <returns>A DPath object, if successful.</returns>
        public static DPath Parse(string path)
        {
            return LocationPathParser.ParseLocationPath(path);
        }

        /// <summary>
        /// Creates a path that can be easily used to query for the "to" portion of a diagram node.
        /// </summary>
        /// <param name="from">The element that will be the context node for the expression.</param>
        /// <param name="to">The element to be found starting at the <code>from</code>element.</param>
        /// <returns>A DPath from the first element to the second.</returns>
        public static DPath CreatePathBetweenElements(Element from, Element to)
        {
            // Example: for the tree R > X > Y > T with from under R > X > Z, the common ancestor
            // is X and the path is "ancestor::X/Y/T" in type names. Steps match by type name only,
            // so same-typed siblings match too.
            var commonAncestor = from.GetCommonAncestor(to);
            if (commonAncestor == null)
            {
                throw new ArgumentException("Given elements must have a common ancestor.");
            }

            List<DPathStep> sequence = new List<DPathStep>();
            DPathStep first = new DPathStep { Axis = DPathStepAxis.Ancestor, IsStrongType = true, TypeName = commonAncestor.GetType().Name };
            sequence.Add(first);
            // Self and ancestors of to are taken up to the common ancestor and reversed into
            // top-down order; when to is the common ancestor, only the first step remains.
            var elemseq = to.GetSelfAndAncestors().TakeWhile(e => e != commonAncestor).Reverse();
            sequence.AddRange(elemseq.Select(el => new DPathStep { Axis = DPathStepAxis.Child, IsStrongType = true, TypeName = el.GetType().Name }));
            var path = new DPath(false, sequence);
            return path;
        }
    }
}
