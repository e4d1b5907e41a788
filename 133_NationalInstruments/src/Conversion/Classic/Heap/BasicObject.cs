/*
 * Base class for every parsed heap object. It holds a lookup ID, the VI that parsed the object, an
 * Owner link forming a parent chain, flag bits and an API version that starts at the minimum
 * supported LabVIEW version. Conversion is driven by PreTraversalAsync and PostTraversalAsync,
 * which surround the overridable Do* hooks with the context's begin and end notifications. By
 * default, post-traversal reports the object as not implemented through ReplaceWithPlaceholder,
 * which does nothing here. Absolute layout positions are found by walking the Owner chain up to
 * the nearest positioned Part or Node.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.FileTypes.VI;
using NationalInstruments.Conversion.Classic.Heap.Interfaces;
using NationalInstruments.Conversion.Classic.Runner;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.DataTypes;
using NationalInstruments.Core;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;

namespace NationalInstruments.Conversion.Classic.Heap
{
    [ClassID(ClassID.BasicObject)]
    [System.Diagnostics.DebuggerDisplay("{GetType().Name}.  UID: {UniqueID}")]
    public abstract class BasicObject : IBasicObject
    {
        /// <summary>
        /// Shared default that every new object is given as its API version until something assigns
        /// a different one.
        /// </summary>
        private static readonly LabVIEWVersion _defaultVersion = VersionFeatures.MinimumSupportedLabVIEWVersion;

        #region Constructors

        public BasicObject()
        {
            APIVersion = _defaultVersion;
        }

        #endregion

        #region Properties
        /// <summary>
        /// Provides an ID that can be used to look up this BasicObject.
        /// </summary>
        public int UniqueID { get; set; }

        /// <summary>
        /// Keep track of which VI parsed this object.
        /// </summary>
        public VirtualInstrumentBase VI { get; set; }

        /// <summary>
        /// Parent link walked by Ancestors, SelfAndAncestors and
        /// FindOwnersAbsoluteTopLeftCoordinate; a null Owner ends each walk.
        /// </summary>
        public BasicObject Owner { get; set; }

        [HeapTagName(HeapTagName.ObjFlags)]
        [TagDataType(TagDataType.Int32)]
        public BasicObjectFlag Flags { get; set; }

        public bool Hidden
        {
            get { return GetFlag(BasicObjectFlag.Hidden); }
            set { SetFlag(BasicObjectFlag.Hidden, value); }
        }

        public LabVIEWVersion APIVersion { get; set; }

        /// <summary>
        /// Returns true only when every bit of flag is set, so a multi-bit flag with one bit
        /// missing reads false, and a zero flag always reads true.
        /// </summary>
        public bool GetFlag(BasicObjectFlag flag)
        {
            return (Flags & flag) == flag;
        }

        /// <summary>
        /// Setting ORs in all bits of flag, and clearing masks all of them out, leaving the other
        /// bits unchanged.
        /// </summary>
        public void SetFlag(BasicObjectFlag flag, bool value)
        {
            if (value)
            {
                Flags |= flag;
            }
            else
            {
                Flags &= ~flag;
            }
        }
        #endregion

        #region Traversal Methods
        internal virtual Task DoPreTraversalAsync(BasicObjectConversionContext context)
        {
            return AsyncHelpers.CompletedTask;
        }

        /// <summary>
        /// Any subclass that does not override this hook is reported as an unsupported node under
        /// its runtime type name.
        /// </summary>
        internal virtual Task DoPostTraversalAsync(BasicObjectConversionContext context)
        {
            NotImplemented(context);
            return AsyncHelpers.CompletedTask;
        }

        /// <summary>
        /// Per-child hooks that do nothing by default; subclasses override them to act around each
        /// child's traversal.
        /// </summary>
        internal virtual void PreChildTraversed(BasicObjectConversionContext context, BasicObject child)
        {
        }

        internal virtual void PostChildTraversed(BasicObjectConversionContext context, BasicObject child)
        {
        }

        /// <summary>
        /// Defaults to no file dependencies and no children; GetChildren just exposes Children.
        /// </summary>
        internal virtual IEnumerable<FileDependency> Dependencies => Enumerable.Empty<FileDependency>();

        internal virtual IEnumerable<BasicObject> Children => Enumerable.Empty<BasicObject>();
        #endregion

        public IEnumerable<BasicObject> GetChildren()
        {
            return Children;
        }

        /// <summary>
        /// Lazily yields Owner, then its Owner, and so on, excluding this object; if Owner is null
        /// it yields nothing.
        /// </summary>
        public IEnumerable<BasicObject> Ancestors
        {
            get
            {
                var obj = Owner;
                while (obj != null)
                {
                    yield return obj;
                    obj = obj.Owner;
                }
            }
        }

        /// <summary>
        /// Same walk as Ancestors, but it starts with this object, so it always yields at least one
        /// element.
        /// </summary>
        public IEnumerable<BasicObject> SelfAndAncestors
        {
            get
            {
                var obj = this;
                while (obj != null)
                {
                    yield return obj;
                    obj = obj.Owner;
                }
            }
        }

        #region convenience methods
        [Obsolete("Use InvalidDueToTypeConversionFailure(BasicObjectConversionContext, string, ValriTor) instead.", false)]
        [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        public void InvalidDueToTypeConversionFailure(BasicObjectConversionContext context, string nodeTypeName, string typeName)
        {
            ReplaceWithPlaceholder(context, nodeTypeName, ConversionMessageFactory.TerminalTypeNotSupported(nodeTypeName));
        }

        public void InvalidDueToTypeConversionFailure(BasicObjectConversionContext context, string nodeTypeName, ValriTor type)
        {
            // Reads VI.Path, so VI must be set before this is called.
            ConversionEventSource.Log.TypeNotSupportedForNode(VI.Path, type, nodeTypeName);
            ReplaceWithPlaceholder(context, nodeTypeName, ConversionMessageFactory.TerminalTypeNotSupported(nodeTypeName));
        }

        public void NotImplemented(BasicObjectConversionContext context, string nodeTypeName)
        {
            ReplaceWithPlaceholder(context, nodeTypeName, ConversionMessageFactory.NodeNotSupported(nodeTypeName));
        }

        public void NotImplemented(BasicObjectConversionContext context)
        {
            NotImplemented(context, GetType().Name);
        }

        /// <summary>
        /// Default does nothing, so the not-implemented paths only have an effect in subclasses
        /// that override it.
        /// </summary>
        protected virtual void ReplaceWithPlaceholder(BasicObjectConversionContext context, string originalName,
            ConversionMessage replacementMessage)
        {
        }
        #endregion

        /// <summary>
        /// The begin notification is sent before the subclass pre-work, so the context already sees
        /// this object as converting.
        /// </summary>
        internal async Task PreTraversalAsync(BasicObjectConversionContext context)
        {
            context.OnBeginConversion(this);
            await DoPreTraversalAsync(context);
        }

        /// <summary>
        /// The end notification is sent only after the subclass post-work has completed.
        /// </summary>
        internal async Task PostTraversalAsync(BasicObjectConversionContext context)
        {
            await DoPostTraversalAsync(context);
            context.OnEndConversion(this);
        }

        /// <summary>
        /// Rectangle is a struct, so the caller's value is offset locally and returned. For
        /// example, bounds at (10, 20) with an owner whose absolute top-left is (100, 50) become
        /// (110, 70).
        /// </summary>
        internal Rectangle GetAbsoluteBounds(Rectangle bounds)
        {
            Point coordinate = FindOwnersAbsoluteTopLeftCoordinate();
            bounds.Offset(coordinate);
            return bounds;
        }

        #region  Helper methods

        protected Point FindOwnersAbsoluteTopLeftCoordinate()
        {
            // A direct Part owner is resolved by recursion: its own absolute bounds give the
            // top-left.
            var partOwner = this.Owner as Part;
            if (partOwner != null)
            {
                var ownerAbsoluteBounds = partOwner.GetAbsoluteBounds(partOwner.Bounds);
                return new Point(ownerAbsoluteBounds.X, ownerAbsoluteBounds.Y);
            }

            // Starts at (0, 0) and is changed only right before a return, so reaching a Pane or
            // the end of the chain yields (0, 0).
            var result = default(Point);
            for (var owner = Owner; owner != null; owner = owner.Owner)
            {
                //done when we at least reach the Pane level.
                var pane = owner as Pane;
                if (pane != null)
                {
                    return result;
                }

                var part = owner as Part;

                var node = owner as Node;
                // SelfReference and HiddenFBNode owners are skipped and the walk continues upward;
                // any other Node supplies the origin from its absolute bounds.
                if (node != null && !(node is SelfReference) && !(node is HiddenFBNode))
                {
                    var bounds = node.GetAbsoluteBounds(node.Bounds);
                    result.Offset(bounds.X, bounds.Y);

                    return result;
                }

                // Reached only for Part ancestors beyond the immediate owner, since a direct Part
                // owner returned earlier.
                if (part != null)
                {
                    var bounds = part.GetAbsoluteBounds(part.Bounds);
                    result.Offset(bounds.X, bounds.Y);

                    return result;
                }
            }
            return result;
        }
        #endregion

        /// <summary>
        /// Hook that does nothing by default and is intended to run after binary parsing of the
        /// object.
        /// </summary>
        internal virtual void OnBinaryParsingFinished()
        {
        }
    }
}
