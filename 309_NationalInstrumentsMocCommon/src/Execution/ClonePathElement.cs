using System;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.Linking;
using NationalInstruments.MocCommon.Design;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.MocCommon.Execution
{
    /// <summary>
    /// Describes a location where a clone was created or called into.
    /// </summary>
    public abstract class ClonePathElement : IEquatable<ClonePathElement>
    {
        /// <summary>
        /// Returns true if this element in a clone path is the root element, meaning is it the master instance for non-reentrant callers. </summary>
        public abstract bool IsRootElement();

        /// <summary>
        /// The declaration where this element is called from
        /// </summary>
        public Envoy Envoy { get; private set; }

        /// <summary>
        /// constructor
        /// </summary>
        protected ClonePathElement(Envoy envoy)
        {
            Envoy = envoy;
        }

        /// <summary>
        /// Defines equality for ClonePathElments
        /// </summary>
        /// <param name="other">The <see cref="ClonePathElement" /> to compare.</param>
        /// <returns><c>true</c> if the two instances are equal, <c>false</c> otherwise</returns>
        public virtual bool Equals(ClonePathElement other)
        {
            if (ReferenceEquals(null, other))
                return false;
            if (ReferenceEquals(this, other))
                return true;

            // Two elements with the same envoy are equal here; subclasses add their own fields on
            // top of this check.
            return Equals(Envoy, other.Envoy);
        }

        /// <summary>
        /// Defines equality for ClonePathElments.
        /// This is used by LINQ queries to detect equality.
        /// </summary>
        /// <param name="obj">The object to compare to.</param>
        /// <returns><c>true</c> if the object is a clone path element, and is equal to this instance.</returns>
        public override bool Equals(object obj)
        {
            return Equals(obj as ClonePathElement);
        }

        /// <summary>
        /// Determines whether the specified <see cref="ClonePathElement" /> instances are considered equal.
        /// </summary>
        /// <param name="left">The first <see cref="ClonePathElement"/> to compare.</param>
        /// <param name="right">The second <see cref="ClonePathElement"/> to compare.</param>
        /// <returns><c>true</c> if left and right are both <c>null</c> or have equal values; otherwise, <c>false</c>.</returns>
        public static bool operator ==(ClonePathElement left, ClonePathElement right)
        {
            if (left is null)
                return right is null;

            return left.Equals(right);
        }

        /// <summary>
        /// Determines whether the specified <see cref="ClonePathElement" /> instances are not considered equal.
        /// </summary>
        /// <param name="left">The first <see cref="ClonePathElement"/> to compare.</param>
        /// <param name="right">The second <see cref="ClonePathElement"/> to compare.</param>
        /// <returns><c>true</c> if left and right have different values; otherwise, <c>false</c>.</returns>
        public static bool operator !=(ClonePathElement left, ClonePathElement right)
        {
            return !(left == right);
        }

        /// <inheritdoc />
        public override int GetHashCode()
        {
            // The hash uses the envoy only, so subclass elements on the same envoy share a base
            // hash.
            if (Envoy is null)
                return default;

            return Envoy.GetHashCode();
        }
    }

    /// <summary>
    /// Represents a non-reentrant subVI call location. The root location.
    /// </summary>
    public sealed class NonReentrantPathElement : ClonePathElement
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="envoy"></param>
        public NonReentrantPathElement(Envoy envoy) : base(envoy) { }

        /// <inheritdoc />
        public override bool IsRootElement()
        {
            return true;
        }

        /// <inheritdoc />
        public override bool Equals(ClonePathElement other)
        {
            // A non-reentrant element equals any root element on the same envoy, including a
            // stateless or stateful clone zero.
            return base.Equals(other) && other.IsRootElement();
        }

        /// <summary>
        /// Human readable string that represents the clone path element.
        /// </summary>
        public override string ToString()
        {
            return Envoy.Name.Last;
        }
    }

    /// <summary>
    /// Respresents a stateless call on a specified clone.
    /// </summary>
    public sealed class StatelessClonePathElement : ClonePathElement
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public StatelessClonePathElement(Envoy envoy, int cloneNumber) : base(envoy)
        {
            CloneNumber = cloneNumber;
        }

        /// <summary>
        /// The number of the specific clone 
        /// </summary>
        public int CloneNumber { get; private set; }

        /// <inheritdoc />
        public override bool IsRootElement()
        {
            // Clone number 0 marks the master instance, so it counts as a root element.
            return CloneNumber == 0;
        }

        /// <inheritdoc />
        public override bool Equals(ClonePathElement other)
        {
            if (!base.Equals(other))
                return false;
            // Incase two stateless call locations are both root locations
            if (IsRootElement() && other.IsRootElement())
                return true;

            var o = other as StatelessClonePathElement;
            if (o == null)
                return false;

            return CloneNumber == o.CloneNumber;
        }

        /// <inheritdoc />
        public override bool Equals(object obj)
        {
            return Equals(obj as ClonePathElement);
        }

        /// <summary>
        /// Equality operator
        /// </summary>
        public static bool operator ==(StatelessClonePathElement left, StatelessClonePathElement right)
        {
            return object.Equals(left, right);
        }

        /// <summary>
        /// Inequality operator
        /// </summary>
        public static bool operator !=(StatelessClonePathElement left, StatelessClonePathElement right)
        {
            return !object.Equals(left, right);
        }

        /// <inheritdoc />
        public override int GetHashCode()
        {
            var baseHashCode = base.GetHashCode();

            unchecked
            {
                // Root elements return the plain envoy hash so they hash the same as a
                // non-reentrant element they equal.
                if (IsRootElement())
                    return baseHashCode;

                var hashCode = baseHashCode;
                // With an envoy hash of 10 and clone number 3, the hash is (10*397)^3 = 3973.
                hashCode = (hashCode*397) ^ CloneNumber;
                return hashCode;
            }
        }

        /// <summary>
        /// Human readable string that represents the clone path element.
        /// </summary>
        public override string ToString()
        {
            return string.Format(CultureInfo.CurrentCulture, LocalizationHelpers.NotLocalized("{0}:{1}"), Envoy.Name.Last, CloneNumber);
        }
    }

    /// <summary>
    /// Represents a stateful call on a specified callsite.
    /// </summary>
    public sealed class StatefulClonePathElement : ClonePathElement
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public StatefulClonePathElement(Envoy envoy, ContentId callersCallingElementIdentifier)
            : this(envoy, callersCallingElementIdentifier, 0)
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public StatefulClonePathElement(Envoy envoy, ContentId callersCallingElementIdentifier, int cloneNumber) : base(envoy)
        {
            CallersCallingElementIdentifier = callersCallingElementIdentifier;
            CloneNumber = cloneNumber;
        }

        /// <summary>
        /// The identifier of the calling element in the caller type
        /// </summary>
        public ContentId CallersCallingElementIdentifier { get; private set; }
        /// <summary>
        /// The number of the clone  instance
        /// </summary>
        public int CloneNumber { get; private set; }

        /// <inheritdoc />
        public override bool IsRootElement()
        {
            // Root only when there is no calling element and the clone number is zero; either one
            // alone is not enough.
            return CallersCallingElementIdentifier == ContentId.EmptyId && CloneNumber == 0;
        }

        /// <inheritdoc />
        public override bool Equals(ClonePathElement other)
        {
            if (!base.Equals(other))
                return false;
            // Incase two stateful call locations are both root locations
            if (IsRootElement() && other.IsRootElement())
                return true;

            var elementToCompare = other as StatefulClonePathElement;
            if (elementToCompare == null)
                return false;

            // When a calling element is set, it alone identifies the clone and the clone number is
            // ignored.
            return CallersCallingElementIdentifier.Equals(elementToCompare.CallersCallingElementIdentifier) &&
                // The CloneNumber only matters when the CallersCallingElementIdentifier is empty, otherwise
                // you can have two pointers to different clones of the called type when two elements are identical in their calling element,
                // parent, and your call path runs through multiple stateful VIs.
                (CallersCallingElementIdentifier != ContentId.EmptyId || CloneNumber == elementToCompare.CloneNumber);
        }

        /// <inheritdoc />
        public override bool Equals(object obj)
        {
            return Equals(obj as ClonePathElement);
        }

        /// <summary>
        /// Equality operator
        /// </summary>
        public static bool operator ==(StatefulClonePathElement left, StatefulClonePathElement right)
        {
            return object.Equals(left, right);
        }

        /// <summary>
        /// Inequality operator
        /// </summary>
        public static bool operator !=(StatefulClonePathElement left, StatefulClonePathElement right)
        {
            return !object.Equals(left, right);
        }

        /// <inheritdoc />
        public override int GetHashCode()
        {
            var baseHashCode = base.GetHashCode();

            unchecked
            {
                if (IsRootElement())
                    return baseHashCode;

                var hashCode = baseHashCode;
                // The clone number is left out of the hash because equality may ignore it, and
                // equal elements must hash the same.
                hashCode = (hashCode * 397) ^ CallersCallingElementIdentifier.GetHashCode();
                return hashCode;
            }
        }

        /// <summary>
        /// Human readable string that represents the clone path element.
        /// </summary>
        public override string ToString()
        {
            return string.Format(CultureInfo.CurrentCulture, LocalizationHelpers.NotLocalized("{0}:{1}"), Envoy.Name.Last, CloneNumber);
        }
    }

    /// <summary>
    /// Provides extensions methods for the ClonePath class.
    /// </summary>
    public static class ClonePathExtensions
    {
        /// <summary>
        /// Checks if the provided clone path is in Master mode.
        /// </summary>
        /// <param name="clonePath">The clone path to check. Preferably <see cref="ClonePath"/> or <see cref="IEnumerable{ClonePathElement}"/></param>
        public static bool IsUsingMaster(this ClonePath clonePath)
        {
            // Throws on an empty path; null is master by convention.
            return clonePath is null || clonePath.Path.Last().IsRootElement();
        }

        #region Edit Control

        /// <summary>
        /// Open the type declaration in the editor.
        /// </summary>
        /// <param name="envoy">The type definition being edited.</param>
        /// <param name="clonePath">Used to establish context for which editor will be shown.</param>
        /// <param name="desiredEditorType">The desired editor type.</param>
        /// <param name="activate">If the editor should be activated.</param>
        /// <returns>New <see cref="DocumentEditControl"/> or <c>null</c> if operation fails.</returns>
        public static async Task<DocumentEditControl> LoadAndEditAsync(this Envoy envoy, ClonePath clonePath, Type desiredEditorType, bool activate)
        {
            // The envoy stays loaded only while Edit runs; the returned editor does not hold the
            // load.
            using (await envoy.LoadAsync())
            {
                return Edit(envoy, clonePath, desiredEditorType, activate);
            }
        }

        /// <summary>
        /// Open the type in the editor.
        /// </summary>
        /// <param name="envoy">The type envoy being edited.</param>
        /// <param name="clonePath">Used to establish context for which editor will be shown.</param>
        /// <param name="desiredEditorType">The desired editor type.</param>
        /// <returns>New/active <see cref="DocumentEditControl"/> or <c>null</c> if operation fails.</returns>
        public static DocumentEditControl Edit(this Envoy envoy, ClonePath clonePath, Type desiredEditorType)
        {
            return Edit(envoy, clonePath, desiredEditorType, true);
        }

        /// <summary>
        /// Open the type in the editor in the background (Do not give focus).
        /// </summary>
        /// <param name="envoy">The type envoy being edited.</param>
        /// <param name="clonePath">Used to establish context for which editor will be shown.</param>
        /// <param name="desiredEditorType">The desired editor type.</param>
        /// <returns>New/active <see cref="DocumentEditControl"/> or <c>null</c> if operation fails.</returns>
        public static DocumentEditControl EditInBackground(this Envoy envoy, ClonePath clonePath, Type desiredEditorType)
        {
            return Edit(envoy, clonePath, desiredEditorType, false);
        }

        /// <summary>
        /// Open the type in the editor, optionally activating when complete.
        /// </summary>
        /// <param name="envoy">The type envoy being edited.</param>
        /// <param name="clonePath">Used to establish context for which editor will be shown.</param>
        /// <param name="desiredEditorType">The desired editor type.</param>
        /// <param name="activate">If we should activate the control when complete.</param>
        /// <returns>New/active <see cref="DocumentEditControl"/> or <c>null</c> if operation fails.</returns>
        private static DocumentEditControl Edit(this Envoy envoy, ClonePath clonePath, Type desiredEditorType, bool activate)
        {
            var docMgr = envoy.Host.GetSharedExportedValue<IDocumentManager>();
            var document = docMgr.BindDocument(envoy);
            // An envoy with no document logs an error and returns null instead of throwing.
            if (document == null)
            {
                Log.ReportError(3316316489, LocalizationHelpers.NotLocalized("Unable to procure document for ") + envoy);
                return null;
            }

            var editorToMatch = GetDocumentEditControlForClonePath(clonePath, desiredEditorType, document);

            // The document manager reuses the first editor this predicate accepts, so it decides
            // between activating an existing editor and opening a new one.
            Predicate<DocumentEditControl> predicate = (control) =>
            {
                var editor = control as ICloneDocumentEditControl;
                // Only clone-aware editors on an equal path are candidates; a null path matches
                // editors on the master.
                bool matchFound = editor != null && editor.ClonePath == clonePath;
                var editorCollection = document.Editors;

                if (matchFound && editorCollection.Count > 0)
                {
                    // This is always true once the count is above zero; the editor to match must
                    // still be of the desired type when one is given.
                    bool editorExists = editorCollection.Any();
                    if (editorToMatch != null && (desiredEditorType == null || (editorExists && editorToMatch.GetType() == desiredEditorType)))
                    {
                        //Thereas no editor selection made at source level i.e only a ClonePath is provided.                        
                        var siblingDocumentEditControl = PlatformVisual.CastToVisual(control).Parent;
                        // A sibling editor of the desired type on the same path under the same
                        // visual parent also counts as a match.
                        matchFound = editorToMatch == control || (!siblingDocumentEditControl.IsEmpty && siblingDocumentEditControl.FindVisualChild<DocumentEditControl>
                                                               (c => IsMatchingSiblingDocumentEditControl(c, clonePath, desiredEditorType)) != null);
                    }
                    else
                    {
                        // Without an editor to match, the control must be one of the document's
                        // editors and of the desired type, if a type is given.
                        matchFound = ((desiredEditorType == null || control.GetType() == desiredEditorType)) && editorCollection.Contains(control);                        
                    }
                }
                return matchFound;
            };
            var editDocumentInfo = new EditDocumentInfo()
            {
                ActivateExistingMode = ActivateExistingMode.Always,
                FocusMode = activate ? ActivationFocusMode.Default : ActivationFocusMode.Background,
                CreationInfo = clonePath,
                EditorType = desiredEditorType,
                MatchPredicate = predicate                
            };
            return docMgr.EditDocument(document, editDocumentInfo);
        }

        private static bool IsMatchingSiblingDocumentEditControl(DocumentEditControl control, ClonePath clonePath, Type desiredEditorType)
        {
            var editor = control as ICloneDocumentEditControl;
            return editor != null && desiredEditorType == control.GetType() && clonePath == editor.ClonePath;
        }

        private static DocumentEditControl GetDocumentEditControlForClonePath(ClonePath clonePath, Type desiredEditorType, Document document)
        {
            //By default, delegate back to whatever default Document provides.
            var defaultEditor = document.LastActiveEditor;
            // For a clone, prefer an editor already on that path, and narrow by the desired type
            // when one exists.
            if (!clonePath.IsUsingMaster())
            {
                //Select from active Editors
                var editorCollection = document.Editors;
                var existingControl = editorCollection.FirstOrDefault(editor => editor.GetClonePath() == clonePath);

                if (desiredEditorType != null)
                {
                    var potentialEditorControl = editorCollection.FirstOrDefault(editor => (editor.GetClonePath() == clonePath && editor.GetType() == desiredEditorType));
                    if (potentialEditorControl != null)
                    {
                        existingControl = potentialEditorControl;
                    }
                }
                defaultEditor = existingControl;
            }
            else
            {
                //The EditSite will let us know about the split view html menu tabs to differentiate between the FrontPannel,Block Diagram,Project mode views.
                var splitEditControl = document.EditSite?.EditControl as SplitEditControl;
                if (splitEditControl != null)
                {
                    var splitEditControlViewModel = splitEditControl.ViewModel as SplitEditControlViewModel;
                    if (splitEditControlViewModel != null)
                    {
                        if (splitEditControlViewModel.SecondViewModel.EditControl.EditorInfo.EditorType == desiredEditorType)
                        {
                            defaultEditor = splitEditControlViewModel.SecondViewModel.EditControl;
                        }
                        else
                        {
                            defaultEditor = splitEditControlViewModel.FirstViewModel.EditControl;
                        }
                    }
                }
            }
            return defaultEditor;
        }
        #endregion

        /// <summary>
        /// Determines if the control is editing its master.
        /// </summary>
        /// <param name="editor">The editor to check.</param>
        /// <returns><c>true</c> if edit site is at master.</returns>
        public static bool IsMasterEditor(this DocumentEditControl editor)
        {
            var isMaster = true;
            if (editor is ICloneDocumentEditControl)
            {
                // Editors that are not clone-aware always count as master editors.
                isMaster = ((ICloneDocumentEditControl)editor).ClonePath.IsUsingMaster();
            }
            return isMaster;
        }

        /// <summary>
        /// Returns the clone path for the clone we are editing.
        /// </summary>
        /// <param name="editor">The document control to get the path from.</param>
        /// <returns>Returns <c>null</c> if we are not editing a clone.</returns>
        public static ClonePath GetClonePath(this DocumentEditControl editor)
        {
            ClonePath clonePath = null;
            var cloneEditor = editor as ICloneDocumentEditControl;
            if (cloneEditor != null)
            {
                clonePath = cloneEditor.ClonePath;
            }
            return clonePath;
        }

        /// <summary>
        /// Determines if the control is editing the matching clone path.
        /// </summary>
        /// <param name="editor">The editor to check.</param>
        /// <param name="clonePathToMatch">The clone path to match.</param>
        /// <returns><c>true</c> if edit site matches.</returns>
        public static bool EditsClonePath(this DocumentEditControl editor, ClonePath clonePathToMatch)
        {
            return editor is ICloneDocumentEditControl && editor.GetClonePath() == clonePathToMatch;
        }

        /// <summary>
        ///  Returns true if this is a stateless clone path.
        /// </summary>
        /// <param name="clonePath">The ClonePath to check.</param>
        public static bool IsStateless(this ClonePath clonePath)
        {
            // The cast picks the ClonePath overload of != so that null is not treated as a
            // sequence.
            return clonePath != (ClonePath)null && clonePath.Path.Last() is StatelessClonePathElement;
        }

        /// <summary>
        ///  Returns true if this is a stateful clone path.
        /// </summary>
        /// <param name="clonePath">The ClonePath to check.</param>
        public static bool IsStateful(this ClonePath clonePath)
        {
            return clonePath != (ClonePath)null && clonePath.Path.Last() is StatefulClonePathElement;
        }

        /// <summary>
        /// Uses the given master executable function to get the executable function associated with the given clone path,
        /// which is intended to the be executable function depicted by the clone path for the purposes of simulation.
        /// </summary>
        /// <param name="clonePath">The clone path.</param>
        /// <param name="masterExecutableFunction">The master executable function to find the specified clone on.</param>
        /// <param name="cloneNumberOut">The clone number.</param>
        public static ITopLevelExecutable GetExecutableFromClonePath(this ClonePath clonePath, ITopLevelExecutable masterExecutableFunction, out int? cloneNumberOut)
        {
            cloneNumberOut = null;

            if (masterExecutableFunction == null)
                return null;

            // A master path needs no lookup and gets no clone number.
            if (clonePath.IsUsingMaster())
                return masterExecutableFunction;

            ITopLevelExecutable accumulatedExecutable = null;

            foreach (var clonePathElement in clonePath.Path)
            {
                // Every element is resolved against its own envoy's master executable; a missing
                // one stops the walk and returns what has been gathered so far.
                var tmpMasterExecutable = FunctionExecutionServiceHelper.GetFunctionExecutionService(clonePathElement.Envoy).MasterExecutableFunction;

                if (tmpMasterExecutable == null)
                    break;

                if (clonePathElement.IsRootElement())
                {
                    // A root element resets the context to that envoy's master.
                    accumulatedExecutable = tmpMasterExecutable;
                    continue;
                }

                var statefulClonePathElement = clonePathElement as StatefulClonePathElement;

                if (statefulClonePathElement != null)
                {
                    if (accumulatedExecutable == null)
                    {
                        // A stateful element with no prior context is looked up as a stateless
                        // clone by its number.
                        accumulatedExecutable = tmpMasterExecutable.ExecutionTarget.GetStatelessFunctionClone(tmpMasterExecutable, statefulClonePathElement.CloneNumber);
                        cloneNumberOut = statefulClonePathElement.CloneNumber;
                        continue;
                    }

                    // The callee's root name is built from the caller's compiled name and the
                    // calling element ID, which picks out the stateful clone for that call site.
                    var extendedQualifiedName = accumulatedExecutable.CompiledName.ParseDfirRootNameFromRuntimeString();
                    var calleeRootName = new SourceModelIdCollection(ExtendedQualifiedName.CreateName(extendedQualifiedName.Name, accumulatedExecutable.CompiledComponentName, extendedQualifiedName.ExtraInfo, statefulClonePathElement.CallersCallingElementIdentifier, null))
                        .ConvertToFlattenedString();

                    accumulatedExecutable = tmpMasterExecutable.ExecutionTarget.GetStatefulFunctionClone(accumulatedExecutable, tmpMasterExecutable, calleeRootName, out cloneNumberOut);

                    // A stateful clone that cannot be found fails the whole lookup, unlike a
                    // missing master executable.
                    if (accumulatedExecutable == null)
                        return null;
                    continue;
                }

                var statelessClonePathElement = clonePathElement as StatelessClonePathElement;

                if (statelessClonePathElement != null)
                {
                    accumulatedExecutable = tmpMasterExecutable.ExecutionTarget.GetStatelessFunctionClone(tmpMasterExecutable, statelessClonePathElement.CloneNumber);
                    cloneNumberOut = statelessClonePathElement.CloneNumber;
                    continue;
                }
                Log.Assert(2406441258, clonePathElement is NonReentrantPathElement, "Unexpected ClonePathElement, was a new kind added?");
                accumulatedExecutable = tmpMasterExecutable;
            }

            return accumulatedExecutable;
        }
    }
}
