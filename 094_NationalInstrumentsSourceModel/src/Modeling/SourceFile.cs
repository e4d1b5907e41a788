using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using NationalInstruments.Composition;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Naming;

namespace NationalInstruments.SourceModel.Modeling
{
	/// <summary>
	/// A file of source: the namespaces (each holding a definition) read from or written to one
	/// stream, with the transaction manager all changes of its elements go through.
	/// Written new: declared in no part. What it does follows its callers: SourceFileParser reads
	/// the "SourceFile" element (its Version attribute into <see cref="LoadedVersion"/>, a version
	/// above <see cref="CurrentVersion"/> is refused) and adds <see cref="Namespaces"/>;
	/// SourceFileReference makes one through the host, loads it, saves it and hands it its
	/// <see cref="Envoy"/>; Content finds it as <c>File</c>, as its transaction manager's owner and
	/// as its rule registrar.
	/// </summary>
	[Export(typeof(SourceFile))]
	[PartCreationPolicy(CreationPolicy.NonShared)]
	public class SourceFile : Content, ITransactionManagerOwner, IRuleRegistrar, IMessageGroupScope
	{
		private static readonly Version _currentVersion = new Version(1, 0, 0, 0);
		private TransactionManager _transactionManager;
		private TypeFilteredCollection<Namespace, Element> _namespaces;
		private MessageGroup _allMessages;

		/// <summary>Initializes a new instance.</summary>
		public SourceFile()
		{
			LoadedVersion = _currentVersion;
		}

		/// <summary>Gets the version of the file format this program writes.</summary>
		public static Version CurrentVersion
		{
			get { return _currentVersion; }
		}

		/// <summary>Gets or sets the composition host (exported definitions, parsers, rules).</summary>
		[Import(AllowDefault = true)]
		public ICompositionHost Host { get; set; }

		/// <summary>Gets or sets the version of the file format the file was read from.</summary>
		public Version LoadedVersion { get; set; }

		/// <summary>Gets or sets the project item the file belongs to.</summary>
		public Envoy Envoy { get; set; }

		/// <summary>Gets the namespaces of the file.</summary>
		public IParentChildCollection<Namespace> Namespaces
		{
			get
			{
				if (_namespaces == null)
				{
					_namespaces = new TypeFilteredCollection<Namespace, Element>(Children);
				}
				return _namespaces;
			}
		}

		/// <summary>Gets the main definition: the first definition of the first namespace (or the first definition directly in the file).</summary>
		public Definition MainDefinition
		{
			get
			{
				return Namespaces.SelectMany(n => n.Definitions).FirstOrDefault()
					?? Children.OfType<Definition>().FirstOrDefault();
			}
		}

		/// <summary>Gets the name of the main definition.</summary>
		public QualifiedName Name
		{
			get
			{
				Definition definition = MainDefinition;
				return definition != null ? definition.Name : null;
			}
		}

		/// <inheritdoc/>
		public override ITransactionManager TransactionManager
		{
			get { return Manager; }
		}

		/// <inheritdoc/>
		public override ITransactionRecruiter TransactionRecruiter
		{
			get { return Manager; }
		}

		/// <inheritdoc/>
		public override IRuleRegistrar RuleRegistrar
		{
			get { return this; }
		}

		/// <inheritdoc/>
		public override IModel Model
		{
			get { return MainDefinition as IModel; }
		}

		private TransactionManager Manager
		{
			get
			{
				if (_transactionManager == null)
				{
					_transactionManager = new TransactionManager(Host);
				}
				return _transactionManager;
			}
		}

		/// <summary>
		/// Reads the file from a stream (an XML "SourceFile" element). The read is one transaction
		/// that is then discarded, so it can't be undone; the file counts as saved, unless a parser upgraded what it read
		/// (<see cref="ModelParserResult.RequiresDirtying"/>).
		/// </summary>
		public void Load(Stream stream, ModelParserOptions options)
		{
			if (Host == null)
			{
				throw new InvalidOperationException("A source file needs a composition host to find its model parsers");
			}
			SourceFileParser parser = Host.CreateInstance<SourceFileParser>();
			parser.Initialize(stream, options);
			bool requiresDirtying = false;
			using (IActiveTransaction transaction = TransactionManager.BeginTransaction("Load", TransactionPurpose.NonUser))
			{
				ModelParserResult result = parser.ParseSourceFile(this);
				requiresDirtying = result.RequiresDirtying;
				foreach (Message message in result.Messages.Where(m => m.ReportingElement == null))
				{
					Messages.Add(message);
				}
				transaction.Commit();
			}
			TransactionManager.DiscardAllTransactions();
			TransactionManager.SetLastUserTransactionAsSaveMarker();
			var manager = TransactionManager as TransactionManager;
			if (requiresDirtying && manager != null)
			{
				manager.MarkLoadedStateUnsaved();
			}
			foreach (Content content in GetDescendantsDepthFirst(null).OfType<Content>().ToList())
			{
				if (content.State == ContentState.PartiallyParsed || content.State == ContentState.FullyParsed)
				{
					content.ParseComplete(LoadedVersion);
				}
			}
		}

