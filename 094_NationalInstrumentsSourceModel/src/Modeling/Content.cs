using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;

namespace NationalInstruments.SourceModel.Modeling
{
    /// <summary>
    /// Content types should derive from this base class.
    /// </summary>
    public abstract class Content : Element
    {
        private bool _useUnattachedRecruiter;
        private ITransactionRecruiter _tempRecruiter;
        private ContentState _state;
        private ITransactionRecruiter _transactionManager;

        /// <summary>
        /// Gets or sets whether an unattached recruiter is created for this content when it has no parent.
        /// </summary>
        public bool UseUnattachedRecruiter
        {
            get { return _useUnattachedRecruiter; }
            set { _useUnattachedRecruiter = value; }
        }
        
        /// <summary>
        /// Gets the current content state.
        /// </summary>
        public ContentState State
        {
            get { return _state; }
        }

        /// <summary>
        /// Gets the owning SourceFile.
        /// </summary>
        /// <value>The owning SourceFile.</value>
        /// <PublicAPI Access="Read-Only" />
        public sealed override SourceFile File
        {
            get { return this.GetFirstAncestorOfType<SourceFile>(); }
        }

        /// <summary>
        /// Gets the corresponding <see cref="IModel"/>.
        /// </summary>
        /// <value>The model.</value>
        /// <PublicAPI Access="Read-Only"/>
        public override IModel Model
        {
            get { return this.GetFirstAncestorOfType<IModel>(); }
        }

        /// <summary>
        /// Gets the <see cref="IMessageGroupScope"/> this <see cref="Element"/>'s messages belong to.
        /// </summary>
        /// <PublicAPI Access="Read-Only"/>
        public sealed override IMessageGroupScope MessageScope
        {
            get { return this.GetFirstAncestorOfType<IMessageGroupScope>(); }
        }

        /// <summary>
        /// Gets the <see cref="ITransactionManager"/> associated with the rooted <see cref="ContentOwner"/>.
        /// </summary>
        /// <PublicAPI Access="Read-Only"/>
        /// <remarks>
        /// The 'Begin' method of the transaction monitor should not be called from a constraints system since it can cause
        /// side-effects.  If you need a transaction monitor in a constraints system, then use the TransactionRecruiter, not the
        /// TransactionManager.
        /// </remarks>
        public override ITransactionManager TransactionManager
        {
            get
            {
                ITransactionManagerOwner owner = this.GetFirstAncestorOfType<ITransactionManagerOwner>();

                return owner != null ? owner.TransactionManager : null;
            }
        }

        /// <summary>
        /// Gets the <see cref="ITransactionRecruiter"/> to use during a recruited transaction.
        /// </summary>
        /// <PublicAPI Access="Read-Only"/>
        public override ITransactionRecruiter TransactionRecruiter
        {
            get 
            {
                // A parented content always defers to its parent, so the cache below is used only
                // for a parentless content.
                if (Parent != null)
                {
                    return Parent.TransactionRecruiter;
                }
                 
                if (_tempRecruiter == null)
                {
                    // Detached and End mean the content has left the rooted tree, so no recruiter
                    // is handed out for them. RuleRegistrar relies on this exception and turns it
                    // into a null result.
                    if (State != ContentState.Detached && State != ContentState.End)
                    {
                        if (State == ContentState.CommitDetached)
                        {
                            // While a detach is being committed, the manager cached at the last
                            // attach is still used, so edits keep going to the same transaction.
                            // If none was cached, a fresh unattached recruiter is created and
                            // kept.
                            if (_transactionManager != null)
                            {
                                return _transactionManager;
                            }
                            _tempRecruiter = new UnattachedRecruiter();
                        }
                        else if (_useUnattachedRecruiter)
                        {
                            _tempRecruiter = new UnattachedRecruiter();
                        }
                        else
                        {
                            // The recruiter is cached in _tempRecruiter, so a later change to
                            // UseUnattachedRecruiter has no effect until
                            // ReleaseUnattachedRecruiter clears the cache.
                            _tempRecruiter = NullRecruiter.Current;
                        }
                    }
                    else
                    {
                        throw new InvalidOperationException("Cannot create unattached Transaction Recruiter to modify an element which " +
                            "has been removed from the rooted tree");
                    }
                }
                return _tempRecruiter;
            }
        }

