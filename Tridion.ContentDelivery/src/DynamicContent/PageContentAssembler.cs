/*
 * Page content requests go to an IPageContentAssembler taken from DynamicContentFactory once, when
 * the object is built. Each GetContent overload passes its arguments on unchanged and returns the
 * assembler's string. Pages can be addressed by URI or by publication and page ids, with or
 * without a variables dictionary.
 */
using Garletor.Web.Delivery.Dynamic;
using System;
using System.Collections.Generic;

namespace Tridion.ContentDelivery.DynamicContent
{
	public sealed class PageContentAssembler : IDisposable
	{
		private readonly IPageContentAssembler _pageContentAssembler;

		public PageContentAssembler()
		{
			// The assembler is read only here, and every later GetContent call reuses this same
			// reference.
			_pageContentAssembler = DynamicContentFactory.PageContentAssembler;
		}

		public string GetContent(string pageURI)
		{
			return _pageContentAssembler.GetContent(pageURI);
		}

		public string GetContent(string pageURI, IDictionary<string, string> variables)
		{
			return _pageContentAssembler.GetContent(pageURI, variables);
		}

		public string GetContent(int publicationId, int pageId)
		{
			return _pageContentAssembler.GetContent(publicationId, pageId);
		}

		public string GetContent(int publicationId, int pageId, IDictionary<string, string> variables)
		{
			return _pageContentAssembler.GetContent(publicationId, pageId, variables);
		}

		#region IDisposable members
		/// <summary>
		/// Release all resources held by the class.
		/// </summary>
		public void Dispose()
		{
		}
		#endregion
	}
}
