/*
 * Describes one aspect property: its aspect and local names, also combined as an
 * IContextPropertyName, its value type, default value, optional expression with an integer trust,
 * identifier flag, and the names it requires or implies.
 */
using System.Collections.Generic;

namespace Garletor.Web.Context.Api.Definition
{
    /// <summary>
    /// The definition of one property of an aspect.
    /// </summary>
    public interface IContextPropertyDefinition
    {
        string AspectName { get; }

        string PropertyName { get; }

        IContextPropertyName Name { get; }

        string Expression { get; }

        ContextPropertyType Type { get; }

        int ExpressionTrust { get; }

        bool HasExpression { get; }

        object DefaultValue { get; }

        bool IsIdentifier { get; }

        List<string> Requires { get; }

        List<string> Implies { get; }

        bool HasImplies { get; }

        bool HasRequires { get; }
    }
}
