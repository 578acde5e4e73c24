/*
 * Hands out a new random GUID string on every property read.
 */
using System;

namespace Garletor.Web.Delivery.Core
{
    public static class GuidHelpers
    {
        public static string GenerateUniqueId
        {
            get
            {
                // Default ToString gives the hyphenated 36-character form, e.g. 8-4-4-4-12 hex
                // digits.
                return Guid.NewGuid().ToString();
            }
        }
    }
}
