using System;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Linking;
using NationalInstruments.SourceModel;

namespace NationalInstruments.PanelCommon.SourceModel
{
    /// <summary>
    /// Holds the context information for 
    /// <see cref="SourceModelFactory.CreateControl"/>
    /// </summary>
    [StableApi]
    public class CreateControlContext : ServiceAggregator, ICreateControlContext
    {
        /// <summary>
        /// Constructs a CreateControlContext
        /// </summary>
        /// <param name="host">The <see cref="ICompositionHost"/> where available services can be obtained.</param>
        /// <param name="panelPaletteIdentifier">Identifier to the palette that contains the control to be created.</param>
        /// <param name="targetScope">The scope to use when attempting to link to some other element in the Source Model.  Can be null if not called from a diagram.</param>
        /// <param name="type">ValriTor for the control to be created</param>
        /// <param name="directionality">The directionality for the control to be created</param>
        public CreateControlContext(ICompositionHost host, string panelPaletteIdentifier, IQualifiedScope targetScope, ValriTor type, Directionality directionality)
            : this(host, null, panelPaletteIdentifier, targetScope, type, directionality, false, null, null)
        {
        }

        /// <summary>
        /// Constructs a CreateControlContext
        /// </summary>
        /// <param name="host">The <see cref="ICompositionHost"/> where available services can be obtained.</param>
        /// <param name="panelPaletteIdentifier">Identifier to the palette that contains the control to be created.</param>
        /// <param name="targetScope">The scope to use when attempting to link to some other element in the Source Model.  Can be null if not called from a diagram.</param>
        /// <param name="type">ValriTor for the control to be created</param>
        /// <param name="directionality">The directionality for the control to be created</param>
        /// <param name="isBuffered">Indicates whether the control should be buffered.</param>
        public CreateControlContext(ICompositionHost host, string panelPaletteIdentifier, IQualifiedScope targetScope, ValriTor type, Directionality directionality, bool isBuffered)
            : this(host, null, panelPaletteIdentifier, targetScope, type, directionality, isBuffered, null, null)
        {
        }

        /// <summary>
        /// Constructs a CreateControlContext
        /// </summary>
        /// <param name="host">The <see cref="ICompositionHost"/> where available services can be obtained.</param>
        /// <param name="panelPaletteIdentifier">Identifier to the palette that contains the control to be created.</param>
        /// <param name="builtInControl">The build in control.</param>
        /// <param name="type">ValriTor for the control to be created</param>
        /// <param name="directionality">The directionality for the control to be created</param>
        public CreateControlContext(ICompositionHost host, string panelPaletteIdentifier, BuiltInControl builtInControl, ValriTor type, Directionality directionality)
            : this(host, null, panelPaletteIdentifier, null, type, directionality, false, builtInControl, null)
        {
        }

        /// <summary>
        /// All public constructors and the child factories funnel through here. A null owner marks
        /// a root context, which is what IsRoot reports, and the scoped control builder starts null
        /// for public callers until InitializeScope supplies one.
        /// </summary>
        private CreateControlContext(ICompositionHost host, IScopedControlBuilder scopedControlBuilder, string panelPaletteIdentifier, IQualifiedScope targetScope, ValriTor type, Directionality directionality, bool isBuffered, BuiltInControl? builtInControl, ICreateControlContext owner)
        {
            // ControlTypeData is never assigned in this class, so it stays null unless set
            // elsewhere through the private setter.
            BuiltInControl = builtInControl;
            ContextOwner = owner;
            Directionality = directionality;
            IsBuffered = isBuffered;
            Host = host;
            PanelPaletteIdentifier = panelPaletteIdentifier;
            ScopedControlBuilder = scopedControlBuilder;
            TargetScope = targetScope;
            Type = type;
        }
        /// <summary>
        /// Identifies the built in control.
        /// </summary>
        public BuiltInControl? BuiltInControl { get; private set; }

