using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.SystemManagement;

namespace NationalInstruments.SystemApi.SystemManagement
{
    /// <summary>
    ///     Represents a discovery.Service resource discovered via System API.
    /// </summary>
    public class SystemApiResource : IDiscoveryResource, IExpirableResource
    {
        #region Fields

        /// <summary>
        ///     The parent of this resource.
        /// </summary>
        private SystemApiResource _parent;

        /// <summary>
        ///     The children of this resource.
        /// </summary>
        private IList<SystemApiResource> _children;

        #endregion

        #region Construction

        /// <summary>
        ///     Initializes a new instance of the <see cref="SystemApiResource" /> class.
        /// </summary>
        /// <param name="resourceId">Resource ID.</param>
        /// <param name="bag">Backing property bag.</param>
        public SystemApiResource(string resourceId, IReadOnlyPropertyBag bag)
        {
            ResourceId = resourceId;
            Bag = bag;
        }

        #endregion

        #region Public Instance Properties

        /// <summary>
        ///     Gets the resource URI identifier.
        /// </summary>
        public string ResourceId { get; }

        /// <summary>
        ///     Gets or sets the property bag used to construct this resource.
        /// </summary>
        public IReadOnlyPropertyBag Bag { get; internal set; }

        #endregion

        #region IDiscoveryResource

        /// <summary>
        ///     Gets the tags of this resource.
        /// </summary>
        public IEnumerable<string> Tags => Bag.GetExpertIndexedStringValues(AttributeTag.DriverProgName0);

        /// <summary>
        ///     Gets the link parent.
        /// </summary>
        public IDiscoveryResource LinkParent => _parent;

        /// <summary>
        ///     Gets the link children.
        /// </summary>
        public IEnumerable<IDiscoveryResource> LinkChildren => _children ?? Enumerable.Empty<IDiscoveryResource>();

        #endregion

        #region Public Methods

        /// <summary>
        /// Marks this resource as expired.
        /// </summary>
        public void MarkExpired()
        {
            IsExpired = true;
        }

        #endregion

        #region Package Internal Methods

        /// <summary>
        ///     Removes parent and child relationships from this resource.
        /// </summary>
        internal void RemoveParentAndChildren()
        {
            // Clearing both links detaches this node locally only. Former children still point
            // back at it as their parent.
            _parent = null;
            _children = null;
        }

        /// <summary>
        ///     Sets the association children.
        /// </summary>
        /// <param name="children">List of children resources.</param>
        public void SetChildren(IList<SystemApiResource> children)
        {
            // Each child's parent is set to this resource, but the previous parent's child list is
            // left unchanged.
            if (children != null)
            {
                // NOTE : If your parent!=grandparent doesn't make sense and link relation will need to be broken.
                foreach (var child in children)
                {
                    child._parent = this;
                }
            }

            // A null list is stored as-is. LinkChildren then reports an empty sequence.
            _children = children;
        }

        /// <summary>
        /// Indicates if the specified resource is the same resource as this one - may be equal or may be a different version of the same resource.
        /// </summary>
        /// <param name="resource">Resource to test.</param>
        /// <returns>True if same resources, false if not.</returns>
        /// <remarks>
        /// Two versions of the same resource would be discovered in the same way and have the same resource id, but different <see cref="Bag" /> values.
        /// </remarks>
        public virtual bool IsSameResource(SystemApiResource resource)
        {
            if (resource == null)
            {
                return false;
            }

            // An empty or null id never matches, even when both ids are empty, so unidentified
            // resources are never treated as the same.
            return string.IsNullOrEmpty(ResourceId) == false && ResourceId == resource.ResourceId;
        }

        /// <summary>
        /// Gets resource instance for debugging.
        /// </summary>
        /// <returns>String representation.</returns>
        public override string ToString()
        {
            return $"{{SysApi:{ResourceId}}}";
        }
        #endregion

        #region IExpirableResource

        /// <summary>
        /// Gets or sets a value indicating whether this instance is expired.
        /// </summary>
        public bool IsExpired { get; private set; }

        #endregion
    }
}
