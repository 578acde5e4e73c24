using System;
using Garletor.Web.Delivery.Broker.Querying.Criteria;

namespace Tridion.ContentDelivery.DynamicContent.Query
{
	/// <summary>
	/// Definition of Query parameters for searching
	/// </summary>
	public abstract class Criteria : IDisposable
	{
		/// <summary>
		/// Every subclass must set this in its constructor; IsOperator, AddCriteria and the
		/// operator wrappers all read it and throw if it is still null.
		/// </summary>
		internal Garletor.Web.Delivery.Broker.Querying.Criteria.Criteria WrappedCriteria { get; set; }

		protected Criteria()
		{
		}

		/// <summary>
		/// Shared operator instances, each wrapping the matching delivery operator; pass these
		/// wherever a FieldOperator is expected, since FieldOperator cannot be built outside this
		/// assembly.
		/// </summary>
		public static readonly FieldOperator Equal			=new FieldOperator(Garletor.Web.Delivery.Broker.Querying.Criteria.FieldOperator.EQUAL);
		public static readonly FieldOperator GreaterThan    =new FieldOperator(Garletor.Web.Delivery.Broker.Querying.Criteria.FieldOperator.GREATER_THAN);
		public static readonly FieldOperator LessThan		=new FieldOperator(Garletor.Web.Delivery.Broker.Querying.Criteria.FieldOperator.LESS_THAN);
		public static readonly FieldOperator GreaterThanOrEqual =new FieldOperator(Garletor.Web.Delivery.Broker.Querying.Criteria.FieldOperator.GREATER_OR_EQUAL_THAN);
		public static readonly FieldOperator LessThanOrEqual	=new FieldOperator(Garletor.Web.Delivery.Broker.Querying.Criteria.FieldOperator.LESS_OR_EQUAL_THAN);
		public static readonly FieldOperator Like			=new FieldOperator(Garletor.Web.Delivery.Broker.Querying.Criteria.FieldOperator.LIKE);
		public static readonly FieldOperator NotEqual		=new FieldOperator(Garletor.Web.Delivery.Broker.Querying.Criteria.FieldOperator.NOT_EQUAL);

		#region Public methods
		/// <summary>
		/// Indicates if Criteria is an Operator type or not.
		/// Operator types are defined in Criteria.Operators
		/// </summary>
		/// <returns>Returns True if criteria is an operator, false if it is not</returns>
		public bool IsOperator{
			get
			{
				// The answer comes from the wrapped delivery criteria, not from this wrapper's own
				// type.
				return WrappedCriteria.IsOperator;
			}
		}

		/// <summary>
		/// Add a criteria in an operator object
		/// </summary>
		/// <param name="childCriteria">Criteria to be added</param>
		/// <remarks>Operator object should take 2 criteria objects, or add an administered number of
		/// criteria objects depending on operator</remarks>
		public void AddCriteria(Criteria childCriteria)
		{
			// Only the wrapped child is added, so this wrapper's record of its children is never
			// updated; the child must be non-null.
			WrappedCriteria.AddCriteria(childCriteria.WrappedCriteria);
		}
		#endregion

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
