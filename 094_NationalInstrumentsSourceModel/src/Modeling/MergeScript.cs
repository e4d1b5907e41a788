using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using NationalInstruments.Composition;

namespace NationalInstruments.SourceModel.Modeling
{
	/// <summary>
	/// A serializable definition of how merging is to be done on open files. The source text for constructing
	/// elements to merge is stored internally as an XmlFragment.
	/// </summary>
	public class MergeScript : Element
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public MergeScript()
		{
			MergeGroups = new List<MergeGroup>();
			MergeData = new Dictionary<string, string>();
		}

		/// <summary>
		/// <see cref="Element.MessageScope" />
		/// </summary>
		public override IMessageGroupScope MessageScope
		{
			// A merge script stands alone, so it has no model, file, message scope, transaction
			// manager or rule registrar.
			get { return null; }
		}

		/// <summary>
		/// <see cref="Element.Model" />
		/// </summary>
		public override IModel Model
		{
			get { return null; }
		}

		/// <summary>
		/// <see cref="Element.File" />
		/// </summary>
		public override SourceFile File
		{
			get { return null; }
		}

		/// <summary>
		/// <see cref="Element.TransactionManager" />
		/// </summary>
		public override ITransactionManager TransactionManager
		{
			get { return null; }
		}

		/// <summary>
		/// <see cref="Element.TransactionRecruiter" />
		/// </summary>
		public override ITransactionRecruiter TransactionRecruiter
		{
			// Unlike the neighbouring overrides, this never returns null.
			get { return NullRecruiter.Current; }
		}

		/// <summary>
		/// <see cref="Element.RuleRegistrar"/>
		/// </summary>
		public override IRuleRegistrar RuleRegistrar
		{
			get { return null; }
		}

		/// <summary>
		/// Support for IElementVisitor implementers.
		/// </summary>
		/// <param name="visitor">
		/// visitor to an instance of <see cref="IElementVisitor"/>
		/// </param>
		public override void AcceptVisitor(IElementVisitor visitor)
		{
			// BaseCalling decides whether the base visit runs before or after VisitMergeScript.
			// Any other value skips the base visit.
			if (visitor.BaseCalling == ElementVisitorBaseCalling.Before)
			{
				base.AcceptVisitor(visitor);
			}
			visitor.VisitMergeScript(this);
			if (visitor.BaseCalling == ElementVisitorBaseCalling.After)
			{
				base.AcceptVisitor(visitor);
			}
		}

		/// <summary>
		/// Releases a transaction recruiter that is not attached to a transaction.
		/// </summary>
		/// <returns>A transaction Recruiter or null.</returns>
		internal override ITransactionRecruiter ReleaseUnattachedRecruiter()
		{
			// A merge script holds no recruiter, so there is never one to release.
			return null;
		}

		/// <summary>
		/// Finds the merge group belonging to the input merge element.
		/// </summary>
		/// <param name="startingMergeElement">The element we are matching against.</param>
		/// <returns>The merge group whose definition matches the input element.</returns>
		public MergeGroup MatchingMergeGroup(Element startingMergeElement)
		{
			// Picks the first group, in list order, whose path evaluated against the element
			// yields that same element; returns null if no group matches.
			return MergeGroups.FirstOrDefault(group => group.MatchStartingLocation.Matches(startingMergeElement).Contains(startingMergeElement));
		}

		/// <summary>
		/// Gets a collection of objects specifying how to add items to a file and what to call the
		/// items and how to match the the items.
		/// </summary>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists", Justification = "TODO")]
		public List<MergeGroup> MergeGroups { get; private set; }

		/// <summary>
		/// Gets a collection of values for replacements in the merge group items
		/// </summary>
		public Dictionary<string, string> MergeData { get; private set; }

		/// <summary>
		/// Creates a merge script from a string.
		/// </summary>
		/// <param name="xml">XML merge script for creating a merge script.</param>
		/// <param name="host">Composition host used to initialize the source file parser.</param>
		/// <returns>The merge script.</returns>
		public static MergeScript FromString(string xml, ICompositionHost host)
		{
			// The parser comes from the composition host so that its dependencies are supplied.
			var sourceFileParser = host.CreateInstance<SourceFileParser>();
			// The text is parsed as UTF-8 bytes. The stream is disposed on leaving the block, so
			// parsing must finish inside it.
			using (MemoryStream mstream = new MemoryStream(Encoding.UTF8.GetBytes(xml)))
			{
				mstream.Seek(0, SeekOrigin.Begin);
				sourceFileParser.Initialize(mstream);
				return sourceFileParser.ParseMergeScript();
			}
		}
	}
}
