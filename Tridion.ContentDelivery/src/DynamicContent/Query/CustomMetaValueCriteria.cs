/*
 * Builds a library custom-metadata value criteria from a string, float or DateTime value. The
 * value can be tied to a key and compared with a FieldOperator, each by choice. Each overload
 * either passes the value straight through or first turns a CustomMetaKeyCriteria into its library
 * key criteria with an as-cast, then stores the result as WrappedCriteria. String values may come
 * with a date format, which the library gets as given. Only the library objects inside the
 * wrappers passed in are handed on, not the wrappers themselves.
 */
using System;

namespace Tridion.ContentDelivery.DynamicContent.Query
{
	public class CustomMetaValueCriteria : Criteria
	{
		#region Constructor(s)

		public CustomMetaValueCriteria(string keyValue)
		{
			WrappedCriteria = new Garletor.Web.Delivery.Broker.Querying.Criteria.Metadata.CustomMetaValueCriteria(keyValue);
		}

		/// <summary>
		/// The key's WrappedCriteria is cast with as, so a value of another type would reach the
		/// library as null instead of throwing here. The shown CustomMetaKeyCriteria constructors
		/// always store the library key type, so the cast matches. A null customMetaKey throws
		/// NullReferenceException before the library is reached.
		/// </summary>
		public CustomMetaValueCriteria(CustomMetaKeyCriteria customMetaKey, string keyValue)
		{
			WrappedCriteria = new Garletor.Web.Delivery.Broker.Querying.Criteria.Metadata.CustomMetaValueCriteria(customMetaKey.WrappedCriteria as Garletor.Web.Delivery.Broker.Querying.Criteria.Metadata.CustomMetaKeyCriteria, keyValue);
		}

		/// <summary>
		/// The operator is unwrapped through FieldOp, so a null fieldOperator throws
		/// NullReferenceException here.
		/// </summary>
		public CustomMetaValueCriteria(string keyValue, FieldOperator fieldOperator)
		{
			WrappedCriteria = new Garletor.Web.Delivery.Broker.Querying.Criteria.Metadata.CustomMetaValueCriteria(keyValue, fieldOperator.FieldOp);
		}

		public CustomMetaValueCriteria(CustomMetaKeyCriteria customMetaKey, string keyValue, FieldOperator fieldOperator)
		{
			WrappedCriteria = new Garletor.Web.Delivery.Broker.Querying.Criteria.Metadata.CustomMetaValueCriteria(customMetaKey.WrappedCriteria as Garletor.Web.Delivery.Broker.Querying.Criteria.Metadata.CustomMetaKeyCriteria, keyValue, fieldOperator.FieldOp);
		}

		/// <summary>
		/// Float values pick the numeric library overloads. An int argument converts implicitly to
		/// float and lands here too, which loses precision above 2^24: 16777217 arrives as
		/// 16777216.
		/// </summary>
		public CustomMetaValueCriteria(float keyValue, FieldOperator fieldOperator)
		{
			WrappedCriteria = new Garletor.Web.Delivery.Broker.Querying.Criteria.Metadata.CustomMetaValueCriteria(keyValue, fieldOperator.FieldOp);
		}

		public CustomMetaValueCriteria(CustomMetaKeyCriteria customMetaKey, float keyValue, FieldOperator fieldOperator)
		{
			WrappedCriteria = new Garletor.Web.Delivery.Broker.Querying.Criteria.Metadata.CustomMetaValueCriteria(customMetaKey.WrappedCriteria as Garletor.Web.Delivery.Broker.Querying.Criteria.Metadata.CustomMetaKeyCriteria, keyValue, fieldOperator.FieldOp);
		}

		public CustomMetaValueCriteria(float keyValue)
		{
			WrappedCriteria = new Garletor.Web.Delivery.Broker.Querying.Criteria.Metadata.CustomMetaValueCriteria(keyValue);
		}

		public CustomMetaValueCriteria(CustomMetaKeyCriteria customMetaKey, float keyValue)
		{
			WrappedCriteria = new Garletor.Web.Delivery.Broker.Querying.Criteria.Metadata.CustomMetaValueCriteria(customMetaKey.WrappedCriteria as Garletor.Web.Delivery.Broker.Querying.Criteria.Metadata.CustomMetaKeyCriteria, keyValue);
		}

		/// <summary>
		/// DateTime overloads need no format string, because the value goes to the library as a
		/// DateTime.
		/// </summary>
		public CustomMetaValueCriteria(DateTime keyValue)
		{
			WrappedCriteria = new Garletor.Web.Delivery.Broker.Querying.Criteria.Metadata.CustomMetaValueCriteria(keyValue);
		}

		public CustomMetaValueCriteria(CustomMetaKeyCriteria customMetaKey, DateTime keyValue)
		{
			WrappedCriteria = new Garletor.Web.Delivery.Broker.Querying.Criteria.Metadata.CustomMetaValueCriteria(customMetaKey.WrappedCriteria as Garletor.Web.Delivery.Broker.Querying.Criteria.Metadata.CustomMetaKeyCriteria, keyValue);
		}

		public CustomMetaValueCriteria(DateTime keyValue, FieldOperator fieldOperator)
		{
			WrappedCriteria = new Garletor.Web.Delivery.Broker.Querying.Criteria.Metadata.CustomMetaValueCriteria(keyValue, fieldOperator.FieldOp);
		}

		public CustomMetaValueCriteria(CustomMetaKeyCriteria customMetaKey, DateTime keyValue, FieldOperator fieldOperator)
		{
			WrappedCriteria = new Garletor.Web.Delivery.Broker.Querying.Criteria.Metadata.CustomMetaValueCriteria(customMetaKey.WrappedCriteria as Garletor.Web.Delivery.Broker.Querying.Criteria.Metadata.CustomMetaKeyCriteria, keyValue, fieldOperator.FieldOp);
		}

		/// <summary>
		/// keyValue comes before dateFormat, and both are strings, so swapped arguments still
		/// compile.
		/// </summary>
		public CustomMetaValueCriteria(string keyValue, string dateFormat, FieldOperator fieldOperator)
		{
			WrappedCriteria = new Garletor.Web.Delivery.Broker.Querying.Criteria.Metadata.CustomMetaValueCriteria(keyValue, dateFormat, fieldOperator.FieldOp);
		}

		public CustomMetaValueCriteria(CustomMetaKeyCriteria customMetaKey, string keyValue, string dateFormat, FieldOperator fieldOperator)
		{
			WrappedCriteria = new Garletor.Web.Delivery.Broker.Querying.Criteria.Metadata.CustomMetaValueCriteria(customMetaKey.WrappedCriteria as Garletor.Web.Delivery.Broker.Querying.Criteria.Metadata.CustomMetaKeyCriteria, keyValue, dateFormat, fieldOperator.FieldOp);
		}

		/// <summary>
		/// This overload matches the operator overload above but passes no operator to the library.
		/// </summary>
		public CustomMetaValueCriteria(string keyValue, string dateFormat)
		{
			WrappedCriteria = new Garletor.Web.Delivery.Broker.Querying.Criteria.Metadata.CustomMetaValueCriteria(keyValue, dateFormat);
		}

		public CustomMetaValueCriteria(CustomMetaKeyCriteria customMetaKey, string keyValue, string dateFormat)
		{
			WrappedCriteria = new Garletor.Web.Delivery.Broker.Querying.Criteria.Metadata.CustomMetaValueCriteria(customMetaKey.WrappedCriteria as Garletor.Web.Delivery.Broker.Querying.Criteria.Metadata.CustomMetaKeyCriteria, keyValue, dateFormat);
		}

		#endregion
	}
}