		/// <summary>Writes the file: a "SourceFile" element with the current version and each namespace's definition as its model writes it.</summary>
		/// <returns>The UTF-8 bytes of the file.</returns>
		public byte[] Save()
		{
			var settings = new XmlWriterSettings { Encoding = new UTF8Encoding(false), Indent = true };
			using (var output = new MemoryStream())
			{
				using (XmlWriter writer = XmlWriter.Create(output, settings))
				{
					writer.WriteStartDocument();
					writer.WriteStartElement("SourceFile");
					writer.WriteAttributeString("Version", CurrentVersion.ToString());
					foreach (Element child in Children.Where(c => !Children.IsAlias(c)))
					{
						var ns = child as Namespace;
						if (ns != null)
						{
							writer.WriteStartElement("Namespace");
							writer.WriteAttributeString("Name", ns.Name != null ? ns.Name.ToString() : string.Empty);
							foreach (Definition definition in ns.Definitions)
							{
								WriteModel(writer, definition);
							}
							writer.WriteEndElement();
						}
						else if (child is Definition)
						{
							WriteModel(writer, child);
						}
					}
					writer.WriteEndElement();
					writer.WriteEndDocument();
				}
				return output.ToArray();
			}
		}

		private static void WriteModel(XmlWriter writer, Element element)
		{
			var model = element as IModel ?? element.Model;
			if (model == null)
			{
				throw new InvalidOperationException("The element has no model to write it");
			}
			IModelGenerator generator = model.CreateGenerator();
			using (var context = generator is IDiagramModelGeneratorContextSite
				? new DiagramModelGeneratorContext((IDiagramModelGeneratorContextSite)generator)
				: null)
			{
				generator.Initialize(writer, context);
				generator.Generate(element, PropertyContext.EmptyContext);
			}
		}

		/// <summary>Tells every content of the file that the file finished loading in the background.</summary>
		public void NotifyBackgroundLoadComplete()
		{
			ForSelfAndEachDescendantOfType<Content>(null, c => c.OnSourceFileBackgroundLoadComplete());
		}

		/// <inheritdoc/>
		public override void AcceptVisitor(IElementVisitor visitor)
		{
			if (visitor.BaseCalling == ElementVisitorBaseCalling.Before)
			{
				base.AcceptVisitor(visitor);
			}
			visitor.VisitSourceFile(this);
			if (visitor.BaseCalling == ElementVisitorBaseCalling.After)
			{
				base.AcceptVisitor(visitor);
			}
		}

		#region IMessageGroupScope

		/// <inheritdoc/>
		public IMessageGroupScope ParentMessageGroupScope
		{
			get { return Parent != null ? Parent.MessageScope : null; }
		}

		/// <inheritdoc/>
		public MessageGroup AllMessages
		{
			get
			{
				if (_allMessages == null)
				{
					_allMessages = new MessageGroup();
				}
				return _allMessages;
			}
		}

		#endregion

		#region IRuleRegistrar

		/// <inheritdoc/>
		public void RegisterRulesForModel(IModel model)
		{
			Manager.RegisterRulesForModel(model);
		}

		/// <inheritdoc/>
		public void RegisterBatchRule(ModelBatchRule rule)
		{
			Manager.RegisterBatchRule(rule);
		}

		/// <inheritdoc/>
		public InstanceRule RegisterInstanceRule(Element registeringElement, Type instanceRuleType, Element targetElement)
		{
			return Manager.RegisterInstanceRule(registeringElement, instanceRuleType, targetElement);
		}

		/// <inheritdoc/>
		public void UnregisterInstanceRule(Element registeringElement, Type instanceRuleType, Element targetElement)
		{
			Manager.UnregisterInstanceRule(registeringElement, instanceRuleType, targetElement);
		}

		/// <inheritdoc/>
		public TouchRule RegisterTouchRule(Type touchRuleType, Element targetElement)
		{
			return Manager.RegisterTouchRule(touchRuleType, targetElement);
		}

		/// <inheritdoc/>
		public void UnregisterTouchRule(Type touchRuleType, Element targetElement)
		{
			Manager.UnregisterTouchRule(touchRuleType, targetElement);
		}

		/// <inheritdoc/>
		public List<Type> GetActiveRuleTypes()
		{
			return Manager.GetActiveRuleTypes();
		}

		/// <inheritdoc/>
		public void DisableRule(Type ruleType)
		{
			Manager.DisableRule(ruleType);
		}

		/// <inheritdoc/>
		public void EnableRule(Type ruleType)
		{
			Manager.EnableRule(ruleType);
		}

		/// <inheritdoc/>
		public void DisableAllRules()
		{
			Manager.DisableAllRules();
		}

		/// <inheritdoc/>
		public void EnableAllRules()
		{
			Manager.EnableAllRules();
		}

		/// <inheritdoc/>
		public void ProcessMergedTransactionItem(TransactionItem item)
		{
			Manager.ProcessMergedTransactionItem(item);
		}

		#endregion
	}
}
