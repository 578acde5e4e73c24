/*
 * Page content is fetched through a library PageContentFactory that each instance creates for
 * itself, by publication and page id or by page URI, and the result comes back wrapped in this
 * namespace's CharacterData.
 */
using Garletor.Web.Delivery.Dynamic;
using Garletor.Web.Delivery.Model.Data;
using System;

namespace Tridion.ContentDelivery.DynamicContent
{
	public sealed class PageContentFactory : IDisposable
	{
		private readonly IPageContentFactory _pageContentFactory;

		public PageContentFactory()
		{
			_pageContentFactory = new Garletor.Web.Delivery.Dynamic.PageContentFactory();
		}

		public CharacterData GetPageContent(int publicationId, int pageId)
		{
			return Wrap(_pageContentFactory.GetPageContent(publicationId, pageId));
		}

		public CharacterData GetPageContent(string pageUri)
		{
			return Wrap(_pageContentFactory.GetPageContent(pageUri));
		}

		/// <summary>
		/// A null result from the library stays null and is not wrapped, so callers must test the
		/// result for null.
		/// </summary>
		internal CharacterData Wrap(ICharacterData c) {
			if (c == null)
				return null;
			return new CharacterData(c);
		}
		#region IDisposable members
		/// <summary>
		/// Release all resources held by the class.
		/// </summary>
		public void Dispose() {
		}
		#endregion
	}
}
