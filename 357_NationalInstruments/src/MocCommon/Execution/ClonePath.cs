using NationalInstruments.Core;
using NationalInstruments.SourceModel.Envoys;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Text;

namespace NationalInstruments.MocCommon.Execution
{
    /// <summary>
    /// Locates a clone in a clone tree.
    /// </summary>
    [DebuggerDisplay("{DebuggerDisplay}")]
    public sealed class ClonePath : IEquatable<ClonePath>
    {
        #region Constructor

        /// <summary>
        /// Creates a new <see cref="ClonePath"/>.
        /// </summary>
        /// <param name="element"> The elements of the clone tree used to locate the clone. Rule to create a valid path element:
        ///   - A master path element should be <see cref="NonReentrantPathElement"/>.
        ///   - If the clone is the same as its master, it should be <see cref="StatelessClonePathElement"/> with CloneNumber=0 and <see cref="StatefulClonePathElement"/> with CallersCallingConnectorId=NationalInstruments.Core.ContentId.EmptyId, CloneNumber=0.
        ///   - Otherwise, it should be  <see cref="StatelessClonePathElement"/> with CloneNumber is not zero or <see cref="StatefulClonePathElement"/> with CallersCallingConnectorId is not NationalInstruments.Core.ContentId.EmptyId.
        /// </param>
        public ClonePath(ClonePathElement element)
        {
            _elements = new List<ClonePathElement>();
            _elements.Add(element);
        }

        /// <summary>
        /// Creates a new clone path.
        /// </summary>
        /// <param name="path">The elements of the clone tree used to locate the clone. Rule to create a valid path element:
        ///   - A master path element should be <see cref="NonReentrantPathElement"/>.
        ///   - If the clone is the same as its master, it should be <see cref="StatelessClonePathElement"/> with CloneNumber=0 and <see cref="StatefulClonePathElement"/> with CallersCallingConnectorId=NationalInstruments.Core.ContentId.EmptyId, CloneNumber=0.
        ///   - Otherwise, it should be  <see cref="StatelessClonePathElement"/> with CloneNumber is not zero or <see cref="StatefulClonePathElement"/> with CallersCallingConnectorId is not NationalInstruments.Core.ContentId.EmptyId.
        /// </param>
        public ClonePath(IEnumerable<ClonePathElement> path)
        {
            _elements = new List<ClonePathElement>(path);
        }

        /// <summary>
        /// Creates a new <see cref="ClonePath"/>.
        /// </summary>
        /// <param name="parentPath"> Parent path of this one.</param>
        /// <param name="childElement">Path element for this child.  Rule to create a valid path element:
        ///   - A master path element should be <see cref="NonReentrantPathElement"/>.
        ///   - If the clone is the same as its master, it should be <see cref="StatelessClonePathElement"/> with CloneNumber=0 and <see cref="StatefulClonePathElement"/> with CallersCallingConnectorId=NationalInstruments.Core.ContentId.EmptyId, CloneNumber=0.
        ///   - Otherwise, it should be  <see cref="StatelessClonePathElement"/> with CloneNumber is not zero or <see cref="StatefulClonePathElement"/> with CallersCallingConnectorId is not NationalInstruments.Core.ContentId.EmptyId.
        /// </param>
        private ClonePath(ClonePath parentPath, ClonePathElement childElement)
        {
            if (childElement.IsRootElement())
            {
                _elements = new List<ClonePathElement>()
                {
                    childElement
                };
            }
            else
            {
                _elements = new List<ClonePathElement>(parentPath._elements);
                _elements.Add(childElement);
            }
        }

        #endregion Constructor

        #region Methods

