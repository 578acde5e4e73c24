/*
 * Wraps a library criteria on item creation date. It takes the date as a DateTime or a string,
 * with an optional date format for strings and an optional FieldOperator, all forwarded unchanged.
 */
using System;

namespace Tridion.ContentDelivery.DynamicContent.Query
{
	public class ItemCreationDateCriteria : DateCriteria
	{
		#region Constructor(s)
		public ItemCreationDateCriteria(DateTime creationDate)
		{
			WrappedCriteria = new Garletor.Web.Delivery.Broker.Querying.Criteria.Content.ItemCreationDateCriteria(creationDate);
		}

		public ItemCreationDateCriteria(string creationDate)
		{
			WrappedCriteria = new Garletor.Web.Delivery.Broker.Querying.Criteria.Content.ItemCreationDateCriteria(creationDate);
		}

		/// <summary>
		/// Two strings are read as date first, then format, and swapped arguments still compile.
		/// </summary>
		public ItemCreationDateCriteria(string creationDate, string dateFormat)
		{
			WrappedCriteria = new Garletor.Web.Delivery.Broker.Querying.Criteria.Content.ItemCreationDateCriteria(creationDate, dateFormat);
		}

		/// <summary>
		/// The operator is unwrapped through FieldOp, so a null op throws NullReferenceException
		/// before the library sees it.
		/// </summary>
		public ItemCreationDateCriteria(string creationDate, FieldOperator op)
		{
			WrappedCriteria = new Garletor.Web.Delivery.Broker.Querying.Criteria.Content.ItemCreationDateCriteria(creationDate, op.FieldOp);
		}

		/// <summary>
		/// This overload combines a format and an operator in the order date, format, operator.
		/// </summary>
		public ItemCreationDateCriteria(string creationDate, string dateFormat, FieldOperator op)
		{
			WrappedCriteria = new Garletor.Web.Delivery.Broker.Querying.Criteria.Content.ItemCreationDateCriteria(creationDate, dateFormat, op.FieldOp);
		}

		public ItemCreationDateCriteria(DateTime creationDate, FieldOperator op)
		{
			WrappedCriteria = new Garletor.Web.Delivery.Broker.Querying.Criteria.Content.ItemCreationDateCriteria(creationDate, op.FieldOp);
		}
		#endregion
	}
}
