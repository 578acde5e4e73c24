namespace Garletor.Web.Delivery.Core
{
    /// <summary>
    /// Gives the entity-set name of an entity type name with the English plural rules the service
    /// names follow: "Capability" gives "Capabilities", "Keyword" "Keywords".
    /// </summary>
    public static class Pluralizer
    {
        public static string Pluralize(string clrTypeName)
        {
            if (string.IsNullOrEmpty(clrTypeName))
            {
                return clrTypeName;
            }

            string lower = clrTypeName.ToLowerInvariant();
            if (lower.Length > 1 && lower.EndsWith("y") && "aeiou".IndexOf(lower[lower.Length - 2]) < 0)
            {
                return clrTypeName.Substring(0, clrTypeName.Length - 1) + "ies";
            }
            return clrTypeName + "s";
        }
    }
}
