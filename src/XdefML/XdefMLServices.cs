/*
 * Builds vendor names by joining a strategy's base name, start delimiter, index and end delimiter,
 * with null parts as empty text. Indices start at StartIndex (default 0) and step by Increment
 * (default 1). ResolveParameterVendorNames chooses an owner occurrence count from the owner type
 * and calls GenerateVendorNames, which relies on GetVendorNameRange. GenerateNamingRange folds the
 * same indices into one range string. Methods built on yield produce their names lazily.
 */
namespace IXVIVEL.XdefML
{
	using System;
	using System.Collections.Generic;
	using System.Linq;

	internal class XdefMLServices: IXdefMLServices
	{
		public IEnumerable<string> ResolveParameterVendorNames<T>(T owner, IParameter parameter)
			where T: IHasParameterDefinitions
		{
			// Instrument configurations and channel groups pass no owner count, so a parameter
			// without a Number gets a single name.
			if(owner is IInstrumentConfiguration)
                return GenerateVendorNames(parameter.VendorName, parameter.Number, null);
			if(owner is IChannelGroup)
                return GenerateVendorNames(parameter.VendorName, parameter.Number, null);
			else if (owner is IChannel)
			{
				// Channels and processes pass their own Number, so an unnumbered parameter can get
				// one name per owner occurrence.
				return GenerateVendorNames(parameter.VendorName, parameter.Number, (owner as IChannel).Number);
			}
			else if(owner is IProcess)
			{
				return GenerateVendorNames(parameter.VendorName, parameter.Number, (owner as IProcess).Number);
			}
			else
				throw new ArgumentException(string.Format("The owner type {0} is not supported",owner.GetType())); 
		}

		public string GenerateNamingRange(INamingStrategy namingStrategy, int? numberOfOccurrences)
		{
			return GenerateNamingRange(namingStrategy, numberOfOccurrences, ":", true);
		}

		public string GenerateNamingRange(INamingStrategy namingStrategy, int? numberOfOccurrences, string rangeIndicator)
		{
			return GenerateNamingRange(namingStrategy, numberOfOccurrences, rangeIndicator, true);
		}

		public string GenerateNamingRange(INamingStrategy namingStrategy, int? numberOfOccurrences, string rangeIndicator,bool formatRangeRightToLeft)
		{
			// A null, zero or one occurrence count gives a single name, with no index unless
			// StartIndex is set.
			if ((numberOfOccurrences ?? 1) < 2)
				return GetVendorNameRange(namingStrategy, Math.Max(numberOfOccurrences ?? 1, 1)).First();
			// The last index is StartIndex plus (occurrences − 1) × Increment: base "ch",
			// delimiters "[" and "]", start 0, step 1 and 8 occurrences give "ch[7:0]", or
			// "ch[0:7]" when formatted left to right.
			return string.Format("{0}{1}{2}{3}{4}{5}", namingStrategy.BaseName??string.Empty, namingStrategy.StartDelimiter??string.Empty,
				formatRangeRightToLeft?(numberOfOccurrences ?? 1) * (namingStrategy.Increment ?? 1) + (namingStrategy.StartIndex ?? 0) - (namingStrategy.Increment ?? 1) : namingStrategy.StartIndex ?? 0,
				rangeIndicator,
				 formatRangeRightToLeft ? namingStrategy.StartIndex  ?? 0: (numberOfOccurrences ?? 1) * (namingStrategy.Increment ?? 1) + (namingStrategy.StartIndex ?? 0) - (namingStrategy.Increment ?? 1),
				namingStrategy.EndDelimiter ?? string.Empty);
		}

		/// <summary>
		/// Take the naming strategy and an index, and increment the name base on the strategy and the index
		/// </summary>
		public IEnumerable<INamingStrategyInstance> GenerateVendorNameParts(INamingStrategy ns, int? occurrences)
		{
			if (occurrences.HasValue && occurrences.Value > 1)
			{
				// Start 1, step 2 and three occurrences give indices 1, 3 and 5.
				for (int i = 0; i < occurrences; i++)
					yield return new NamingStrategyInstance(ns, i * (ns.Increment ?? 1) + (ns.StartIndex ?? 0));
			}
			else
				yield return new NamingStrategyInstance(ns);
		}

		/// <summary>
		/// Take the naming strategy and an index, and increment the name base on the strategy and the index
		/// </summary>
		public string ConstructVendorName(INamingStrategyInstance namingStrategyInstance)
		{
			return string.Format("{0}{1}{2}{3}", namingStrategyInstance.BaseName ?? string.Empty, namingStrategyInstance.StartDelimiter ?? string.Empty, namingStrategyInstance.Index.HasValue?namingStrategyInstance.Index.Value.ToString():string.Empty, namingStrategyInstance.EndDelimiter ?? string.Empty);
		}

		public string ConstructVendorName(INamingStrategyBase namingStrategyBase, int instanceIndex)
		{
			return ConstructVendorName(new NamingStrategyInstance(namingStrategyBase, instanceIndex));
		}

		public IEnumerable<string> GenerateVendorNames(INamingStrategy ns, int? occurrences, int? ownerOccurrences)
		{
			if (occurrences.HasValue)
			{
				// The parameter's own count wins; zero gives an empty sequence.
				return GetVendorNameRange(ns, occurrences.Value);
			}
			else
			{
				if((ownerOccurrences??1)<2)
					return new List<string>(){(ns.BaseName ?? string.Empty)+ (ns.StartDelimiter ?? string.Empty) + (ns.StartIndex == null ? string.Empty : ns.StartIndex.ToString()) + (ns.EndDelimiter ?? string.Empty)};
				else if (!(string.IsNullOrEmpty(ns.StartDelimiter) && string.IsNullOrEmpty(ns.EndDelimiter)) || ns.Increment != null || ns.StartIndex != null)
					return GetVendorNameRange(ns, ownerOccurrences.Value);
				else
					return new List<string>(){ ns.BaseName ?? string.Empty};	
			}
		}

		private IEnumerable<string> GetVendorNameRange(INamingStrategy ns, int occurrences)
		{
			// The index is left out only for a single occurrence with no StartIndex; otherwise the
			// defaults of start 0 and step 1 give ch[0], ch[1], ch[2] for three occurrences.
			for (int i = 0; i < occurrences; i++)
				yield return string.Format("{0}{1}{2}{3}", ns.BaseName ?? string.Empty, ns.StartDelimiter ?? string.Empty, occurrences == 1 && ns.StartIndex == null ? string.Empty : (i * (ns.Increment ?? 1) + (ns.StartIndex ?? 0)).ToString(), ns.EndDelimiter ?? string.Empty);
		}
	}
}
