/*
 * Wraps a library criteria on item modification date. It takes the date as a DateTime or a string,
 * with an optional date format for strings and an optional FieldOperator, each forwarded unchanged
 * to the library.
 */
using System;

namespace Tridion.ContentDelivery.DynamicContent.Query
{
	public class ItemModificationDateCriteria : DateCriteria
	{
		#region Constructor(s)
		public ItemModificationDateCriteria(DateTime modificationDate)
		{
			WrappedCriteria = new Garletor.Web.Delivery.Broker.Querying.Criteria.Content.ItemModificationDateCriteria(modificationDate);
		}

		/// <summary>
		/// The string is passed on as text, and this class does no parsing of it.
		/// </summary>
		public ItemModificationDateCriteria(string modificationDate)
		{
			WrappedCriteria = new Garletor.Web.Delivery.Broker.Querying.Criteria.Content.ItemModificationDateCriteria(modificationDate);
		}

		/// <summary>
		/// Both arguments are strings, date first and format second, so swapped arguments still
		/// compile.
		/// </summary>
		public ItemModificationDateCriteria(string modificationDate, string dateFormat)
		{
			WrappedCriteria = new Garletor.Web.Delivery.Broker.Querying.Criteria.Content.ItemModificationDateCriteria(modificationDate, dateFormat);
		}

		/// <summary>
		/// op.FieldOp is read here, so a null op throws NullReferenceException before the library
		/// is called.
		/// </summary>
		public ItemModificationDateCriteria(string modificationDate, FieldOperator op)
		{
			WrappedCriteria = new Garletor.Web.Delivery.Broker.Querying.Criteria.Content.ItemModificationDateCriteria(modificationDate, op.FieldOp);
		}

		/// <summary>
		/// The argument order is date, format, operator.
		/// </summary>
		public ItemModificationDateCriteria(string modificationDate, string dateFormat, FieldOperator op)
		{
			WrappedCriteria = new Garletor.Web.Delivery.Broker.Querying.Criteria.Content.ItemModificationDateCriteria(modificationDate, dateFormat, op.FieldOp);
		}

		public ItemModificationDateCriteria(DateTime modificationDate, FieldOperator op)
		{
			WrappedCriteria = new Garletor.Web.Delivery.Broker.Querying.Criteria.Content.ItemModificationDateCriteria(modificationDate, op.FieldOp);
		}
		#endregion
	}
}
