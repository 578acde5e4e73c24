/*
 * Contract for two lookups: a URL string to an IPublicationMapping, and a publication id to a list
 * of URL strings.
 */
using System.Collections.Generic;
using Garletor.Web.Delivery.Core;
using Garletor.Web.Delivery.Model.Mapping;

namespace Garletor.Web.Delivery.Dynamic
{
	public interface IDynamicMappingsRetriever
	{
		IPublicationMapping GetPublicationMapping(string url);
		List<string> GetPublicationUrls(int publicationId);
	}
}
