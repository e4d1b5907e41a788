/*
 * Serves as a base node that keeps its child elements in one OwnerComponentCollection and answers
 * terminal-configuration queries with fixed defaults. Generation output adds to the base set only
 * those children that report themselves as configured terminals. Derived nodes change behavior by
 * overriding the virtual members for capabilities, configuration order and related inputs.
 */
using NationalInstruments.DataTypes;
using NationalInstruments.Restricted.MultirateDiagram.SourceModel;
using NationalInstruments.Restricted.MultirateDiagram.Interfaces.Analysis;
using NationalInstruments.Restricted.MultirateDiagram.Interfaces.DocumentModel;
using NationalInstruments.Restricted.MultirateDiagram.Interfaces.Dfir;
using NationalInstruments.Core;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.LabVIEW.DspDiagram.DocumentModel.Core;
using System.Collections.Generic;
using System.Linq;
using System.Numerics;
using System.Windows;

namespace NationalInstruments.Restricted.MultirateDiagram.DocumentModel
{
   /// <summary>
   /// Implementation of <see cref="Element"/> and <see cref="IConfigurableTerminalOwner"/>.
   /// </summary>
   public class ConfigurableTerminalNode : BaseNode, IConfigurableTerminalOwner
   {
      private readonly OwnerComponentCollection _components;

      protected ConfigurableTerminalNode()
      {
         // Created once with this node passed in; Components returns this same instance, so every
         // enumeration of children reads it.
         _components = new OwnerComponentCollection(this);
      }

      /// <inheritdoc />
      public override IEnumerable<Element> Components
      {
         get { return _components; }
      }

      /// <inheritdoc />
      public override IEnumerable<Element> ComponentsForGenerate(ElementGenerationOptions options)
      {
         // A child is kept only if it implements IConfigurableTerminalState and its IsConfigured
         // is true, so any other child, including a terminal not yet configured, is dropped; the
         // base components are always kept, ahead of these.
         return base.ComponentsForGenerate(options).Concat(
             Components.Where(terminal => terminal is IConfigurableTerminalState && ((IConfigurableTerminalState)terminal).IsConfigured));
      }

      /// <inheritdoc />
      public virtual ConfigurableTerminalCapabilities GetConfigurableTerminalCapabilities(ConfigurableTerminal terminal)
      {
         return ConfigurableTerminalCapabilities.None;
      }

      /// <inheritdoc />
      public IFixedPointParameters ConfiguredFixedPointParameters
      {
         // Computed from the current Definition on each read, so nothing is cached on the node.
         get { return GetFixedPointParametersFromDefinition(Definition); }
      }

      /// <inheritdoc />
      public virtual bool ConfigureTerminalsIndependently
      {
         get { return false; }
      }

      /// <inheritdoc />
      public virtual bool ConfigureTerminalsInReverseOrder
      {
         get { return false; }
      }

      /// <inheritdoc />
      public bool IsTypeConfigurationDisabled(IConfigurableTerminal terminal)
      {
         // Unlike the neighboring members this one is not virtual, so every derived node reports
         // type configuration as enabled.
         return false;
      }

      /// <inheritdoc />
      public virtual IEnumerable<Terminal> RelatedInputTerminals(IConfigurableTerminal terminal)
      {
         return Enumerable.Empty<Terminal>();
      }
   }
}
