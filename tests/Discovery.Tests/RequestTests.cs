/*
 * Checks how ODataV4ClientFunction and ODataClientQuery write parameters and keys into URL text.
 * Under AUTO, strings are quoted but numbers and booleans are not; NONE never quotes and FORCE
 * always does. With encoding on, single quotes are doubled and spaces become %20. A null value
 * leaves no parameter list at all.
 */
using System.Collections.Generic;
using Garletor.Web.Delivery.Service;
using Xunit;
using Q = Garletor.Web.Delivery.Service.AbstractODataRequest.QuotingMethod;

// Parameter rendering of 014's requests.
public class RequestTests
{
    [Theory]
    [InlineData("abc", false, Q.AUTO, "F(p='abc')")]
    [InlineData(5, false, Q.AUTO, "F(p=5)")]
    [InlineData(true, false, Q.AUTO, "F(p=True)")]
    [InlineData("O'Neil x", true, Q.AUTO, "F(p='O''Neil%20x')")]
    [InlineData("abc", false, Q.NONE, "F(p=abc)")]
    [InlineData(5, false, Q.FORCE, "F(p='5')")]
    [InlineData(null, false, Q.AUTO, "F")]
    public void FunctionRendersParameters(object value, bool encode, Q quote, string expected)
    {
        var function = new ODataV4ClientFunction("F");
        // For example, "O'Neil x" with encoding and AUTO becomes 'O''Neil%20x'. The quote is
        // doubled, the space is escaped, and the whole value is quoted.
        function.WithParam("p", value, encode, quote);
        Assert.Equal(expected, function.ToString());
    }

    [Fact]
    public void DictionaryParameterGivesOneParameterPerEntry()
    {
        var function = new ODataV4ClientFunction("F");
        function.WithParam("ignored", new Dictionary<string, string> { { "a", "x" }, { "b", "y" } });
        // The parameter name is dropped. Each dictionary entry becomes a quoted parameter of its
        // own, and the entries are joined by commas.
        Assert.Equal("F(a='x',b='y')", function.ToString());
    }

    [Fact]
    public void QueryKeysAreNeverQuoted()
    {
        // Keys are written in parentheses and joined by commas. The string "abc" stays unquoted,
        // unlike a function parameter under AUTO.
        Assert.Equal("(Id=abc,Pub=5)", new ODataClientQuery().WithKey("Id", "abc").WithKey("Pub", 5).ToString());
    }
}
