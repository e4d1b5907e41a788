/*
 * Feeds NodeBoundsMutation a one-entry table mapping UnflattenFromByteArray elements to
 * NodeBoundsMutationInfo(40, 40). All mutation work, including the backward direction, comes from
 * the base class.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using NationalInstruments;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel.Mutation;
namespace NationalInstruments.VI.SourceModel.Mutation
{
	internal class UnflattenFromByteArrayNodeBoundsMutation : NodeBoundsMutation
	{
		private static readonly Dictionary<XName, NodeBoundsMutationInfo> _mutationInfo = new Dictionary<XName, NodeBoundsMutationInfo>
		{
			{
				XName.Get("UnflattenFromByteArray", "http://www.ni.com/LabVIEW.VI"),
				new NodeBoundsMutationInfo(40f, 40f)
			}
		};

		/// <summary>
		/// No attributes argument is passed, so the base constructor's own choice applies.
		/// </summary>
		public UnflattenFromByteArrayNodeBoundsMutation(Version version, DateTime dateAdded)
			: base(_mutationInfo, version, dateAdded)
		{
		}
	}
}
