using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Garletor.Web.Delivery.UGC.UI
{
	public class WebServiceException : Exception
	{
		public WebServiceException() { }
	}

	public class ValidationException : Exception
	{
		public ValidationException() { }
	}

	public class SpamFilterException : Exception
	{
		public SpamFilterException() { }
	}

	public class ParseException : Exception
	{
		public ParseException() { }
	}

	/// <summary>
	/// Base utility abstract class for UGC Web Controls. 
	/// </summary>
	public abstract class BaseUGCServerControl : WebControl
	{
		public static readonly string ERRORS = "TagErrorArray";

		/// <summary>
		/// Registers the given error with the given Items collection.
		/// </summary>
		public static void RegisterError(IDictionary Items, Exception ex)
		{
			// The list lives in the per-request Items under ERRORS and is created on the first
			// error.
			Object errors = Items[BaseUGCServerControl.ERRORS];
			List<Exception> errorList = null;
			if (errors != null)
			{
				errorList = (List<Exception>)errors;
			}
			else
			{
				errorList = new List<Exception>();
				Items.Add(BaseUGCServerControl.ERRORS, errorList);
			}
			errorList.Add(ex);
		}


		/// <summary>
		/// Utility method used by UGC Tag Libraries to allow community developers to insert custom code within UGC tags.
		/// </summary>
		[Bindable(true)]
		[Category("Appearance")]
		public IDictionary Items
		{
			get
			{
				if (HttpContext.Current != null && HttpContext.Current.Items != null)
				{
					return HttpContext.Current.Items;
				}
				else
				{
					// With no HttpContext, a fresh empty dictionary is returned each time, so
					// anything written to it is lost.
					return new ListDictionary();
				}
			}
		}
	}
}
