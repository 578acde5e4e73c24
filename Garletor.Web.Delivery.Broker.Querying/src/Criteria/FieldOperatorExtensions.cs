/*
 * Maps each FieldOperator value to its text through a fixed static table, which the criteria
 * classes read when building their ToString output.
 */
using System;
using System.Collections.Generic;

namespace Garletor.Web.Delivery.Broker.Querying.Criteria
{
    public static class FieldOperatorExtensions
    {
        /// <summary>
        /// Seven entries; LIKE alone is padded with a space on each side, while the others are bare
        /// symbols.
        /// </summary>
        private static readonly IDictionary<FieldOperator, String> dict = new Dictionary<FieldOperator, String>()
                        {  
                         {  FieldOperator.EQUAL,              "="  },
                         {  FieldOperator.GREATER_THAN,       ">"  },
                         {  FieldOperator.LESS_THAN,          "<"  },
                         {  FieldOperator.GREATER_OR_EQUAL_THAN,   ">="  },
                         {  FieldOperator.LESS_OR_EQUAL_THAN,      "<="  },
                         {  FieldOperator.LIKE,                    " LIKE " },
                         {  FieldOperator.NOT_EQUAL,               "<>"  }
                        };

        public static String GetOperatorAsString(this FieldOperator op)
        {
            // The indexer throws KeyNotFoundException for any operator value not listed in the
            // table.
            return dict[op];
        }
    }
}
