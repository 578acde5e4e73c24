/*
 * Drives the UGC helpers and web controls against a comment service: posting, listing, editing,
 * voting on and removing comments, rating items, reading item stats, per-publication targets, and
 * rendering and form handling in controls. The constructor signs in as dave by putting a claim
 * store with a user id into AmbientDataContext. Dispose clears that store and HttpContext.Current,
 * and xUnit creates a new instance for each test. Control trees are assembled with Tree and
 * rendered by Render under a constructed HttpContext. Post sends a url-encoded body through
 * TestWorkerRequest so the form controls can act on it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.UI;
using AspNetTesting;
using Garletor.Web.Delivery.ADF.ClaimStore;
using Garletor.Web.Delivery.ServicesCore.ClaimStore;
using Garletor.Web.Delivery.UGC;
using Tridion.ContentDelivery.UGC.Web.Model;
using Tridion.ContentDelivery.UGC.Web.UI;
using Tridion.ContentDelivery.UGC.WebService;
using Xunit;

// Part 001 through part 016 against stubs/Services (/ugc/<target>/, found through discovery). The stand-in keeps its
// state across test runs, so every test works on an item id of its own.
public class UgcTests : IDisposable
{
    public UgcTests() => SignIn("dave");

    public void Dispose()
    {
        HttpContext.Current = null;
        AmbientDataContext.CurrentClaimStore = null;
    }

    /// <summary>
    /// RetrieveComments takes the item, six flags choosing which comments qualify, a descending
    /// flag, then top and skip, where -1 means no limit. A new comment is SUBMITTED, so the call
    /// with only the first flag cleared returns nothing while the call with only the first flag set
    /// finds it.
    /// </summary>
    [Fact]
    public void PostedCommentsAreListedInOrderPagedAndFilteredByStatus()
    {
        const string item = "tcm:5-901";
        WebServiceHelper.PostComment(item, "Dave", "dave@example.org", "first");
        WebServiceHelper.PostComment(item, "Dave", "dave@example.org", "second");

        Assert.Equal(new[] { "first", "second" }, Contents(item));
        Assert.Equal(new[] { "second", "first" }, Contents(item, descending: true));
        // In ascending order, top 1 with skip 1 keeps only the second comment.
        Assert.Equal(new[] { "second" }, Contents(item, top: 1, skip: 1));
        Assert.Empty(CommentsRetriever.RetrieveComments(item, false, true, true, true, true, true, false, -1, -1));
        var comment = CommentsRetriever.RetrieveComments(item, true, false, false, false, false, false, false, 1, 0).Single();
        Assert.Equal(Status.SUBMITTED, comment.Status);
        // The user id comes from the signed-in claim store, while the name and email are the ones
        // posted.
        Assert.Equal(new[] { "dave", "Dave", "dave@example.org" }, new[] { comment.User.Id, comment.User.Name, comment.User.EmailAddress });
    }

    /// <summary>
    /// Editing turns the comment into RESUBMITTED, and two up votes and one down vote give a score
    /// of 1.
    /// </summary>
    [Fact]
    public void AnEditedCommentIsResubmittedVotedAndRemoved()
    {
        const string item = "tcm:5-902";
        WebServiceHelper.PostComment(item, "Dave", null, "draft");
        // Single fails if the item holds any other comment.
        long id = All(item).Single().Id;

        WebServiceHelper.EditComment(item, id, "final");
        WebServiceHelper.VoteCommentUp(id);
        WebServiceHelper.VoteCommentUp(id);
        WebServiceHelper.VoteCommentDown(id);
        var edited = All(item).Single();
        Assert.Equal(new object[] { "final", Status.RESUBMITTED, 1 }, new object[] { edited.Content, edited.Status, edited.Score });

        WebServiceHelper.RemoveComment(id);
        Assert.Empty(All(item));
        // A post or edit that fails reaches the caller.
        Assert.ThrowsAny<Exception>(() => WebServiceHelper.EditComment(item, id, "gone"));
        Assert.ThrowsAny<Exception>(() => WebServiceHelper.PostComment("tcm:5-x", "Dave", null, "lost"));
    }

    /// <summary>
    /// The stats id is the number in the item URI, 903. Ratings of 4 and 5 average 4.5, and the
    /// single comment counts as 1.
    /// </summary>
    [Fact]
    public void RatingsAndCommentsMakeTheItemStats()
    {
        const string item = "tcm:5-903";
        WebServiceHelper.PostRating(item, 4);
        WebServiceHelper.PostRating(item, 5);
        WebServiceHelper.PostComment(item, "Dave", null, "rated");

        var stats = ItemStatsRetriever.RetrieveItemStats(item);
        Assert.Equal(new object[] { 903, 2, 4.5, 1 }, new object[] { stats.Id, stats.NumberOfRatings, stats.AverageRating, stats.NumberOfComments });
        Assert.NotNull(stats.LastRatedDate);
    }

    [Theory]
    [InlineData("tcm:5-101", "Nice introduction!")] // publication 5 maps to ReviewCommunity
    [InlineData("tcm:6-101", "Sehr schön!")]         // publication 6 has no target: the default one
    public void EachPublicationReadsItsOwnUgcTarget(string item, string posted)
    {
        Assert.Equal(new[] { posted }, CommentsRetriever.RetrieveComments(item, false, false, true, false, false, false, false, -1, -1).Select(c => c.Content));
    }

    /// <summary>
    /// Erin's comment and rating are posted while she is signed in, then dave signs in again, so
    /// only dave's comment renders as own. The part "2/3" is two comments and the one rating of 3.
    /// </summary>
    [Fact]
    public void ControlsRenderTheCommentsAndStats()
    {
        const string item = "tcm:5-904";
        WebServiceHelper.PostComment(item, "Dave", null, "mine");
        SignIn("erin");
        WebServiceHelper.PostComment(item, "Erin", null, "yours");
        WebServiceHelper.PostRating(item, 3);
        SignIn("dave");

        // ForEachComment exposes each comment as ugcComment, and the When test compares its user
        // id with ugcUserId, which the expected output shows resolving to the signed-in dave.
        var page = Tree(new ManageComments { ItemURI = item },
            Tree(new Comments { ItemURI = item },
                Tree(new ForEachComment(), new ContextVariable { Var = "ugcComment.content" },
                    Tree(new Choose(), Tree(new When { Test = "ugcComment.user.id equals ugcUserId" }, new LiteralControl("(own)")),
                        Tree(new Otherwise(), new LiteralControl("(other)"))))),
            Tree(new Tridion.ContentDelivery.UGC.Web.UI.ItemStats { ItemURI = item }, new ContextVariable { Var = "ugcItemStats.numberOfComments" },
                new LiteralControl("/"), new ContextVariable { Var = "ugcItemStats.averageRating" }));

        // The whole output is compared, so the controls may emit no markup of their own around
        // these values.
        Assert.Equal("mine(own)yours(other)2/3", Render(new HttpContext(new HttpRequest("", "http://localhost/page.aspx", ""), new HttpResponse(new StringWriter())), page));
        // A loop with its own variable name reads the default list when no list key is given.
        var named = Tree(new Comments { ItemURI = item }, Tree(new ForEachComment { Var = "c" }, new ContextVariable { Var = "c.content" }));
        Assert.Equal("mineyours", Render(new HttpContext(new HttpRequest("", "http://localhost/page.aspx", ""), new HttpResponse(new StringWriter())), named));
    }

    /// <summary>
    /// Each Post renders a fresh control tree on a new request, so every action comes from the form
    /// fields alone. cid names the comment for vote and change, while drop carries the id to remove
    /// itself.
    /// </summary>
    [Fact]
    public void FormControlsPostRateVoteEditAndRemove()
    {
        const string item = "tcm:5-905";
        Post("text=Hello&name=Dave&email=dave%40example.org&stars=4", Controls(item));
        var comment = All(item).Single();
        Assert.Equal(new[] { "Hello", "Dave" }, new[] { comment.Content, comment.User.Name });
        // The one rating of 4 makes the average exactly 4.
        Assert.Equal(4, ItemStatsRetriever.RetrieveItemStats(item).AverageRating);

        Post("vote=up&cid=" + comment.Id, Controls(item));
        Assert.Equal(1, All(item).Single().Score);
        Post("change=Bye&cid=" + comment.Id, Controls(item));
        Assert.Equal("Bye", All(item).Single().Content);
        Post("drop=" + comment.Id, Controls(item));
        Assert.Empty(All(item));
    }

    /// <summary>
    /// The {0} placeholders become the id of the item's one comment, so fields aimed at that
    /// comment are really present.
    /// </summary>
    [Theory]
    [InlineData("GET", 906, "text=New&stars=5&vote=up&change=Bye&drop={0}&cid={0}")]   // the fields come with a GET
    [InlineData("POST", 907, "body=New&score=5&poll=up&edit=Bye&delete={0}&cid={0}")] // none of the fields the controls name
    public void FormControlsIgnoreRequestsWithoutTheirFields(string verb, int itemId, string fields)
    {
        string item = "tcm:5-" + itemId;
        WebServiceHelper.PostComment(item, "Dave", null, "kept");
        fields = string.Format(fields, All(item).Single().Id);

        // A GET carries the fields in both the URL and the query argument. Even so, no control may
        // act on them.
        if (verb == "GET") Render(new HttpContext(new HttpRequest("", "http://localhost/page.aspx?" + fields, fields), new HttpResponse(new StringWriter())), Controls(item));
        else Post(fields, Controls(item));

        var comment = All(item).Single();
        // Unchanged content, a score of 0 and no ratings show that none of post, edit, vote,
        // remove or rate took effect.
        Assert.Equal(new object[] { "kept", 0 }, new object[] { comment.Content, comment.Score });
        Assert.Equal(0, ItemStatsRetriever.RetrieveItemStats(item).NumberOfRatings);
    }

    /// <summary>
    /// These are the parameter names the form tests send. ManageComments and VoteComment share cid
    /// for the comment id.
    /// </summary>
    private static Control Controls(string item) => Tree(new Control(),
        new ManageComments { ItemURI = item, PostParameter = "text", UsernameParameter = "name", EmailParameter = "email",
            EditParameter = "change", CommentIdParameter = "cid", RemoveParameter = "drop" },
        new PostRating { ItemURI = item, PostParameter = "stars" },
        new VoteComment { VoteParameter = "vote", CommentIdParameter = "cid" });

    /// <summary>
    /// Replaces the ambient claim store with one holding only the user id claim, so signing in
    /// again discards the previous user.
    /// </summary>
    private static void SignIn(string userId)
    {
        var claims = new ClaimStore();
        claims.Put(new Uri(WebClaims.USER_ID_PROPERTY), userId);
        AmbientDataContext.CurrentClaimStore = claims;
    }

    /// <summary>
    /// Sets every selecting flag, ascending, with no paging, so the result holds every comment of
    /// the item the service returns.
    /// </summary>
    private static List<Comment> All(string item) => CommentsRetriever.RetrieveComments(item, true, true, true, true, true, true, false, -1, -1);

    private static IEnumerable<string> Contents(string item, bool descending = false, int top = -1, int skip = -1) =>
        CommentsRetriever.RetrieveComments(item, true, false, true, true, false, false, descending, top, skip).Select(c => c.Content);

    /// <summary>
    /// Adds the children in order and returns the parent, so a whole tree fits in one nested
    /// expression.
    /// </summary>
    private static Control Tree(Control parent, params Control[] children)
    {
        foreach (var child in children) parent.Controls.Add(child);
        return parent;
    }

    /// <summary>Renders the controls within the given request, signed in as the current claim store's user.</summary>
    private static string Render(HttpContext context, Control content)
    {
        // The claim store is read before HttpContext.Current is replaced and set again afterwards,
        // so the signed-in user carries over into the new context.
        var claims = AmbientDataContext.CurrentClaimStore;
        HttpContext.Current = context;
        AmbientDataContext.CurrentClaimStore = claims;
        try
        {
            var text = new StringWriter();
            content.RenderControl(new HtmlTextWriter(text));
            return text.ToString();
        }
        finally
        {
            // Clearing the context in finally keeps a failed render from leaving the request
            // behind for later code on this thread.
            HttpContext.Current = null;
        }
    }

    /// <summary>Renders the controls within a POST of url-encoded form fields to /page.aspx.</summary>
    private static void Post(string form, Control content) => Render(new HttpContext(new TestWorkerRequest("/page.aspx", "POST", form)), content);
}