        /// <summary>
        /// Identifies where the request came from.
        /// </summary>
        public ICreateControlContext ContextOwner { get; private set; }

        /// <summary>
        /// Identifies the control that is to be created
        /// </summary>
        public IControlTypeData ControlTypeData { get; private set; }

        /// <summary>
        /// Identifies the Directionality of the control that is to be created
        /// </summary>
        public Directionality Directionality { get; private set; }

        /// <summary>
        /// Indicates whether the control should be buffered.
        /// </summary>
        public bool IsBuffered { get; private set; }

        /// <summary>
        /// Provides services.
        /// </summary>
        public ICompositionHost Host { get; private set; }

        /// <summary>
        /// Indicates whether the control is the root of a control tree.
        /// </summary>
        public bool IsRoot => ContextOwner == null;

        /// <summary>
        /// Identifies the palette that holds the Control.
        /// </summary>
        public string PanelPaletteIdentifier { get; private set; }

        /// <summary>
        /// Manages certain aspects of the scope hierarchy.
        /// </summary>
        public IScopedControlBuilder ScopedControlBuilder { get; private set; }

        /// <summary>
        /// Identifies the scope in which the control will be created.
        /// </summary>
        public IQualifiedScope TargetScope { get; private set; }

        /// <summary>
        /// Identifies the type of the control
        /// </summary>
        public ValriTor Type { get; private set; }

        /// <summary>
        /// Creates a child context using the specified build in control.
        /// </summary>
        /// <param name="builtInControl">The built in control.</param>
        /// <returns>A new context.</returns>
        public ICreateControlContext CreateBuiltInContext(BuiltInControl builtInControl)
        {
            // The built-in variant keeps the same type and scope builder and records this context
            // as owner, so the new context reports IsRoot as false and is treated as a child of
            // this one.
            return new CreateControlContext(Host, ScopedControlBuilder, PanelPaletteIdentifier, TargetScope, Type, Directionality, IsBuffered, builtInControl, this);
        }

        /// <summary>
        /// Creates a child context using the given scoped builder and new type.
        /// </summary>
        /// <param name="scopedControlBuilder">A scoped control builder.</param>
        /// <param name="childType">The new type.</param>
        /// <returns>A new context.</returns>
        public ICreateControlContext CreateChildContext(IScopedControlBuilder scopedControlBuilder, ValriTor childType)
        {
            // Children inherit host, palette, scope, directionality and buffering from this
            // context, replace only the type and scope builder, and record this context as owner
            // so IsRoot is false. The built-in control is not inherited and resets to null.
            return new CreateControlContext(Host, scopedControlBuilder, PanelPaletteIdentifier, TargetScope, childType, Directionality, IsBuffered, null, this);
        }

        /// <summary>
        /// Creates a child context using the given scoped builder, new type, and specified built in control
        /// </summary>
        /// <param name="scopedControlBuilder">A scoped control builder.</param>
        /// <param name="childType">The new type.</param>
        /// <param name="builtInControl">The built in control.</param>
        /// <returns>A new context.</returns>
        public ICreateControlContext CreateChildContext(IScopedControlBuilder scopedControlBuilder, ValriTor childType, BuiltInControl builtInControl)
        {
            // Same as the overload above, except the child carries the given built-in control
            // instead of none.
            return new CreateControlContext(Host, scopedControlBuilder, PanelPaletteIdentifier, TargetScope, childType, Directionality, IsBuffered, builtInControl, this);
        }

        /// <summary>
        /// Sets the value of the ScopedControlBuilder.
        /// </summary>
        /// <param name="scopedControlBuilder">The scoped control builder.</param>
        public void InitializeScope(IScopedControlBuilder scopedControlBuilder)
        {
            // This is the only setter reachable after construction, so a context built through a
            // public constructor gets its scope builder here. Calling it again replaces the
            // previous builder.
            ScopedControlBuilder = scopedControlBuilder;
        }
    }
}