        /// <summary>
        /// Returns a new clone path corresponding to the path specified by a child node.
        /// </summary>
        /// <param name="child">Path element for this child.  Rule to create a valid path element:
        ///   - A master path element should be <see cref="NonReentrantPathElement"/>.
        ///   - If the clone is the same as its master, it should be <see cref="StatelessClonePathElement"/> with CloneNumber=0 and <see cref="StatefulClonePathElement"/> with CallersCallingConnectorId=NationalInstruments.Core.ContentId.EmptyId, CloneNumber=0.
        ///   - Otherwise, it should be  <see cref="StatelessClonePathElement"/> with CloneNumber is not zero or <see cref="StatefulClonePathElement"/> with CallersCallingConnectorId is not NationalInstruments.Core.ContentId.EmptyId.
        /// </param>
        /// <returns></returns>
        public ClonePath CreateChildPath(ClonePathElement child)
        {
            return new ClonePath(this, child);
        }

        #endregion Methods

        #region IEquatable<ClonePath> Members

        /// <summary>
        /// Indicates whether the current object is equal to another object of the same type.
        /// </summary>
        /// <returns>
        /// true if the current object is equal to the <paramref name="other"/> parameter; otherwise, false.
        /// </returns>
        /// <param name="other">An object to compare with this object.</param>
        public bool Equals(ClonePath other)
        {
            // Any path whose last element is a root element equals the master. For example, the
            // paths [A] and [B] with both ending in roots compare equal here, even though
            // SequenceEqual would not.
            if (other.IsUsingMaster())
            {
                return this.IsUsingMaster();
            }

            return _elements.SequenceEqual(other._elements);
        }

        /// <summary>
        /// Compares this <see cref="ClonePath"/> with a series of path elements to determine,
        /// if they are equal.
        /// </summary>
        /// <param name="clonePathElements">The path elements to compare.</param>
        /// <returns>True if they're equal.</returns>
        public bool Equals(IEnumerable<ClonePathElement> clonePathElements)
        {
            // A master path equals null, an empty sequence, or any sequence ending in a root
            // element; otherwise the elements must match in order.
            if (this.IsUsingMaster())
            {
                if(clonePathElements == null)
                {
                    return true;
                }

                if (!clonePathElements.Any())
                {
                    return true;
                }

                if(clonePathElements.Last().IsRootElement())
                {
                    return true;
                }
            }

            return _elements.SequenceEqual(clonePathElements);
        }

