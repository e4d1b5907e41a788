using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.SystemModel.Envoys
{
	/// <summary>
	/// Concrete implementation of the <see cref="IEnvoyBindingKeywordService"/>
	/// </summary>
	public class EnvoyBindingKeywordService : IEnvoyBindingKeywordService
	{
		private readonly BindingKeyword[] _bindingKeywords;
		private readonly BindingKeyword[] _forbiddenKeywords;

		/// <summary>
		/// Calculate the expected binding keywords for the given content, collating them from the <see cref="IEnvoyBindingKeywordService"/> instances registered for the content's kind. If an explicit target is not supplied, the general <see cref="TargetKind"/> is used.
		/// </summary>
		/// <param name="content">The content being considered for binding expression calculation.</param>
		/// <param name="target">The explicit target which is to be considered alongside the specified content. This argument is optional.</param>
		public static IEnumerable<BindingKeyword> CalculateBindingKeywords(ISystemModelContent content, IProcess? target)
		{
			// Without an explicit target, the general TargetKind fetched from the content's
			// curator is used, so the services registered for that pairing still apply.
			var expectedTargetKind = ((ISystemModelContent?)target)?.Kind ?? content.Curator.GetKind<TargetKind>();
			var enumerableCollectionOfSetsOfKeywords = content.Kind.QueryDoubleDispatchService<IEnvoyBindingKeywordService>(expectedTargetKind);
			var resultantBindingKeywords = new HashSet<BindingKeyword>();
			var forbiddenKeywords = new HashSet<BindingKeyword>();
			foreach (var keywordService in enumerableCollectionOfSetsOfKeywords)
			{
				resultantBindingKeywords.AddRange(keywordService.GetBindingKeywords(content));
				forbiddenKeywords.AddRange(keywordService.GetForbiddenBindingKeywords(content));
			}
			// Forbidden keywords are removed only after every service has contributed, so a
			// keyword forbidden by one service is dropped even when another service supplies it.
			resultantBindingKeywords.ExceptWith(forbiddenKeywords);
			// These two keywords are added after the removal, so a forbidden list can never strip
			// them; every result holds at least these two.
			resultantBindingKeywords.Add(ProcessBackedEnvoyServiceMetaFactory.BindingKeyword);
			resultantBindingKeywords.Add(content.Kind.ToKeyword());
			// Sorting gives a stable order for the same set, whatever order the services were
			// enumerated in.
			return resultantBindingKeywords.OrderBy(keyword => keyword);
		}

		/// <summary>
		/// Construct an instance using the passed in binding keywords.
		/// </summary>
		public EnvoyBindingKeywordService(params BindingKeyword[] bindingKeywords)
			: this(bindingKeywords, Enumerable.Empty<BindingKeyword>())
		{
		}

		/// <summary>
		/// Construct an instance using the passed in binding keywords.
		/// </summary>
		public EnvoyBindingKeywordService(IEnumerable<BindingKeyword> bindingKeywords, IEnumerable<BindingKeyword> forbiddenKeywords)
		{
			// Both inputs are copied to arrays here, so the sequences are enumerated once and
			// later changes to them do not affect this instance.
			_bindingKeywords = bindingKeywords.ToArray();
			_forbiddenKeywords = forbiddenKeywords.ToArray();
		}

		/// <summary>
		/// Gets the binding keywords.
		/// </summary>
		public virtual IEnumerable<BindingKeyword> GetBindingKeywords(ISystemModelContent content)
		{
			return _bindingKeywords;
		}

		/// <summary>
		/// Gets the forbidden binding keywords.
		/// </summary>
		public virtual IEnumerable<BindingKeyword> GetForbiddenBindingKeywords(ISystemModelContent content)
		{
			return _forbiddenKeywords;
		}
	}
}
