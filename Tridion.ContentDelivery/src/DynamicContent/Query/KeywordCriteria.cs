/*
 * Wraps a library keyword criteria within a category. It takes either one keyword string or an
 * array of them, each with or without a FieldOperator, and the arguments reach the library
 * unchanged.
 */
using Garletor.Web.Delivery.Broker.Querying.Criteria.Categorization;

namespace Tridion.ContentDelivery.DynamicContent.Query
{
	public class KeywordCriteria : Criteria
	{
		#region Constructor(s)
		public KeywordCriteria(string category, string[] keywords)
		{
			WrappedCriteria = new Garletor.Web.Delivery.Broker.Querying.Criteria.Categorization.KeywordCriteria(category,keywords);
		}

		public KeywordCriteria(string category, string[] keywords, FieldOperator fieldOperator)
		{
			WrappedCriteria = new Garletor.Web.Delivery.Broker.Querying.Criteria.Categorization.KeywordCriteria(category, keywords, fieldOperator.FieldOp);

		}

		/// <summary>
		/// The single-keyword overloads pass the string itself, not a one-element array, so they
		/// reach the library's single-keyword constructors.
		/// </summary>
		public KeywordCriteria(string category, string keyword)
		{
			WrappedCriteria = new Garletor.Web.Delivery.Broker.Querying.Criteria.Categorization.KeywordCriteria(category, keyword);
		}

		public KeywordCriteria(string category,string keyword, FieldOperator fieldOperator)
		{
			WrappedCriteria = new Garletor.Web.Delivery.Broker.Querying.Criteria.Categorization.KeywordCriteria(category, keyword, fieldOperator.FieldOp);
		}
		#endregion
	}
}
