/*
 * Wraps a library criteria on the date an item was last published. It takes the date as a string
 * or a DateTime, with an optional format for strings and an optional FieldOperator, all forwarded
 * unchanged.
 */
using System;

namespace Tridion.ContentDelivery.DynamicContent.Query
{
	public class ItemLastPublishedDateCriteria : DateCriteria
	{
		#region Constructor(s)
		
		/// <summary>
		/// The string is passed through as text, and any parsing of it happens in the library
		/// constructor, not here.
		/// </summary>
		public ItemLastPublishedDateCriteria(string dateLastPublished)
		{
			WrappedCriteria = new Garletor.Web.Delivery.Broker.Querying.Criteria.Content.ItemLastPublishedDateCriteria(dateLastPublished);
		}

		/// <summary>
		/// The operator is unwrapped through FieldOp, so a null op throws NullReferenceException.
		/// </summary>
		public ItemLastPublishedDateCriteria(string dateLastPublished, FieldOperator op)
		{
			WrappedCriteria = new Garletor.Web.Delivery.Broker.Querying.Criteria.Content.ItemLastPublishedDateCriteria(dateLastPublished, op.FieldOp);
		}

		public ItemLastPublishedDateCriteria(DateTime dateLastPublished)
		{
			WrappedCriteria = new Garletor.Web.Delivery.Broker.Querying.Criteria.Content.ItemLastPublishedDateCriteria(dateLastPublished);
		}

		/// <summary>
		/// Two strings are read as date then format, and a swapped pair still compiles.
		/// </summary>
		public ItemLastPublishedDateCriteria(string dateLastPublished, string dateFormat)
		{
			WrappedCriteria = new Garletor.Web.Delivery.Broker.Querying.Criteria.Content.ItemLastPublishedDateCriteria(dateLastPublished, dateFormat);
		}

		public ItemLastPublishedDateCriteria(string dateLastPublished, string dateFormat, FieldOperator op)
		{
			WrappedCriteria = new Garletor.Web.Delivery.Broker.Querying.Criteria.Content.ItemLastPublishedDateCriteria(dateLastPublished, dateFormat, op.FieldOp);
		}

		/// <summary>
		/// A DateTime needs no format, so this overload pairs the value directly with the operator.
		/// </summary>
		public ItemLastPublishedDateCriteria(DateTime dateLastPublished, FieldOperator op)
		{
			WrappedCriteria = new Garletor.Web.Delivery.Broker.Querying.Criteria.Content.ItemLastPublishedDateCriteria(dateLastPublished, op.FieldOp);
		}
		#endregion
	}
}
