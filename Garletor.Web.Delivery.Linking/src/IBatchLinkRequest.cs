using System.Collections.Generic;

namespace Garletor.Web.Delivery.Linking
{
	/// <summary>
	/// Interface representation of link request.
	/// <see cref="IBatchLinkRetriever"/>
	/// </summary>
	public interface IBatchLinkRequest
	{
		/// <summary>
		/// Link Request Map
		/// </summary>
		IDictionary<string, string> LinkRequestParameters { get; }
	}
}
