/*
 * Conditional server control that must sit directly inside a Choose: it renders its children only
 * when no earlier When in that Choose has matched and its own condition holds, and it then tells
 * the parent so that later branches are skipped. Test is either "left == right", comparing object
 * identity, or "left equals right", comparing with Equals. Each side is a dotted path resolved by
 * EvaluateVariable: the first segment is a key in HttpContext.Items and each later segment is a
 * public property read by reflection. Subclasses such as Otherwise replace Condition to change
 * when a branch applies.
 */
using System;
using System.ComponentModel;

using System.Web.UI;
using System.Web;
using System.Text.RegularExpressions;
using System.Reflection;

using Garletor.Web.Delivery.Service;

namespace Garletor.Web.Delivery.UGC.UI
{
    [DefaultProperty("Test")]
	[ToolboxData("<{0}:When runat=server></{0}:When>"), ParseChildren(ChildrenAsProperties = false)]
	public class When : BaseUGCServerControl
	{	 
		/// <summary>
		/// Plain-text separators: "==", " equals " with its surrounding spaces, and a literal dot
		/// for path segments.
		/// </summary>
		private static Regex EQUAL_EQUAL_PATTERN = new Regex("==");
		private static Regex EQUALS_PATTERN = new Regex(" equals ");
		private static Regex POINT_PATTERN = new Regex("\\.");

		[Bindable(true), Category("Appearance"), DefaultValue("")]
        public String Test { get; set; }
		
		protected override void Render(HtmlTextWriter writer)
        {
            if (HttpContext.Current != null && HttpContext.Current.Application != null)
            {
                // Checks the parent
                Control parent = this.Parent;
                if (!(parent is Choose))
                {
                    // Thrown during rendering when the parent is anything other than Choose,
                    // including a When nested in another container.
                    throw new InvalidOperationException("When control must have a Choose server control as parent!!!");
                }
                else
                {
                    Choose parentChoose = (Choose)parent;

                    // The parent's flag is checked first, so Condition is not evaluated once an
                    // earlier sibling has matched; the parent is marked before the children
                    // render.
                    if (!parentChoose.AlreadyMatchedCondition() && Condition())
                    {
                        parentChoose.MatchedCondition();
                        this.RenderChildren(writer);
                    }
                }
            }
        }
		
		protected virtual bool Condition()
		{
			if (this.Test != null)
			{
				// Reference equality ==
				if (this.Test.Contains("=="))
				{
					// Sets the variables
					String[] decomposed = EQUAL_EQUAL_PATTERN.Split(this.Test);
					// Exactly two parts are required; "a == b == c" splits into three and is
					// false.
					if (decomposed != null && decomposed.Length == 2)
					{
						String test1 = decomposed[0].Trim();
						String test2 = decomposed[1].Trim();
						                        
                        object varProperty1 = When.EvaluateVariable(test1, HttpContext.Current);
						object varProperty2 = When.EvaluateVariable(test2, HttpContext.Current);

                        // This compares references, so two boxed numbers read separately, such as
                        // two int properties of 3, are different objects and the test is false; a
                        // null left side is false even when both sides are null.
                        return varProperty1 != null && varProperty1 == varProperty2;                        
					}
					else
					{
						return false;
					}				
				}
				// Equals equals 
				else if (this.Test.Contains(" equals "))
				{
					// Sets the variables
                    String[] decomposed = EQUALS_PATTERN.Split(this.Test);
					if (decomposed != null && decomposed.Length == 2)
					{
						String test1 = decomposed[0].Trim();
						String test2 = decomposed[1].Trim();

                        object varProperty1 = When.EvaluateVariable(test1, HttpContext.Current);
						object varProperty2 = When.EvaluateVariable(test2, HttpContext.Current);

						// Value comparison: with Items["ugcUserId"] and Items["owner"] both
						// holding the string "u1", "ugcUserId equals owner" is true. Each side
						// must be an Items key or a path from one; there are no literals, and an
						// unknown key gives null.
						return varProperty1 != null && varProperty1.Equals(varProperty2);
					}
					else
					{
						return false;
					}	
				}
				else
				{
					return false;
				}
			}
            return false;
        }

        public static object EvaluateVariable(String varProperty, HttpContext usedContext)
        {
            if (!String.IsNullOrEmpty(varProperty))
            {
                // "ugcItemStats.numberOfComments" splits into "ugcItemStats" and
                // "numberOfComments".
                String[] tokens = POINT_PATTERN.Split(varProperty);
                if (!String.IsNullOrEmpty(tokens[0]))
                {
                    // A root key missing from Items, or a leading dot such as ".x", makes the
                    // whole path null.
                    object varA = usedContext.Items[tokens[0]];
                    if (varA != null)
                    {
                        object result = varA;
                        for (int i = 1; i < tokens.Length; i++)
                        {
                            if (result != null)
                            {
                                String propertyName = tokens[i];
                                // Empty segments, as in "a..b", are skipped.
                                if (!String.IsNullOrEmpty(propertyName))
                                {
                                    String firstLetter = propertyName.Substring(0, 1);
                                    String rest = propertyName.Substring(1);
                                    // The first letter is upper-cased, so "numberOfComments" looks
                                    // up the property NumberOfComments.
                                    String methodName = firstLetter.ToUpper() + rest;
                                    PropertyInfo method = result.GetType().GetProperty(methodName);
                                    // A segment naming no public property is skipped and the
                                    // current value carries on; "ugcItemStats.nothing" returns the
                                    // stats object itself.
                                    if (method != null)
                                    {
                                        result = method.GetValue(result, null);
                                    }
                                }
                            }
                        }

                        // Once a property returns null, the remaining segments are skipped and
                        // null is returned.
                        return result;
                    }
                }
            }

            return null;
        }
	}
}
