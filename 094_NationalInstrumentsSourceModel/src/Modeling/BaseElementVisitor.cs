using System;
using NationalInstruments.SourceModel.Modeling.Proxy;

namespace NationalInstruments.SourceModel.Modeling
{
    /// <summary>
    /// Provides a basic implementation of the visitor pattern.
    /// </summary>
    /// <threadsafety static="true" instance="false"/>
    public abstract class BaseElementVisitor : IElementVisitor
    {
        /// <summary>
        /// Gets the correct base visitor calling mechanism to use in derived classes.
        /// </summary>
        /// <value>The correct base visitor calling mechanism to use in derived classes.</value>
        public abstract ElementVisitorBaseCalling BaseCalling { get; }

        /// <summary>
        /// Defines the method called when Element is visited.
        /// </summary>
        /// <param name="element">The element that has been visited.</param>
        /// <exception cref="NotImplementedException">This method is not intended to be called from this class.</exception>
        /// <remarks>This method is not intended to be called from this class.</remarks>
        public virtual void VisitElement(Element element)
        {
            // Every visit method throws unless a derived visitor overrides it, so a visitor must
            // override each element type it can meet.
            throw new NotImplementedException();
        }

        /// <summary>
        /// Defines the method called when MergeScript is visited.
        /// </summary>
        /// <param name="mergeScript">The mergeScript that has been visited.</param>
        /// <exception cref="NotImplementedException">This method is not intended to be called from this class.</exception>
        /// <remarks>This method is not intended to be called from this class.</remarks>
        public virtual void VisitMergeScript(MergeScript mergeScript)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Defines the method called when Node is visited.
        /// </summary>
        /// <param name="node">The node that has been visited.</param>
        /// <exception cref="NotImplementedException">This method is not intended to be called from this class.</exception>
        /// <remarks>This method is not intended to be called from this class.</remarks>
        public virtual void VisitNode(Node node)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Defines the method called when SourceFile is visited.
        /// </summary>
        /// <param name="sourceFile">The sourceFile that has been visited.</param>
        /// <exception cref="NotImplementedException">This method is not intended to be called from this class.</exception>
        /// <remarks>This method is not intended to be called from this class.</remarks>
        public virtual void VisitSourceFile(SourceFile sourceFile)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Defines the method called when Wire is visited.
        /// </summary>
        /// <param name="wire">The wire that has been visited.</param>
        /// <exception cref="NotImplementedException">This method is not intended to be called from this class.</exception>
        /// <remarks>This method is not intended to be called from this class.</remarks>
        public virtual void VisitWire(Wire wire)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Defines the method called when Structure is visited.
        /// </summary>
        /// <param name="structure">The structure that has been visited.</param>
        /// <exception cref="NotImplementedException">This method is not intended to be called from this class.</exception>
        /// <remarks>This method is not intended to be called from this class.</remarks>
        public virtual void VisitStructure(Structure structure)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Defines the method called when Diagram is visited.
        /// </summary>
        /// <param name="diagram">The Diagram that has been visited.</param>
        /// <exception cref="NotImplementedException">This method is not intended to be called from this class.</exception>
        /// <remarks>This method is not intended to be called from this class.</remarks>
        public virtual void VisitDiagram(Diagram diagram)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Defines the method called when BorderNode is visited.
        /// </summary>
        /// <param name="borderNode">The BorderNode that has been visited.</param>
        /// <exception cref="NotImplementedException">This method is not intended to be called from this class.</exception>
        /// <remarks>This method is not intended to be called from this class.</remarks>
        public virtual void VisitBorderNode(BorderNode borderNode)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Defines the method called when Namespace is visited.
        /// </summary>
        /// <param name="n">The namespace that has been visited.</param>
        /// <exception cref="NotImplementedException">This method is not intended to be called from this class.</exception>
        /// <remarks>This method is not intended to be called from this class.</remarks>
        public virtual void VisitNamespace(Namespace n)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Defines the method called when a proxied XamlElement is visited.
        /// </summary>
        /// <param name="xamlElement">The element that has been visited.</param>
        /// <exception cref="NotImplementedException">This method is not intended to be called from this class.</exception>
        /// <remarks>This method is not intended to be called from this class.</remarks>
        public virtual void VisitXamlElement(XamlElement xamlElement)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Defines the method called when Content is visited.
        /// </summary>
        /// <param name="content">The content that has been visited.</param>
        /// <exception cref="NotImplementedException">This method is not intended to be called from this class.</exception>
        /// <remarks>This method is not intended to be called from this class.</remarks>
        public virtual void VisitContent(Content content)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Defines the method called when Definition is visited.
        /// </summary>
        /// <param name="definition">The Definition that has been visited.</param>
        /// <exception cref="NotImplementedException">This method is not intended to be called from this class.</exception>
        /// <remarks>This method is not intended to be called from this class.</remarks>
        public virtual void VisitDefinition(Definition definition)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Defines the method called when RootDiagram is visited.
        /// </summary>
        /// <param name="rootDiagram">The RootDiagram that has been visited.</param>
        /// <exception cref="NotImplementedException">This method is not intended to be called from this class.</exception>
        /// <remarks>This method is not intended to be called from this class.</remarks>
        public virtual void VisitRootDiagram(RootDiagram rootDiagram)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Defines the method called when RootScope is visited.
        /// </summary>
        /// <param name="rootScope">The RootScope that has been visited.</param>
        /// <exception cref="NotImplementedException">This method is not intended to be called from this class.</exception>
        /// <remarks>This method is not intended to be called from this class.</remarks>
        public virtual void VisitRootScope(RootScope rootScope)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Defines the method called when NestedDiagram is visited.
        /// </summary>
        /// <param name="nestedDiagram">The NestedDiagram that has been visited.</param>
        /// <exception cref="NotImplementedException">This method is not intended to be called from this class.</exception>
        /// <remarks>This method is not intended to be called from this class.</remarks>
        public virtual void VisitNestedDiagram(NestedDiagram nestedDiagram)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Defines the method called when WireJoint is Visited.
        /// </summary>
        /// <param name="wireJoint">The element that has been visited.</param>
        /// <exception cref="NotImplementedException">This method is not intended to be called from this class.</exception>
        /// <remarks>This method is not intended to be called from this class.</remarks>
        public virtual void VisitWireJoint(WireJoint wireJoint)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Defines the method called when WireSegment is visited.
        /// </summary>
        /// <param name="wireSegment">The wireSegment that has been visited.</param>
        /// <exception cref="NotImplementedException">This method is not intended to be called from this class.</exception>
        /// <remarks>This method is not intended to be called from this class.</remarks>
        public virtual void VisitWireSegment(WireSegment wireSegment)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Defines the method called when Terminal is visited.
        /// </summary>
        /// <param name="terminal">The terminal that has been visited.</param>
        /// <exception cref="NotImplementedException">This method is not intended to be called from this class.</exception>
        /// <remarks>This method is not intended to be called from this class.</remarks>
        public virtual void VisitTerminal(Terminal terminal)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Defines the method called when Wireable is visited.
        /// </summary>
        /// <param name="wireable">The wireable that has been visited.</param>
        /// <exception cref="NotImplementedException">This method is not intended to be called from this class.</exception>
        /// <remarks>This method is not intended to be called from this class.</remarks>
        public virtual void VisitWireable(Wireable wireable)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Defines the method called when Connectable is visited.
        /// </summary>
        /// <param name="connectable">The connectable that has been visited.</param>
        /// <exception cref="NotImplementedException">This method is not intended to be called from this class.</exception>
        /// <remarks>This method is not intended to be called from this class.</remarks>
        public virtual void VisitConnectable(Connectable connectable)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Defines the method called when WireableTerminal is visited.
        /// </summary>
        /// <param name="wireableTerminal">The wireableTerminal that has been visited.</param>
        /// <exception cref="NotImplementedException">This method is not intended to be called from this class.</exception>
        /// <remarks>This method is not intended to be called from this class.</remarks>
        public virtual void VisitWireableTerminal(WireableTerminal wireableTerminal)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Defines the method called when WireTerminal is visited.
        /// </summary>
        /// <param name="wireTerminal">The wireTerminal that has been visited.</param>
        /// <exception cref="NotImplementedException">This method is not intended to be called from this class.</exception>
        /// <remarks>This method is not intended to be called from this class.</remarks>
        public virtual void VisitWireTerminal(WireTerminal wireTerminal)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Defines the method called when BorderNodeTerminal is visited.
        /// </summary>
        /// <param name="borderNodeTerminal">The borderNodeTerminal that has been visited.</param>
        /// <exception cref="NotImplementedException">This method is not intended to be called from this class.</exception>
        /// <remarks>This method is not intended to be called from this class.</remarks>
        public virtual void VisitBorderNodeTerminal(BorderNodeTerminal borderNodeTerminal)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Defines the method called when Tunnel is visited.
        /// </summary>
        /// <param name="tunnel">The tunnel that has been visited.</param>
        /// <exception cref="NotImplementedException">This method is not intended to be called from this class.</exception>
        /// <remarks>This method is not intended to be called from this class.</remarks>
        public virtual void VisitTunnel(Tunnel tunnel)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Defines the method called when SimpleTunnel is visited.
        /// </summary>
        /// <param name="simpleTunnel">The simpleTunnel that has been visited.</param>
        /// <exception cref="NotImplementedException">This method is not intended to be called from this class.</exception>
        /// <remarks>This method is not intended to be called from this class.</remarks>
        public virtual void VisitSimpleTunnel(SimpleTunnel simpleTunnel)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Defines the method called when SimpleStructure is visited.
        /// </summary>
        /// <param name="simpleStructure">The simpleStructure that has been visited.</param>
        /// <exception cref="NotImplementedException">This method is not intended to be called from this class.</exception>
        /// <remarks>This method is not intended to be called from this class.</remarks>
        public virtual void VisitSimpleStructure(SimpleStructure simpleStructure)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Defines the method called when NodeTerminal is visited.
        /// </summary>
        /// <param name="nodeTerminal">The nodeTerminal that has been visited.</param>
        /// <exception cref="NotImplementedException">This method is not intended to be called from this class.</exception>
        /// <remarks>This method is not intended to be called from this class.</remarks>
        public virtual void VisitNodeTerminal(NodeTerminal nodeTerminal)
        {
            throw new NotImplementedException();
        }
    }
}
