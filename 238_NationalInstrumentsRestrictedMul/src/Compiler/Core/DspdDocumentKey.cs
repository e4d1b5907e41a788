/*
 * Identifies an HLS estimate request by document name, semantic revision and three directive
 * settings, so the HLS cache manager's concurrent dictionary returns a stored result when the same
 * document is estimated again under matching directives.
 */
using System;
using NationalInstruments;
using NationalInstruments.Dfir;
using NationalInstruments.Fpga.Dfir;

namespace NationalInstruments.Restricted.MultirateDiagram.Compiler.Core
{
    internal struct DspdDocumentKey : IEquatable<DspdDocumentKey>
	{
	    private readonly string _name;
	    private readonly SemanticRevisionId _revisionId;
	    /// <summary>
	    /// Held by reference; Equals, GetHashCode and ToString all read its settings, so every key
	    /// in use needs non-null directives.
	    /// </summary>
	    private readonly IDirectives _directives;

		public DspdDocumentKey(string name, SemanticRevisionId revisionId, IDirectives directives)
	    {
	        _name = name;
	        _revisionId = revisionId;
	        _directives = directives;
	    }

        public override string ToString()
        {
            return _name + "#" + _revisionId + "#" + _directives.RoutingMargin + "#" + _directives.ClockRate + "#" + _directives.Throughput;
        }

	    public bool Equals(DspdDocumentKey other)
	    {
	        // Clock rate and throughput must match exactly, while routing margins count as equal
	        // when they differ by less than 0.001: margins 0.5 and 0.5004 match, 0.5 and 0.502 do
	        // not.
	        return 	string.Equals(_name, other._name) &&
                    _revisionId == other._revisionId &&
                    (_directives.ClockRate == other._directives.ClockRate &&
                     _directives.Throughput == other._directives.Throughput &&
                     Math.Abs(_directives.RoutingMargin - other._directives.RoutingMargin) < 0.001);
	    }

	    public override bool Equals(object obj)
	    {
	        if (ReferenceEquals(null, obj))
	        {
	            return false;
	        }
	        // A boxed key of this type is compared through the typed overload; any other object
	        // gives false.
	        return obj is DspdDocumentKey && Equals((DspdDocumentKey) obj);
	    }

	    public override int GetHashCode()
	    {
	        unchecked
	        {
	            int hashCode = (_name.GetHashCode() * 397) ^ _revisionId.GetHashCode();
	            // Only values that Equals compares exactly are hashed; the routing margin is left out
	            // because it is compared with a tolerance.
	            hashCode = (hashCode * 397) ^ _directives.ClockRate.GetHashCode();

	            return hashCode;
	        }
	    }

        public static bool operator ==(DspdDocumentKey left, DspdDocumentKey right)
        {
            return left.Equals(right);
        }

        public static bool operator !=(DspdDocumentKey left, DspdDocumentKey right)
	    {
	        return !left.Equals(right);
	    }
	}
}
