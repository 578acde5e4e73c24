/*
 * Wraps a library criteria that matches custom metadata by key name, optionally with a comparison
 * operator. CustomMetaValueCriteria reads this wrapper's WrappedCriteria to tie a value to a key.
 */
namespace Tridion.ContentDelivery.DynamicContent.Query
{
	public class CustomMetaKeyCriteria : Criteria
	{
		public CustomMetaKeyCriteria(string keyName)
		{
			WrappedCriteria = new Garletor.Web.Delivery.Broker.Querying.Criteria.Metadata.CustomMetaKeyCriteria(keyName);
		}

		public CustomMetaKeyCriteria(string keyName, FieldOperator fieldOperator)
		{
			WrappedCriteria = new Garletor.Web.Delivery.Broker.Querying.Criteria.Metadata.CustomMetaKeyCriteria(keyName, fieldOperator.FieldOp);
		}
	}
}