        /// <summary>
        /// Gets the RuleRegistrar to which Rules added to this Element should be associated with.
        /// </summary>
        public override IRuleRegistrar RuleRegistrar
        {
            get
            {
                if (File != null)
                {
                    return File;
                }
                // A parentless content that is Detached or End makes TransactionRecruiter throw.
                // That case is reported as having no registrar instead of letting the exception
                // escape.
                try
                {
                    ITransactionRecruiter transactionManager = TransactionRecruiter;
                    // Only recruiters that also implement IRuleRegistrar are returned. Any other
                    // recruiter, such as NullRecruiter, gives null here.
                    return transactionManager as IRuleRegistrar;
                }
                catch (InvalidOperationException)
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Replaces this <see cref="Content"/> object with another <see cref="Content"/> object
        /// </summary>
        /// <param name="replacement"></param>
        public virtual void Replace(Content replacement)
        {
            if (Parent != null)
            {
                if (replacement != null)
                {
                    Element parent = Parent;
                    // Position is kept by inserting the replacement at the same index. If this is
                    // not found among the parent's children, nothing changes and no error is
                    // raised.
                    int index = parent.Children.IndexOf(this);

                    if (index != -1)
                    {
                        // Remove comes before Insert, so the index still refers to the original
                        // slot. Removing first also raises this content's parent-change handling
                        // before the replacement arrives.
                        parent.Children.Remove(this);
                        parent.Children.Insert(index, replacement);
                    }
                }
                else
                {
                    // A null replacement is rejected. Removing an element has to be done
                    // explicitly.
                    throw new ArgumentException("Cannot replace an Element with null; use Remove or Delete instead.");
                }
            }
            else
            {
                // Only parented content can be replaced. Root content has no slot to put the
                // replacement into.
                throw new InvalidOperationException("Cannot replace an rooted Element.");
            }
        }

        /// <summary>
        /// Called by source file event on model, which is fired when background loads are complete.
        /// </summary>
        protected internal virtual void OnSourceFileBackgroundLoadComplete()
        {
        }

        /// <summary>
        /// Called at the end of the load.  If there is a conflict during a merge which causes the load to be cancelled,
        /// no content's on parse is notified.
        /// </summary>
        /// <param name="oldState"></param>
        protected virtual void OnParse(ContentState oldState)
        {
        }

        /// <summary>
        /// Called after all of the elements are in place and attached to the parent elements before they are attached to the SourceFile.
        /// This should be used to resolve connections between the elements.  No other accesses of the elements objects are valid at this
        /// time--the other elements are not yet attached to the rest of the tree.
        /// </summary>
        /// <param name="oldState">the old state</param>
        protected virtual void OnLayout(ContentState oldState)
        {
        }

        /// <summary>
        /// Merging (performing source code diff) is about to occur.
        /// </summary>
        protected virtual void OnPrepareMerge()
        {
        }

        /// <summary>
        /// Called when this or any ancestor's content is attached to the SourceFile for the first time.  It could be called for different
        /// contents in the SourceFile on different iterations of the diff/merge process.  This will be reevaluated after each iterations
        /// of diffs (up until OnAfterFirstAttach is called)
        /// </summary>
        protected virtual void OnFirstAttach(ContentState oldState)
        {
            // The manager is cached as a recruiter so that TransactionRecruiter can still reach it
            // after the parent is gone, during CommitDetached.
            _transactionManager = TransactionManager as ITransactionRecruiter;
        }

        /// <summary>
        /// Called when Attaching Content.
        /// </summary>
        protected virtual void OnAttach(ContentState oldState)
        {
            _transactionManager = TransactionManager as ITransactionRecruiter;
        }

        /// <summary>
        /// Called when detaching content.
        /// </summary>
        protected virtual void OnDetach(ContentState oldState)
        {
            // Clearing the cache means a later parentless lookup creates a new recruiter instead
            // of reusing the old manager.
            _transactionManager  = null;
        }

        /// <summary>
        /// Called when the <see cref="ITransaction"/> to detach the <see cref="Content"/> has been successfully committed.
        /// </summary>
        /// <param name="oldState"></param>
        protected virtual void OnCommitDetach(ContentState oldState)
        {
        }

        /// <summary>
        /// Called when this content is attached to a file for the first time, but ultimately is not rooted (for temporarily holding it)
        /// </summary>
        protected virtual void OnDiscard()
        {
        }

        /// <summary>
        /// Called when a cancel is invoked on the transaction which resulted in detaching a content.
        /// </summary>
        protected virtual void OnCancel()
        {
        }

        /// <summary>
        /// Releases and returns the unattached recruiter, if any.
        /// </summary>
        /// <returns></returns>
        internal override ITransactionRecruiter ReleaseUnattachedRecruiter()
        {
            // Ownership of the recruiter passes to the caller. The next parentless
            // TransactionRecruiter access builds a new one.
            if (_tempRecruiter != null)
            {
                ITransactionRecruiter ret = _tempRecruiter;
                _tempRecruiter = null;
                return ret;
            }
            return null;
        }

        /// <summary>
        /// Called during the CheckModel in the ITransaction commit.
        /// </summary>
        public override bool CheckModel(ValidationContext context)
        {
            return base.CheckModel(context);
        }

        /// <summary>
        /// Accepts a visitor.
        /// </summary>
        /// <param name="visitor">The visitor</param>
        public override void AcceptVisitor(IElementVisitor visitor)
        {
            // BaseCalling decides whether the base visit happens before or after VisitContent. Any
            // other value skips the base visit entirely.
            if (visitor.BaseCalling == ElementVisitorBaseCalling.Before)
            {
                base.AcceptVisitor(visitor);
            }

            visitor.VisitContent(this);

            if (visitor.BaseCalling == ElementVisitorBaseCalling.After)
            {
                base.AcceptVisitor(visitor);
            }
        }

        /// <summary>
        /// Called by Element when its parent is changed.
        /// </summary>
        /// <param name="oldParent">The old parent of this element.</param>
        /// <param name="reason">The reason for the parent change.</param>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "TODO")]
        protected internal override void OnEveryParentChanged(Element oldParent, ParentChangeReason reason)
        {
            base.OnEveryParentChanged(oldParent, reason);

            // Content that becomes reachable from a SourceFile while still only parsed or unplaced
            // gets its first attach. Descendants already Attached are skipped, because FirstAttach
            // from Attached is illegal.
            if (Parent is SourceFile || File != null)
            {
                if (State == ContentState.FullyParsed || State == ContentState.Unplaced || State == ContentState.Start)
                {
                    this.ForSelfAndEachDescendantOfType<Content>(null, c =>
                    {
                        if (c.State != ContentState.Attached)
                            c.ChangeState(ContentTransition.FirstAttach);
                    });
                }
            }

            // These branches are tested after the first-attach pass above, so State may already be
            // Attached when they run.
            if (Parent == null && State == ContentState.Attached)
            {
                // Losing the parent while attached only commits the detach. The state moves to
                // CommitDetached and the cached transaction manager is kept, so a cancel or
                // re-attach is still possible.
                this.ForSelfAndEachDescendantOfType<Content>(null, c => c.ChangeState(ContentTransition.CommitDetach));
            }
            else if (Parent != null && File != null && State == ContentState.Detached)
            {
                this.ForSelfAndEachDescendantOfType<Content>(null, c => c.ChangeState(ContentTransition.Attach));
            }
            else if (Parent != null && File != null && State == ContentState.CommitDetached)
            {
                this.ForSelfAndEachDescendantOfType<Content>(null, c => c.ChangeState(ContentTransition.Attach));
            }
            else if (Parent != null && File == null && oldParent != null && State == ContentState.Attached)
            {
                // Detach is legal only from CommitDetached, so content that is still Attached when
                // it reaches this branch commits the detach first.
                this.ForSelfAndEachDescendantOfType<Content>(null, c =>
                {
                    c.ChangeState(ContentTransition.CommitDetach);
                    c.ChangeState(ContentTransition.Detach);
                });
            }
        }

        internal void ChangeState(ContentTransition transition)
        {
            ContentState oldState = _state;

            // The state is updated before the callback runs, so overrides see State already at the
            // new value and receive the previous one as oldState. PickState throws before any
            // field changes, so an illegal transition leaves the state untouched and no callback
            // is called.
            _state = PickState(oldState, transition);

            switch (transition)
            {
                case ContentTransition.Parse:
                    OnParse(oldState);
                    break;

                case ContentTransition.LayoutWires:
                    OnLayout(oldState);
                    break;

                case ContentTransition.PrepareMerge:
                    OnPrepareMerge();
                    break;

                case ContentTransition.FirstAttach:
                    OnFirstAttach(oldState);
                    break;

                case ContentTransition.Attach:
                    OnAttach(oldState);
                    break;

                case ContentTransition.CommitDetach:
                    OnCommitDetach(oldState);
                    break;

                case ContentTransition.Detach:
                    OnDetach(oldState);
                    break;

                case ContentTransition.Discard:
                    OnDiscard();
                    break;

                case ContentTransition.Cancel:
                    OnCancel();
                    break;
            }
        }

        /// <summary>
        /// Allows the content to do something after the file is completely parsed (but before its transaction is committed.)
        /// </summary>
        /// <param name="loadedFromVersion">The version first loaded.</param>
        public virtual void ParseComplete(Version loadedFromVersion)
        {
        }

        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "TODO")]
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "TODO")]
        private ContentState PickState(ContentState state, ContentTransition transition)
        {
            // Each transition that is legal from a particular state must return a next state or throw an InvalidOperationException
            switch (state)
            {
                case ContentState.Start:
                    switch (transition)
                    {
                        case ContentTransition.Parse:
                            // Parse never moves the content backwards past FullyParsed. From
                            // FullyParsed it re-enters PartiallyParsed so existing sub-trees can
                            // be parsed into.
                            return ContentState.PartiallyParsed;

                        case ContentTransition.LayoutWires:
                            return ContentState.FullyParsed;

                        case ContentTransition.FirstAttach:
                            return ContentState.Attached;
                    }

                    break;

                case ContentState.PartiallyParsed:
                    switch (transition)
                    {
                        case ContentTransition.Parse:
                            break;
                        case ContentTransition.PrepareMerge:
                            break;
                        case ContentTransition.FirstAttach:
                            break;
                        case ContentTransition.Attach:
                            break;
                        case ContentTransition.CommitDetach:
                            break;
                        case ContentTransition.Detach:
                            break;
                        case ContentTransition.Discard:
                            break;
                        case ContentTransition.Cancel:
                            break;
                        case ContentTransition.LayoutWires:
                            return ContentState.FullyParsed;
                    }

                    break;

                case ContentState.FullyParsed:
                    switch (transition)
                    {
                        case ContentTransition.Attach:
                            break;
                        case ContentTransition.CommitDetach:
                            break;
                        case ContentTransition.Detach:
                            break;
                        case ContentTransition.Discard:
                            break;
                        case ContentTransition.Cancel:
                            break;
                        case ContentTransition.PrepareMerge:
                            // PrepareMerge is accepted only from FullyParsed. Unplaced content can
                            // then only move on through FirstAttach.
                            return ContentState.Unplaced;

                        case ContentTransition.FirstAttach:
                            return ContentState.Attached;

                        case ContentTransition.Parse:
                            // parse into existing sub-trees
                            return ContentState.PartiallyParsed;
                    }

                    break;

                case ContentState.Unplaced:
                    switch (transition)
                    {
                        case ContentTransition.Parse:
                            break;
                        case ContentTransition.LayoutWires:
                            break;
                        case ContentTransition.PrepareMerge:
                            break;
                        case ContentTransition.Attach:
                            break;
                        case ContentTransition.CommitDetach:
                            break;
                        case ContentTransition.Detach:
                            break;
                        case ContentTransition.Discard:
                            break;
                        case ContentTransition.Cancel:
                            break;
                        case ContentTransition.FirstAttach:
                            return ContentState.Attached;
                    }

                    break;

                case ContentState.Attached:
                    switch (transition)
                    {
                        case ContentTransition.Parse:
                            break;
                        case ContentTransition.LayoutWires:
                            break;
                        case ContentTransition.PrepareMerge:
                            break;
                        case ContentTransition.FirstAttach:
                            break;
                        case ContentTransition.Attach:
                            break;
                        case ContentTransition.CommitDetach:
                            return ContentState.CommitDetached;

                        case ContentTransition.Cancel:
                            // Cancel from Attached or CommitDetached ends the lifecycle. From End
                            // every transition throws.
                            return ContentState.End;
                    }

                    break;

                case ContentState.CommitDetached:
                    switch (transition)
                    {
                        case ContentTransition.Parse:
                            break;
                        case ContentTransition.LayoutWires:
                            break;
                        case ContentTransition.PrepareMerge:
                            break;
                        case ContentTransition.FirstAttach:
                            break;
                        case ContentTransition.Detach:
                            return ContentState.Detached;

                        case ContentTransition.Cancel:
                            return ContentState.End;

                        case ContentTransition.Attach:
                            return ContentState.Attached;
                    }

                    break;

                case ContentState.Detached:
                    switch (transition)
                    {
                        case ContentTransition.Parse:
                            break;
                        case ContentTransition.LayoutWires:
                            break;
                        case ContentTransition.PrepareMerge:
                            break;
                        case ContentTransition.FirstAttach:
                            break;
                        case ContentTransition.Cancel:
                            break;

                        case ContentTransition.Attach:
                            return ContentState.Attached;

                        // Discard is legal only from Detached, and it is final.
                        case ContentTransition.Discard:
                            return ContentState.End;
                    }
                    break;

                case ContentState.End:
                    break;
            }

            // Every break above falls through to here, so a transition not given a next state is
            // rejected, including every transition from End. For example, Detach while Attached
            // throws, because detaching from the rooted tree must go through CommitDetach first.
            throw new InvalidOperationException(
                string.Format(CultureInfo.InvariantCulture, "The transition {0} from {1} is invalid", transition, state));
        }
    }
}