        /// <summary>
        /// Determines whether the specified <see cref="T:System.Object" /> is equal to the current <see cref="T:ClonePath" />.
        /// </summary>
        /// <param name="obj">The <see cref="T:System.Object" /> to compare with the current <see cref="T:ClonePath" />.</param>
        /// <returns>
        ///   <c>true</c> if the specified <see cref="T:System.Object" /> is equal to the current <see cref="T:ClonePath" />; otherwise, <c>false</c>.
        /// </returns>
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj))
            {
                return false;
            }

            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            if (obj.GetType() != GetType())
            {
                return false;
            }

            return Equals((ClonePath)obj);
        }

        /// <summary>
        /// Serves as the default hash function.
        /// </summary>
        /// <returns>
        /// A hash code for the current object.
        /// </returns>
        public override int GetHashCode()
        {
            // Folds each element's hash in path order, so the same elements in another order give
            // a different hash. For an element hash h1 then h2 the result is (h1*397)^h2, wrapping
            // on overflow. Paths that both count as master compare equal and share one hash.
            if (this.IsUsingMaster())
            {
                return 0;
            }

            var hashCode = 0;

            foreach (var element in _elements)
            {
                hashCode = (hashCode * 397) ^ element.GetHashCode();
            }

            return hashCode;
        }

        /// <summary>
        /// Implements the == operator.
        /// </summary>
        /// <param name="left">The left-hand side of the operator.</param>
        /// <param name="right">The right-hand side of the operator.</param>
        /// <returns></returns>
        public static bool operator ==(ClonePath left, ClonePath right)
        {
            // A null left is the master, so it equals any right path that is itself the master.
            if (!ReferenceEquals(left, null))
            {
                return left.Equals(right);
            }

            // Throws if right is also null, because IsUsingMaster is called on a null reference.
            return right.IsUsingMaster();
        }

        /// <summary>
        /// Implements the == operator.
        /// </summary>
        /// <param name="left">The left-hand side of the operator.</param>
        /// <param name="right">The right-hand side of the operator.</param>
        /// <returns></returns>
        public static bool operator ==(ClonePath left, IEnumerable<ClonePathElement> right)
        {
            if (!ReferenceEquals(left, null))
            {
                return left.Equals(right);
            }

            // Copies the sequence once, so that Last is only called on a list that is not empty.
            var elements = right?.ToList();

            return elements == null || elements.Count == 0 || elements.Last().IsRootElement();
        }

        /// <summary>
        /// Implements the != operator.
        /// </summary>
        /// <param name="left">The left-hand side of the operator.</param>
        /// <param name="right">The right-hand side of the operator.</param>
        /// <returns></returns>
        public static bool operator !=(ClonePath left, ClonePath right)
        {
            return !(left == right);
        }

        /// <summary>
        /// Implements the != operator.
        /// </summary>
        /// <param name="left">The left-hand side of the operator.</param>
        /// <param name="right">The right-hand side of the operator.</param>
        /// <returns></returns>
        public static bool operator !=(ClonePath left, IEnumerable<ClonePathElement> right)
        {
            return !(left == right);
        }

        #endregion IEquatable<ClonePath> Members

        #region properties

        private readonly List<ClonePathElement> _elements;

        /// <summary>
        /// Path of the clone.
        /// </summary>
        public ReadOnlyCollection<ClonePathElement> Path => _elements.AsReadOnly();

        /// <summary>
        /// Defines the path that indicates a master clone.
        /// </summary>
        public static ClonePath Master => null;

        #endregion properties

        #region Object Members

        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
        /// <returns>
        /// A string that represents the current object.
        /// </returns>
        public override string ToString()
        {
            // Throws when the path is empty; a path built by these constructors always holds at
            // least one element.
            var builder = new StringBuilder(Path.First().Envoy.Name.Last);

            // The first element is always the master, so we can skip it.
            Path.Skip(1).ForEach((element) => builder.AppendFormat(CultureInfo.CurrentCulture, ":>{0}", element.ToString()));

            return builder.ToString();
        }

        private string DebuggerDisplay
        {
            get
            {
                string result = "ClonePath: ";
                var lastElement = Path.Last();

                // These checks are not exclusive; a stateless element with clone number zero shows
                // both "Master" and "Stateless".
                if (lastElement.IsRootElement())
                {
                    result += "Master";
                }

                if (lastElement is StatelessClonePathElement)
                {
                    result += string.Format(CultureInfo.CurrentCulture, "Stateless with {0} elements.", Path.Count);
                }

                if (lastElement is StatefulClonePathElement)
                {
                    result += string.Format(CultureInfo.CurrentCulture, "Stateful with {0} elements.", Path.Count);
                }

                return result;
            }
        }

        #endregion Object Members
    }

    /// <summary>
    /// Element of a <see cref="ClonePath"/>.
    /// </summary>
    public abstract class ClonePathElement : IEquatable<ClonePathElement>
    {
        /// <summary>
        /// Determines if this <see cref="ClonePathElement"/> refers to a root element.
        /// </summary>
        /// <returns>
        /// <c>true</c> if this is a root element; otherwise, <c>false</c>.
        /// </returns>
        public abstract bool IsRootElement();

        /// <summary>
        /// Creates a new instance of the <see cref="ClonePathElement"/> class.
        /// </summary>
        /// <param name="envoy">Envoy this <see cref="ClonePathElement"/>
        /// is referring to.</param>
        protected ClonePathElement(Envoy envoy)
        {
            Envoy = envoy;
        }

        /// <summary>
        /// Envoy this <see cref="ClonePathElement"/> is
        /// referring to.
        /// </summary>
        public Envoy Envoy { get; private set; }

        #region Equatable Members

        /// <summary>
        /// Determines if the current <see cref="ClonePathElement"/> corresponds to the
        /// same node and call point as the current <see cref="ClonePathElement"/>.
        /// </summary>
        /// <param name="other">An object to compare with this object.</param>
        /// <returns></returns>
        public virtual bool Equals(ClonePathElement other)
        {
            if (ReferenceEquals(null, other))
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return object.Equals(Envoy, other.Envoy);
        }

        /// <summary>
        /// Determines whether the specified <see cref="T:System.Object" /> is equal to the current <see cref="T:ClonePath" />.
        /// </summary>
        /// <param name="obj">The <see cref="T:System.Object" /> to compare with the current <see cref="ClonePathElement" />.</param>
        /// <returns>
        ///   <c>true</c> if the specified <see cref="T:System.Object" /> is equal to the current <see cref="T:ClonePath" />; otherwise, <c>false</c>.
        /// </returns>
        public override bool Equals(object obj)
        {
            return Equals(obj as ClonePathElement);
        }

        /// <summary>
        /// The == operator which uses value equality.
        /// </summary>
        /// <param name="left">The left parameter.</param>
        /// <param name="right">The right parameter.</param>
        /// <returns></returns>
        public static bool operator ==(ClonePathElement left, ClonePathElement right)
        {
            if (!ReferenceEquals(left, null))
            {
                return left.Equals(right);
            }

            // Two nulls are equal; a null left and a non-null right are not.
            return ReferenceEquals(right, null);
        }

        /// <summary>
        /// The != operator which uses value equality.
        /// </summary>
        /// <param name="left">The left parameter.</param>
        /// <param name="right">The right parameter.</param>
        /// <returns></returns>
        public static bool operator !=(ClonePathElement left, ClonePathElement right)
        {
            return !(left == right);
        }

        /// <summary>
        /// Returns the hashcode based on the value of this instance.
        /// </summary>
        /// <returns></returns>
        public override int GetHashCode()
        {
            if (Envoy == null)
            {
                return 0;
            }

            return Envoy.GetHashCode();
        }

        #endregion Equatable Members
    }

    /// <summary>
    /// Element of a <see cref="ClonePath"/> that indicates a top level element.
    /// </summary>
    public sealed class NonReentrantPathElement : ClonePathElement
    {
        /// <summary>
        /// Creates a new instance of the <see cref="NonReentrantPathElement"/> class.
        /// </summary>
        /// <param name="envoy">Envoy this <see cref="NonReentrantPathElement"/>
        /// is referring to.</param>
        public NonReentrantPathElement(Envoy envoy)
            : base(envoy)
        {
        }

        /// <summary>
        /// Determines whether this instance is root element.
        /// </summary>
        /// <returns>
        /// <c>true</c> if this instance is root element; otherwise, <c>false</c>.
        /// </returns>
        public override bool IsRootElement()
        {
            return true;
        }

        /// <summary>
        /// Determines if the current <see cref="NonReentrantPathElement"/> corresponds to the
        /// same node and call point as the current <see cref="NonReentrantPathElement"/>.
        /// </summary>
        /// <returns></returns>
        public override bool Equals(ClonePathElement other)
        {
            // A root element on another envoy fails the base check, so only root elements of the
            // same envoy match.
            return base.Equals(other) && other.IsRootElement();
        }

        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
        /// <returns>
        /// A string that represents the current object.
        /// </returns>
        public override string ToString()
        {
            return Envoy.Name.Last;
        }
    }

    /// <summary>
    /// Element of a <see cref="ClonePath"/> that indicates a stateless clone.
    /// </summary>
    public sealed class StatelessClonePathElement : ClonePathElement
    {
        /// <summary>
        /// Creates a new instance of the <see cref="StatelessClonePathElement"/> class.
        /// </summary>
        /// <param name="envoy">Envoy this <see cref="StatelessClonePathElement"/>
        /// is referring to.</param>
        /// <param name="cloneNumber">Clone index of this <see cref="StatelessClonePathElement"/>.</param>
        public StatelessClonePathElement(Envoy envoy, int cloneNumber)
            : base(envoy)
        {
            CloneNumber = cloneNumber;
        }

        /// <summary>
        /// Clone number of the caller of this call point.
        /// </summary>
        public int CloneNumber { get; private set; }

        /// <summary>
        /// Determines whether this instance is root element.
        /// </summary>
        /// <returns>
        /// <c>true</c> if this instance is root element; otherwise, <c>false</c>.
        /// </returns>
        public override bool IsRootElement()
        {
            // Clone number zero is the master itself, not a clone.
            return CloneNumber == 0;
        }

        /// <summary>
        /// Determines if the current <see cref="StatelessClonePathElement"/> corresponds to the
        /// same node and call point as the current <see cref="StatelessClonePathElement"/>.
        /// </summary>
        /// <returns></returns>
        public override bool Equals(ClonePathElement other)
        {
            if (!base.Equals(other))
            {
                return false;
            }

            // Root elements of the same envoy are equal whatever their concrete type, so a
            // stateless root matches a stateful root.
            if (IsRootElement() && other.IsRootElement())
            {
                return true;
            }

            var statelessOther = other as StatelessClonePathElement;
            return statelessOther != null && CloneNumber == statelessOther.CloneNumber;
        }

        /// <summary>
        /// Determines whether the specified <see cref="T:System.Object" /> is equal to the current <see cref="T:ClonePath" />.
        /// </summary>
        /// <param name="obj">The <see cref="T:System.Object" /> to compare with the current <see cref="StatelessClonePathElement" />.</param>
        /// <returns>
        ///   <c>true</c> if the specified <see cref="T:System.Object" /> is equal to the current <see cref="StatelessClonePathElement" />; otherwise, <c>false</c>.
        /// </returns>
        public override bool Equals(object obj)
        {
            return Equals(obj as ClonePathElement);
        }

        /// <summary>
        /// The == operator which uses value equality.
        /// </summary>
        /// <param name="left">The left parameter.</param>
        /// <param name="right">The right parameter.</param>
        /// <returns></returns>
        public static bool operator ==(StatelessClonePathElement left, StatelessClonePathElement right)
        {
            return object.Equals(left, right);
        }

        /// <summary>
        /// The != operator which uses value equality.
        /// </summary>
        /// <param name="left">The left parameter.</param>
        /// <param name="right">The right parameter.</param>
        /// <returns></returns>
        public static bool operator !=(StatelessClonePathElement left, StatelessClonePathElement right)
        {
            return !(object.Equals(left, right));
        }

        /// <summary>
        /// Returns the hashcode based on the value of this instance.
        /// </summary>
        /// <returns></returns>
        public override int GetHashCode()
        {
            var hashCode = base.GetHashCode();

            if (!IsRootElement())
            {
                // Root elements leave out the clone number, keeping hashes equal for root elements
                // that compare equal.
                hashCode = (hashCode * 397) ^ CloneNumber;
            }

            return hashCode;
        }

        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
        /// <returns>
        /// A string that represents the current object.
        /// </returns>
        public override string ToString()
        {
            return string.Format(CultureInfo.CurrentCulture, "{0}:{1}", Envoy.Name.Last, CloneNumber);
        }
    }

    /// <summary>
    /// Element of a <see cref="ClonePath"/> that indicates a stateful clone.
    /// </summary>
    public sealed class StatefulClonePathElement : ClonePathElement
    {
        /// <summary>
        /// Creates a new instance of the <see cref="StatefulClonePathElement"/> class.
        /// </summary>
        /// <param name="envoy">Envoy this <see cref="StatefulClonePathElement"/>
        /// is referring to.</param>
        /// <param name="callersCallingElementIdentifier">Identifier of the child node that generated this <see cref="StatefulClonePathElement"/>.</param>
        public StatefulClonePathElement(Envoy envoy, ContentId callersCallingElementIdentifier)
            : this(envoy, callersCallingElementIdentifier, 0)
        {
        }

        /// <summary>
        /// Creates a new instance of the <see cref="StatefulClonePathElement"/> class.
        /// </summary>
        /// <param name="envoy">Envoy this <see cref="StatefulClonePathElement"/>
        /// is referring to.</param>
        /// <param name="callersCallingElementIdentifier">Identifier of the child node that generated this <see cref="StatefulClonePathElement"/>.</param>
        /// <param name="cloneNumber">Clone index of this <see cref="StatefulClonePathElement"/>.</param>
        public StatefulClonePathElement(Envoy envoy, ContentId callersCallingElementIdentifier, int cloneNumber)
            : base(envoy)
        {
            CallersCallingElementIdentifier = callersCallingElementIdentifier;
            CloneNumber = cloneNumber;
        }

        /// <summary>
        /// Identifier of the child node that generated this <see cref="StatefulClonePathElement"/>.
        /// </summary>
        public ContentId CallersCallingElementIdentifier { get; private set; }

        /// <summary>
        /// Clone number of the caller of this call point.
        /// </summary>
        public int CloneNumber { get; private set; }

        /// <summary>
        /// Determines whether this instance is root element.
        /// </summary>
        /// <returns>
        /// <c>true</c> if this instance is root element; otherwise, <c>false</c>.
        /// </returns>
        public override bool IsRootElement()
        {
            // Root only when both the identifier is empty and the clone number is zero.
            return CallersCallingElementIdentifier == ContentId.EmptyId && CloneNumber == 0;
        }

        /// <summary>
        /// Determines if the current <see cref="StatefulClonePathElement"/> corresponds to the
        /// same node and call point as the current <see cref="StatefulClonePathElement"/>.
        /// </summary>
        /// <returns></returns>
        public override bool Equals(ClonePathElement other)
        {
            if (!base.Equals(other))
            {
                return false;
            }

            if (IsRootElement() && other.IsRootElement())
            {
                return true;
            }

            var statefulOther = other as StatefulClonePathElement;

            if (statefulOther != null)
            {
                // The clone number is only compared when the identifier is empty; with a non-empty
                // identifier, elements with the same identifier are equal whatever their clone
                // number.
                return CallersCallingElementIdentifier.Equals(statefulOther.CallersCallingElementIdentifier)
                    && (CallersCallingElementIdentifier != ContentId.EmptyId
                        || CloneNumber == statefulOther.CloneNumber);
            }

            return false;
        }

        /// <summary>
        /// Determines whether the specified <see cref="T:System.Object" /> is equal to the current <see cref="T:ClonePath" />.
        /// </summary>
        /// <param name="obj">The <see cref="T:System.Object" /> to compare with the current <see cref="StatefulClonePathElement" />.</param>
        /// <returns>
        ///   <c>true</c> if the specified <see cref="T:System.Object" /> is equal to the current <see cref="StatefulClonePathElement" />; otherwise, <c>false</c>.
        /// </returns>
        public override bool Equals(object obj)
        {
            return Equals(obj as ClonePathElement);
        }

        /// <summary>
        /// The == operator which uses value equality.
        /// </summary>
        /// <param name="left">The left parameter.</param>
        /// <param name="right">The right parameter.</param>
        /// <returns></returns>
        public static bool operator ==(StatefulClonePathElement left, StatefulClonePathElement right)
        {
            return object.Equals(left, right);
        }

        /// <summary>
        /// The != operator which uses value equality.
        /// </summary>
        /// <param name="left">The left parameter.</param>
        /// <param name="right">The right parameter.</param>
        /// <returns></returns>
        public static bool operator !=(StatefulClonePathElement left, StatefulClonePathElement right)
        {
            return !(object.Equals(left, right));
        }

        /// <summary>
        /// Returns the hashcode based on the value of this instance.
        /// </summary>
        /// <returns></returns>
        public override int GetHashCode()
        {
            var hashCode = base.GetHashCode();

            if (!IsRootElement())
            {
                // The clone number is left out because equal elements with a non-empty identifier
                // may differ in clone number.
                hashCode = (hashCode * 397) ^ CallersCallingElementIdentifier.GetHashCode();
            }

            return hashCode;
        }

        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
        /// <returns>
        /// A string that represents the current object.
        /// </returns>
        public override string ToString()
        {
            return string.Format(CultureInfo.CurrentCulture, "{0}:{1}", Envoy.Name.Last, CloneNumber);
        }
    }
}
