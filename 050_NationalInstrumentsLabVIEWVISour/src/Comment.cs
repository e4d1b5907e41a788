/*
 * Models a comment on a diagram that holds text, a sizing mode and an optional attachment to
 * another view element or to a fixed point. All geometry is kept in a ViewElementHelper: Left and
 * Top write through it directly, while Width, Height and Bounds go through UserUpdateBounds, which
 * switches SizeMode to User when the bounds really change. Each undoable setter enlists the old
 * and new values with the TransactionRecruiter, together with a callback that writes a value back
 * into the field. AttachedTo, AttachedToPoint and AttachStyle keep one another consistent, and a
 * path left by the serializer is turned into a real target the first time the comment is attached.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Collections;
using System.Diagnostics.CodeAnalysis;

using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Designer;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.LabVIEW.VI.SourceModel.Rules;

namespace NationalInstruments.LabVIEW.VI.SourceModel
{
    /// <summary>
    /// Diagram Comment object.
    /// </summary>
    public class Comment : Content, IViewElement, IRelativeViewElement, IComment
    {
        /// <summary>
        /// Minimum size while expanded; the SizeMode setter restores it whenever the comment leaves
        /// Collapsed mode.
        /// </summary>
        private static readonly Size _defaultMinSize = new Size(25, 20);
        /// <summary>
        /// Width and height that the constructor gives to a new comment.
        /// </summary>
        private static readonly Size _defaultInitialSize = new Size(100, 80);
        /// <summary>
        /// Collapsed size. While SizeMode is Collapsed it is both the minimum and the actual size,
        /// and it is also the offset used to park a collapsed relative comment beside its target.
        /// </summary>
        private static readonly Size _collapsedMinSize = new Size(14, 14);

		/// <summary>
        /// This value is set in the AttachedToPoint property to indicate that the comment
        /// is not attached to any point.
        /// </summary>
        public static readonly Point UnattachedPoint = new Point(Double.PositiveInfinity, Double.PositiveInfinity);

        /// <summary>
        /// Owns the bounds, minimum size, angle, scale and transform; every geometry property reads
        /// and writes through it.
        /// </summary>
        private ViewElementHelper<Comment> _viewElement;
        private CommentAttachStyle _attachStyle;
        /// <summary>
        /// The target element. Change it only through AttachedTo, which also keeps the instance
        /// rule registration on the target in step.
        /// </summary>
        private IViewElement _attachedTo;
        /// <summary>
        /// Path text filled in by the serializer; OnFirstAttach turns it into _attachedTo and then
        /// clears it.
        /// </summary>
        private string _attachedToPath;
        private string _template;

        /// <summary>
        /// Content
        /// </summary>
        private string _content = string.Empty;

        /// <summary>
        /// Current sizing mode; any bounds change made through Width, Height or Bounds resets it to
        /// User.
        /// </summary>
        private CommentSizeMode _sizeMode = CommentSizeMode.User;
        /// <summary>
        /// Size and mode saved when the comment collapses, so that expanding can restore them. They
        /// start as an empty size and User, and their public setters assign them without a
        /// transaction entry.
        /// </summary>
        private Size _unpinnedSize = new Size();
        private CommentSizeMode _unpinnedSizeMode = CommentSizeMode.User;

        /// <summary>
        /// Starts unattached; infinity in both coordinates means "no point".
        /// </summary>
        private Point _attachedToPoint = UnattachedPoint;

        /// <summary>
        /// Default Constructor
        /// </summary>
        public Comment()
        {
            _viewElement = new ViewElementHelper<Comment>(this);
            // The minimum is applied first, then the initial 100 by 80 size.
            _viewElement.MinimumSize = _defaultMinSize;
            _viewElement.Width = _defaultInitialSize.Width;
            _viewElement.Height = _defaultInitialSize.Height;
        }

        /// <summary>
        /// See AcceptVisitor on Content
        /// </summary>
        /// <param name="visitor"></param>
        public override void AcceptVisitor(IElementVisitor visitor)
        {
            // Only visitors that implement IVirtualInstrumentVisitor get VisitComment. Their
            // BaseCalling value decides whether the base visit runs before or after it; with any
            // other BaseCalling value the base visit is skipped. All other visitors get only the
            // base visit.
            var VIvisitor = visitor as IVirtualInstrumentVisitor;

            if (VIvisitor != null)
            {
                if (VIvisitor.BaseCalling == ElementVisitorBaseCalling.BeforeVisit)
                    base.AcceptVisitor(visitor);

                VIvisitor.VisitComment(this);

                if (VIvisitor.BaseCalling == ElementVisitorBaseCalling.AfterVisit)
                    base.AcceptVisitor(visitor);
            }
            else
                base.AcceptVisitor(visitor);
        }

        #region Public Properties
        /// <summary>
        /// 
        /// </summary>
        public string Content
        {
            get
            {
                return _content;
            }
            set
            {
                // Assigning an equal string does nothing, so no transaction entry is made;
                // otherwise the old and new values are enlisted before the field changes.
                if (value != _content)
                {
                    this.TransactionRecruiter.EnlistPropertyItem
                        (this, "Content", _content, value, (string val, TransactionItemCallbackReason _) => { _content = val; });
                    _content = value;
                }
            }
        }

        /// <summary>
        /// 
        /// </summary>
        public CommentSizeMode SizeMode
        {
            get
            {
                return _sizeMode;
            }
            set
            {
                // Setting the same mode again makes no layout change and no transaction entry.
                if (value != _sizeMode)
                {
                    // Collapsing saves the current mode and width and height, lowers the minimum
                    // to 14 by 14 and shrinks the comment to that size.
                    if (value == CommentSizeMode.Collapsed)
                    {
                        _unpinnedSizeMode = this.SizeMode;
                        _unpinnedSize = new Size(this.Width, this.Height);
                        _viewElement.MinimumSize = _collapsedMinSize;
                        this.SetActualSize(_collapsedMinSize);

                        // A relative comment lying left of or above its target is placed flush
                        // against that edge. For example, a comment at Left 50 and width 100,
                        // attached to a target at Left 200, first moves to 136 in SetActualSize
                        // and is then set to 186.
                        if (this.AttachStyle == CommentAttachStyle.Relative && this.AttachedTo != null)
                        {
                            if (this.Left < this.AttachedTo.Left)
                                this.Left = this.AttachedTo.Left - _collapsedMinSize.Width;
                            if (this.Top < this.AttachedTo.Top)
                                this.Top = this.AttachedTo.Top - _collapsedMinSize.Height;
                        }
                    }
                    else if (_sizeMode == CommentSizeMode.Collapsed)
                    {
                        _viewElement.MinimumSize = _defaultMinSize;
                        this.SetActualSize(_unpinnedSize);

                        // Only a comment whose left or top edge sits exactly the collapsed offset
                        // from the target's edge is moved, so that its expanded right or bottom
                        // edge meets that edge.
                        if (this.AttachStyle == CommentAttachStyle.Relative && this.AttachedTo != null)
                        {
                            if (this.Left == this.AttachedTo.Left - _collapsedMinSize.Width)
                                this.Left = this.AttachedTo.Left - this.Width;
                            if (this.Top == this.AttachedTo.Top - _collapsedMinSize.Height)
                                this.Top = this.AttachedTo.Top - this.Height;
                        }
                    }

                    // The geometry above goes through SetActualSize and Left/Top, none of which
                    // calls UserUpdateBounds, so changing the mode never loops back into this
                    // setter.
                    this.TransactionRecruiter.EnlistPropertyItem
                        (this, "SizeMode", _sizeMode, value, (CommentSizeMode val, TransactionItemCallbackReason _) => { _sizeMode = val; });
                    _sizeMode = value;
                }
            }
        }

        /// <summary>
        /// 
        /// </summary>
        public CommentAttachStyle AttachStyle
        {
            get
            {
                return _attachStyle;
            }
            set
            {
                if (value != _attachStyle)
                {
                    this.TransactionRecruiter.EnlistPropertyItem
                        (this, "AttachStyle", _attachStyle, value, (CommentAttachStyle val, TransactionItemCallbackReason _) => { _attachStyle = val; });
                    // IsAttached only depends on whether the style is Free, so its change is
                    // announced only when moving into or out of Free.
                    if (_attachStyle == CommentAttachStyle.Free || value == CommentAttachStyle.Free)
                        this.TransactionRecruiter.EnlistPropertyChanged(this, "IsAttached");
                    _attachStyle = value;
                    // Going Free drops the target. The AttachedTo setter then assigns Free again,
                    // which is already the value and stops at the equality check.
                    if (_attachStyle == CommentAttachStyle.Free)
                        this.AttachedTo = null;
                }
            }
        }

        /// <summary>
        /// 
        /// </summary>
        public Diagram Diagram
        {
            get
            {
                // Null whenever the parent is not a Diagram.
                return this.Parent as Diagram;
            }
        }

        /// <summary>
        /// This is a pointer to the ViewElement that this comment is attached to.
        /// Setting this value to null will set the AttachStyle to Free.
        /// Setting it to a non-null value will also set the AttachStyle to Reference, if its current value is Free.
        /// Setting it to a non-null value will also reset AttachedToPoint to <see cref="UnattachedPoint"/>.
        /// </summary>
        public IViewElement AttachedTo
        {
            get
            {
                return _attachedTo;
            }

            set
            {
                // Returning on the same reference also ends the calls between AttachedTo and
                // AttachStyle that each setter makes to the other.
                if (value == (_attachedTo))
                {
                    return;
                }

                this.TransactionRecruiter.EnlistPropertyItem
                    (this, "AttachedTo", _attachedTo, value, (IViewElement val, TransactionItemCallbackReason _) => { _attachedTo = val; });
                // The rule is removed from the old target before the field changes, so only the
                // current target carries it. Any target must derive from Element, or the cast
                // throws.
                if (_attachedTo != null)
                    RuleRegistrar.UnregisterInstanceRule(this, typeof(AttachedCommentInstanceRule), (Element)_attachedTo);
                _attachedTo = value;
                if (_attachedTo != null)
                {
                    // Resetting the point to UnattachedPoint does not clear AttachedTo, because
                    // that setter clears it only for a real point, so no loop occurs.
                    this.AttachedToPoint = Comment.UnattachedPoint;
                    RuleRegistrar.RegisterInstanceRule(this, typeof(AttachedCommentInstanceRule), (Element)_attachedTo);
                    // If you set AttachedTo on a "free" comment, we're going to assume you
                    // want it to be referenced rather than hard-attached
                    if (this.AttachStyle == CommentAttachStyle.Free)
                        this.AttachStyle = CommentAttachStyle.Reference;
                }
                else
                    this.AttachStyle = CommentAttachStyle.Free;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        public Rect AttachedToBounds
        {
            get
            {
                if (this.AttachedTo != null)
                {
                    // The target's own rectangle, taken at its origin, is mapped into the
                    // comment's coordinate system; with no target the result is Rect.Empty.
                    var attachedToRect = new Rect(0, 0, this.AttachedTo.Width, this.AttachedTo.Height);
                    return IViewElementHelper.TransformRect(this.AttachedTo, attachedToRect, this);
                }
                else
                {
                    return Rect.Empty;
                }
            }
        }

        /// <summary>
        /// This is the point on the canvas that the comment is attached to. Setting it
        /// to a point other than <see cref="UnattachedPoint"/> sets <see cref="AttachedTo"/>
        /// to null, so all the comment needs to 
        /// do is remember the point and return it when requested.
        /// The point is expressed in the comment's coordinate system.
        /// </summary>
        public Point AttachedToPoint
        {
            get
            {
                return _attachedToPoint;
            }
            set
            {
                // Trace for a Relative comment with a target: setting a real point clears
                // AttachedTo, which sets the style to Free; the check below then changes it to
                // Reference. If AttachedTo was already null, the style is left alone unless it is
                // Free.
                if (value != _attachedToPoint)
                {
                    this.TransactionRecruiter.EnlistPropertyItem
                        (this, "AttachedToPoint", _attachedToPoint, value, (Point val, TransactionItemCallbackReason _) => { _attachedToPoint = val; });
                    _attachedToPoint = value;
                    if (_attachedToPoint != Comment.UnattachedPoint)
                    {
                        this.AttachedTo = null;
                        if (this.AttachStyle == CommentAttachStyle.Free)
                            this.AttachStyle = CommentAttachStyle.Reference;
                    }
                }
            }
        }

        /// <summary>
        /// This property is maintained by the serializer
        /// to hold the path of the AttachedTo element as
        /// it is being serialized or deserialized.
        /// </summary>
        internal string AttachedToPath
        {
            get
            {
                return _attachedToPath;
            }
            set
            {
                _attachedToPath = value;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        public bool AutoAttach
        {
            get
            {
                // True for Free and Relative; false for Reference and any other style.
                return this.AttachStyle == CommentAttachStyle.Free || this.AttachStyle == CommentAttachStyle.Relative;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        public CommentSizeMode UnpinnedSizeMode
        {
            get
            {
                return _unpinnedSizeMode;
            }
            set
            {
                _unpinnedSizeMode = value;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        public Size UnpinnedSize
        {
            get
            {
                return _unpinnedSize;
            }
            set
            {
                _unpinnedSize = value;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        public bool IsAttached
        {
            get
            {
                return this.AttachStyle != CommentAttachStyle.Free;
            }
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// 
        /// </summary>
        public void PinOrUnpin()
        {
            // Expanding goes back to the mode saved at collapse time rather than always to User.
            if (this.SizeMode == CommentSizeMode.Collapsed)
                this.SizeMode = _unpinnedSizeMode;
            else
                this.SizeMode = CommentSizeMode.Collapsed;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="size"></param>
        public void SetActualSize(Size size)
        {
            // Left and Top are kept unless the comment is relative and lies left of or above its
            // target. In that case the far edge is kept: shrinking from width 100 to 14 adds 86 to
            // X. The helper's bounds are written directly, so SizeMode is not reset to User.
            var bounds = new Rect(this.Left, this.Top, size.Width, size.Height);

            if (this.AttachStyle == CommentAttachStyle.Relative)
            {
                if (this.AttachedTo != null)
                {
                    double scaleWidth = this.Width - size.Width;
                    double scaleHeight = this.Height - size.Height;

                    if (this.Left < this.AttachedTo.Left)
                        bounds.X += scaleWidth;
                    if (this.Top < this.AttachedTo.Top)
                        bounds.Y += scaleHeight;
                }
            }

            _viewElement.Bounds = bounds;
        }
        #endregion

        #region Visual Layout Properties
        /// <summary>
        /// 
        /// </summary>
        public Element LogicalModel
        {
            get { return this; }
        }

        /// <summary>
        /// 
        /// </summary>
        public double Left
        {
            get
            {
                return _viewElement.Left;
            }
            set
            {
                // Moving the comment never changes SizeMode, because UpdateBounds only applies the
                // value.
                UpdateBounds(soBounds => _viewElement.Left = soBounds, value);
            }
        }

        /// <summary>
        /// 
        /// </summary>
        public double Top
        {
            get
            {
                return _viewElement.Top;
            }
            set
            {
                UpdateBounds(soBounds => _viewElement.Top = soBounds, value);
            }
        }

        /// <summary>
        /// 
        /// </summary>
        public double Width
        {
            get
            {
                return _viewElement.Width;
            }
            set
            {
                // Resizing goes through UserUpdateBounds, so an actual change switches SizeMode to
                // User.
                UserUpdateBounds(soBounds => _viewElement.Width = soBounds, value);
            }
        }

        /// <summary>
        /// 
        /// </summary>
        public double Height
        {
            get
            {
                return _viewElement.Height;
            }
            set
            {
                UserUpdateBounds(soBounds => _viewElement.Height = soBounds, value);
            }
        }
        #endregion

        #region IViewElement Members
        /// <summary>
        /// 
        /// </summary>
        public Rect Bounds
        {
            get
            {
                return _viewElement.Bounds;
            }
            set
            {
                // Assigning bounds is treated as a user resize as well, even when only the
                // position differs.
                UserUpdateBounds(soBounds => _viewElement.Bounds = soBounds, value);
            }
        }

        /// <summary>
        /// 
        /// </summary>
        public Size MinimumSize
        {
            get
            {
                return _viewElement.MinimumSize;
            }
            set
            {
                // Set directly on the helper without a transaction entry; the SizeMode setter
                // overwrites it on each collapse or expand.
                _viewElement.MinimumSize = value;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        public double Angle
        {
            get
            {
                return _viewElement.Angle;
            }
            set
            {
                _viewElement.Angle = value;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        public double Scale
        {
            get
            {
                return _viewElement.Scale;
            }
            set
            {
                _viewElement.Scale = value;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        public System.Windows.Media.Transform Transform
        {
            get
            {
                return _viewElement.Transform;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "value", Justification = "TODO")]
        public bool Selectable
        {
            get
            {
                return true;
            }
            set
            {
                //not settable
            }
        }

        /// <summary>
        /// 
        /// </summary>
        public bool FavorChildSelection
        {
            get
            {
                return false;
            }
        }
        
        /// <summary>
        /// 
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "value", Justification = "TODO")]
        public bool Resizable
        {
            get
            {
                return true;
            }
            set
            {
                //not settable
            }
        }

        /// <summary>
        /// 
        /// </summary>
        public bool Reparentable
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public virtual bool CheckView(ValidationContext context)
        {
            // Validation of the view is delegated entirely to the helper.
            return _viewElement.CheckView(context);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="context"></param>
        public virtual void EnsureView(ValidationContext context)
        {
            // The helper's view is ensured first, then the parameterless overload runs, which
            // subclasses can override.
            _viewElement.EnsureView(context);
            EnsureView();
        }

        /// <summary>
        /// 
        /// </summary>
        public virtual void EnsureView()
        {
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="r"></param>
        /// <returns></returns>
        public IEnumerable<IViewElement> HitTest(Rect r)
        {
            // Hit testing is delegated to the helper.
            return _viewElement.HitTest(r);
        }
        #endregion
        #region Template

        /// <summary>
        /// Gets and sets a string that contains a template that
        /// can be used to instantiate this content in a block diagram.
        /// </summary>
        public string Template
        {
            get
            {
                return _template;
            }
            set
            {
                // Unlike the other setters, the field is assigned first and the saved oldValue is
                // enlisted afterwards.
                if (_template != value)
                {
                    var oldValue = _template;
                    _template = value;

                    this.TransactionRecruiter.EnlistPropertyItem
                        (this, "Template", oldValue, _template, (string val, TransactionItemCallbackReason _) => { _template = val; });
                }
            }
        }
        #endregion

        #region Private Methods and Delegates
        private void UpdateBounds<T>(Action<T> updater, T value)
        {
            var b = _viewElement.Bounds;
            updater(value);
        }

        private void UserUpdateBounds<T>(Action<T> updater, T value)
        {
            // A snapshot is compared with the bounds after the update, so an assignment that
            // leaves them unchanged does not alter SizeMode.
            var oldBounds = _viewElement.Bounds;
            UpdateBounds(updater, value);

            if (oldBounds != _viewElement.Bounds)
            {
                // Going through the SizeMode setter means a collapsed comment that is resized is
                // also expanded, restoring its minimum size and saved size.
                this.SizeMode = CommentSizeMode.User;
            }
        }
        #endregion
        #region Override Members

        /// <summary>
        /// 
        /// </summary>
        protected override void OnDeleting()
        {
            base.OnDeleting();

            // Detaching on delete removes the instance rule from the target and makes the comment
            // Free.
            AttachedTo = null;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="propertyName"></param>
        public override void OnPropertyChanged(string propertyName)
        {
            base.OnPropertyChanged(propertyName);

            // Each change is forwarded to the helper after the base handling.
            _viewElement.OnPropertyChanged(propertyName);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="context"></param>
        [SuppressMessage("Microsoft.Naming", "CA2204:Literalsshouldbespelledcorrectly", MessageId = "AttachedTo", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA2204:Literalsshouldbespelledcorrectly", MessageId = "AttachStyle", Justification = "TODO")]
        public override void EnsureModel(ValidationContext context)
        {
            base.EnsureModel(context);

            // Invariants: a Free comment has no target, and any other style needs either a target
            // or a real point; the target may never be another Comment, which could create
            // recursive loops.
            if (this.AttachStyle == CommentAttachStyle.Free)
                context.Assert(this.AttachedTo == null, "If AttachStyle is free, it cannot have AttachedTo");
            else
            {
                context.Assert(this.AttachedTo != null ||  AttachedToPoint != Comment.UnattachedPoint,
                               "If AttachStyle is not free, it must have AttachedTo");
                // Jira-5833 - A comment should not be attached to another comment. This can create recursive loops.
                context.Assert(!(this.AttachedTo is Comment), "Comment cannot be attached to another comment. This can create recursive loops.");
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="oldState"></param>
        protected override void OnFirstAttach(ContentState oldState)
        {
            base.OnFirstAttach(oldState);

            // If the deserializer determined that the comment was attached, and found
            // the path to the target, resolve the path into an actual connectable
            // and attach the comment to it.
            if (!String.IsNullOrEmpty(_attachedToPath) && this.Parent is Diagram attachParent)
            {
                var attachTo = ((Diagram)attachParent.RootDiagram).GetConnectableWithPath(_attachedToPath);
                this.AttachedTo = attachTo as IViewElement;
                // Clearing the path stops a later attach from resolving it again.
                _attachedToPath = String.Empty; // This only happens once, when the comment is first attached
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="oldState"></param>
        protected override void OnParse(ContentState oldState)
        {
            base.OnParse(oldState);
        }
        #endregion

        #region AttachedToBounds Hack
        // This value is used to notify the binding system that the AttachedToBounds
        // property has changed.
        internal void AttachedToBoundsChanged()
        {
            // AttachedToBounds is computed and has no setter to raise its change, so callers must
            // invoke this when the values it depends on change.
            this.TransactionRecruiter.EnlistPropertyChanged(this, "AttachedToBounds");
        }
        #endregion

        /// <summary>
        /// If <see cref="IsAttached"/> is true, then this method
        /// will return the view element with which the comment
        /// should be considered related.
        /// </summary>
        /// <returns></returns>
        public virtual IViewElement RelativeTo()
        {
            // Returns null for a Free comment and for a comment attached only to a point.
            return AttachedTo;
        }

    }
}
