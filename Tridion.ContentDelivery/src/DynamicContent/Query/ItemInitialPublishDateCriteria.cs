/*
 * Wraps a library criteria on the date an item was first published. It takes the date as a
 * DateTime or a string, with an optional date format for strings and an optional FieldOperator,
 * each passed on unchanged.
 */
using System;

namespace Tridion.ContentDelivery.DynamicContent.Query
{
	public class ItemInitialPublishDateCriteria : DateCriteria
	{
		#region Constructor(s)
		public ItemInitialPublishDateCriteria(DateTime initialPublishDate)
		{
			WrappedCriteria = new Garletor.Web.Delivery.Broker.Querying.Criteria.Content.ItemInitialPublishDateCriteria(initialPublishDate);
		}

		/// <summary>
		/// The string is handed over as text, and this class does no parsing, so the library
		/// constructor deals with its contents.
		/// </summary>
		public ItemInitialPublishDateCriteria(string initialPublishDate)
		{
			WrappedCriteria = new Garletor.Web.Delivery.Broker.Querying.Criteria.Content.ItemInitialPublishDateCriteria(initialPublishDate);
		}

		/// <summary>
		/// Both arguments are strings, date first and format second, so swapping them still
		/// compiles.
		/// </summary>
		public ItemInitialPublishDateCriteria(string initialPublishDate, string dateFormat)
		{
			WrappedCriteria = new Garletor.Web.Delivery.Broker.Querying.Criteria.Content.ItemInitialPublishDateCriteria(initialPublishDate, dateFormat);
		}

		/// <summary>
		/// op.FieldOp is read here, so a null op throws NullReferenceException.
		/// </summary>
		public ItemInitialPublishDateCriteria(string initialPublishDate, FieldOperator op)
		{
			WrappedCriteria = new Garletor.Web.Delivery.Broker.Querying.Criteria.Content.ItemInitialPublishDateCriteria(initialPublishDate, op.FieldOp);
		}

		/// <summary>
		/// This overload takes format and operator together in the order date, format, operator.
		/// </summary>
		public ItemInitialPublishDateCriteria(string initialPublishDate, string dateFormat, FieldOperator op)
		{
			WrappedCriteria = new Garletor.Web.Delivery.Broker.Querying.Criteria.Content.ItemInitialPublishDateCriteria(initialPublishDate, dateFormat, op.FieldOp);
		}

		public ItemInitialPublishDateCriteria(DateTime initialPublishDate, FieldOperator op)
		{
			WrappedCriteria = new Garletor.Web.Delivery.Broker.Querying.Criteria.Content.ItemInitialPublishDateCriteria(initialPublishDate, op.FieldOp);
		}
		#endregion
	}
}
