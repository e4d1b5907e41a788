using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Written new (no part of this generation declares it): the base of the flags placed on a model element (309's
    /// breakpoints and probes, 267's bookmarks). A flag is kept apart from the model (by 309's flag managers) and names
    /// its element by envoy and content identifier; while bound it observes the element and its owner. A flag is a user
    /// setting (309's debugging tool and debug service treat breakpoints and probes as user settings): its element, envoy
    /// and element identifier are the flag's own.
    /// </summary>
    public abstract class DiagramFlag : UserSetting, IModelObserver
    {
        /// <summary>The identifier of the flagged content, saved with the flag.</summary>
        public static readonly PropertySymbol ConnectableIdPropertySymbol = ExposeStaticProperty<DiagramFlag>(
            nameof(ConnectableId), obj => obj.ConnectableId, (obj, value) => obj.ConnectableId = (ContentId)value, PropertySerializers.IdentifierSerializer, default(ContentId));

        /// <summary>The flag's number among the flags of its envoy, saved with the flag.</summary>
        public static readonly PropertySymbol IndexPropertySymbol = ExposeStaticProperty<DiagramFlag>(
            nameof(Index), obj => obj.Index, (obj, value) => obj.Index = (int)value, PropertySerializers.IntegerSerializer, 0);

        /// <summary>The absolute name of the flag's envoy, saved with the flag.</summary>
        public static readonly PropertySymbol EnvoyNamePropertySymbol = ExposeStaticProperty<DiagramFlag>(
            nameof(EnvoyName), obj => obj.EnvoyName, (obj, value) => obj.EnvoyName = (QualifiedName)value, PropertySerializers.QualifiedNameSerializer);

        private Element _element;
        private IDisposable _modelLock;
        private Element _observedOwner;
        private Envoy _envoy;
        private SMPoint _position = SMPoint.InvalidSMPoint;

        /// <summary>Initializes a flag for parsing.</summary>
        protected DiagramFlag()
        {
        }

        /// <summary>Initializes a flag on an element (its envoy and identifier are taken from it).</summary>
        /// <param name="element">The flagged element.</param>
        /// <param name="index">The flag's number.</param>
        protected DiagramFlag(Element element, int index)
        {
            // A flag stands in no element tree: it takes its element's host (a C breakpoint finds its manager there).
            Host = element?.Host;
            Index = index;
            ConnectableId = (element as Content)?.Identifier ?? default(ContentId);
            SetEnvoy(Envoy.GetEnvoy(element));
            BindToElement(element);
        }

        /// <summary>Initializes a copy of a flag: its envoy, identifier, number and position, not its binding.</summary>
        /// <param name="other">The flag copied.</param>
        protected DiagramFlag(DiagramFlag other)
        {
            Index = other.Index;
            ConnectableId = other.ConnectableId;
            EnvoyName = other.EnvoyName;
            _position = other.Position;
            SetEnvoy(other.Envoy);
        }

        /// <summary>Initializes a copy of a flag for a linked envoy.</summary>
        /// <param name="other">The flag copied.</param>
        /// <param name="linkedEnvoy">The envoy the copy flags.</param>
        /// <param name="index">The copy's number on that envoy.</param>
        protected DiagramFlag(DiagramFlag other, Envoy linkedEnvoy, int index)
            : this(other)
        {
            Index = index;
            SetEnvoy(linkedEnvoy);
        }

        /// <summary>Gets the flagged element; a flag that connects to its model finds it in its envoy's loaded definition.</summary>
        public override Element Element
        {
            get
            {
                if (_element == null && AutoConnectToModel && Envoy?.ReferenceDefinition is Definition definition)
                {
                    var element = ConnectableId.IsDefault() ? definition
                        : definition.TransactionRecruiter.IdentifierDictionary.TryGetValue(ConnectableId, out var content) ? content : null;
                    if (element != null)
                    {
                        BindToElement(element);
                    }
                }
                return _element;
            }
        }

        /// <summary>Gets the flagged element as content, or null.</summary>
        public Content Content => Element as Content;

        /// <summary>Gets the flagged element as a connectable (a wire or a terminal: 351's breakpoints probe it), or null.</summary>
        public Connectable Connectable => Element as Connectable;

        /// <summary>Gets the envoy of the flagged element; a parsed flag finds it by <see cref="EnvoyName"/> in its project. A kind
        /// of flag made for an envoy (351's probe, for its breakpoint's) is given it.</summary>
        public override Envoy Envoy
        {
            get
            {
                if (_envoy == null && EnvoyName != null && GetFirstAncestorOfType<Project>() is Project project)
                {
                    SetEnvoy(project.GetDescendantsBreadthFirst().OfType<Envoy>().FirstOrDefault(envoy => Equals(envoy.MakeAbsoluteQualifiedName(), EnvoyName)));
                }
                return _envoy;
            }

            protected set
            {
                SetEnvoy(value);
            }
        }

        /// <summary>Gets the absolute name of the flag's envoy.</summary>
        public QualifiedName EnvoyName { get; private set; }

        /// <summary>Gets the identifier of the flagged content.</summary>
        public ContentId ConnectableId { get; private set; }

        /// <inheritdoc />
        public override ContentId ElementIdentifier => ConnectableId;

        /// <summary>Gets the flag's number among the flags of its envoy.</summary>
        public int Index { get; private set; }

        /// <summary>Gets where the flag stands, as shown in the debugging lists (by default its number).</summary>
        public virtual string Location => Index.ToString(CultureInfo.InvariantCulture);

        /// <summary>Gets or sets the position of the flag's display; invalid until set.</summary>
        public SMPoint Position
        {
            get => _position;
            set
            {
                if (_position != value)
                {
                    _position = value;
                    TransactionRecruiter.EnlistPropertyChanged(this, nameof(Position));
                }
            }
        }

        /// <summary>Gets whether the flag stands on the definition itself rather than on one of its elements.</summary>
        public bool TargetsDefinition => Element is Definition;

        /// <summary>Gets whether the flag finds and follows its element in the model (true by default).</summary>
        public virtual bool AutoConnectToModel => true;

        /// <summary>Copies the flag for an envoy linked to its own.</summary>
        /// <param name="linkedEnvoy">The linked envoy.</param>
        /// <returns>The copy.</returns>
        public DiagramFlag CopyDiagramFlagToLinkedEnvoy(Envoy linkedEnvoy) => CopyDiagramFlagToLinkedEnvoyCore(linkedEnvoy);

        /// <summary>Makes the copy for a linked envoy; a kind of flag that is kept in sync across linked envoys overrides it.</summary>
        /// <param name="linkedEnvoy">The linked envoy.</param>
        /// <returns>The copy.</returns>
        protected virtual DiagramFlag CopyDiagramFlagToLinkedEnvoyCore(Envoy linkedEnvoy)
        {
            throw new NotSupportedException(GetType().Name + " is not copied to linked envoys.");
        }

        /// <summary>Connects the flag to its model: its envoy (found by <see cref="EnvoyName"/> in the project when the flag has
        /// none) is loaded and held loaded, and the flag binds to its element there (325's debug target connects the flags of a
        /// running application's sources so, and disconnects them when the application is unloaded).</summary>
        /// <param name="project">The project that holds the flag's envoy.</param>
        /// <returns>A task that completes when the flag is bound, or has no envoy to bind in.</returns>
        public async Task ConnectToModelAsync(Project project)
        {
            var envoy = Envoy ?? project?.GetDescendantsBreadthFirst().OfType<Envoy>().FirstOrDefault(e => Equals(e.MakeAbsoluteQualifiedName(), EnvoyName));
            if (envoy == null)
            {
                return;
            }
            SetEnvoy(envoy);
            _modelLock?.Dispose();
            _modelLock = await envoy.LoadAsync();
            _ = Element;
        }

        /// <summary>Disconnects the flag from its model: it leaves its element, and its envoy is no longer held loaded.</summary>
        public void DisconnectFromModel()
        {
            BindToElement(null);
            _modelLock?.Dispose();
            _modelLock = null;
        }

        /// <summary>Moves the flag to another element (of its envoy or another).</summary>
        /// <param name="element">The element.</param>
        public virtual void ReassociateWithElement(Element element)
        {
            ConnectableId = (element as Content)?.Identifier ?? default(ContentId);
            SetEnvoy(Envoy.GetEnvoy(element));
            BindToElement(element);
        }

        /// <summary>Gets the flags of this kind that a connectable holds.</summary>
        /// <param name="connectable">The connectable.</param>
        /// <returns>The flags.</returns>
        protected virtual IEnumerable<DiagramFlag> GetDiagramFlagsForConnectable(Connectable connectable) => Enumerable.Empty<DiagramFlag>();

        /// <summary>Called when the flagged element has changed.</summary>
        protected override void OnElementChanged()
        {
        }

        /// <summary>Called when the flag has been bound to its element.</summary>
        protected virtual void OnBindToElement()
        {
        }

        /// <summary>Called when the flag is about to leave its element.</summary>
        protected virtual void OnUnbindFromElement()
        {
        }

        /// <summary>Called when the flagged element has left the model.</summary>
        /// <param name="fromUnload">Whether it left because its definition closed.</param>
        protected virtual void OnElementRemoved(bool fromUnload)
        {
            BindToElement(null);
        }

        /// <summary>Called when the flag's envoy has changed.</summary>
        /// <param name="oldEnvoy">The former envoy.</param>
        protected virtual void OnEnvoyChanged(Envoy oldEnvoy)
        {
        }

        /// <summary>Called when the absolute name of the flag's envoy has changed: keeps <see cref="EnvoyName"/>.</summary>
        /// <param name="sender">The envoy.</param>
        /// <param name="args">The names.</param>
        protected virtual void OnAbsoluteNameChanged(object sender, EnvoyNameChangeEventArgs args)
        {
            EnvoyName = _envoy?.MakeAbsoluteQualifiedName();
        }

        /// <inheritdoc />
        public virtual void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
        }

        /// <inheritdoc />
        void IModelObserver.ComponentAdded(Element owner, Element newComponent, int insertedAtIndex, TransactionItem transactionItem)
        {
        }

        /// <inheritdoc />
        void IModelObserver.ComponentRemoved(Element owner, Element oldComponent, TransactionItem transactionItem)
        {
            if (oldComponent == _element)
            {
                OnElementRemoved(false);
            }
        }

        /// <inheritdoc />
        bool IModelObserver.ModelDetached(Element modelElement)
        {
            if (modelElement != _element)
            {
                return false;
            }
            OnElementRemoved(true);
            return true;
        }

        /// <inheritdoc />
        protected internal override void OnDeleting()
        {
            BindToElement(null);
            SetEnvoy(null);
            base.OnDeleting();
        }

        private void SetEnvoy(Envoy envoy)
        {
            if (envoy == _envoy)
            {
                return;
            }
            var oldEnvoy = _envoy;
            oldEnvoy?.UnregisterAbsoluteNameChangedCallback(OnAbsoluteNameChanged);
            _envoy = envoy;
            if (envoy != null)
            {
                EnvoyName = envoy.MakeAbsoluteQualifiedName();
                envoy.RegisterAbsoluteNameChangedCallback(OnAbsoluteNameChanged);
            }
            OnEnvoyChanged(oldEnvoy);
        }

        private void BindToElement(Element element)
        {
            if (element == _element)
            {
                return;
            }
            if (_element != null)
            {
                OnUnbindFromElement();
                _element.RemoveObserver(this);
                _observedOwner?.RemoveObserver(this);
            }
            _element = element;
            _observedOwner = element?.Owner;
            if (element != null)
            {
                element.AddObserver(this);
                _observedOwner?.AddObserver(this);
                OnBindToElement();
            }
            OnElementChanged();
        }
    }
}
