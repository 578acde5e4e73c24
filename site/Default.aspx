<%@ Page Language="C#" %>
<%@ Import Namespace="Garletor.Web.Delivery.ServicesCore.ClaimStore" %>
<script runat="server">
    // Stand-in sign-in: the UGC controls write as the user held in the ADF claim adf:user:id (kept for the session).
    protected void Page_Load(object sender, EventArgs e)
    {
        string user = Request["user"];
        if (!String.IsNullOrEmpty(user) && AmbientDataContext.CurrentClaimStore != null)
        {
            AmbientDataContext.CurrentClaimStore.Put(new Uri(WebClaims.USER_ID_PROPERTY), user, ClaimValueScope.SESSION);
        }
    }
</script>
<!DOCTYPE html>
<html>
<head><title>Example Site</title></head>
<body>
<h1>Example Site (publication 5)</h1>
<form method="post" action="Default.aspx">User: <input name="user" value="alice" /> <input type="submit" value="Sign in" /></form>

<h2>Links</h2>
<ul>
  <li id="page-link"><tcdl:PageLink runat="server" PageUri="tcm:5-202-64" LinkText="News" TextOnFail="true" /></li>
  <li id="component-link"><tcdl:ComponentLink runat="server" PageUri="tcm:5-201-64" ComponentUri="tcm:5-104" TemplateUri="tcm:5-50-32" LinkText="Widget Pro" TextOnFail="true" /></li>
  <li id="component-link-unresolved"><tcdl:ComponentLink runat="server" PageUri="tcm:5-201-64" ComponentUri="tcm:5-106" LinkText="Contact Details (on no page)" TextOnFail="true" /></li>
  <li id="dynamic-component-link"><tcdl:DynamicComponentLink runat="server" PageUri="tcm:5-203-64" ComponentUri="tcm:5-104" TemplateUri="tcm:5-51-32" LinkText="Widget Pro, full article" TextOnFail="true" /></li>
  <li id="binary-link"><tcdl:BinaryLink runat="server" BinaryUri="tcm:5-105" VariantId="thumbnail" LinkText="Company logo (thumbnail)" TextOnFail="true" /></li>
</ul>

<h2>Component presentation</h2>
<div id="presentation"><tcdl:ComponentPresentation runat="server" ComponentUri="tcm:5-101" TemplateUri="tcm:5-51-32" /></div>

<h2>Topics</h2>
<div id="taxonomy"><tcdl:TaxonomyControl runat="server" TaxonomyUri="tcm:5-20-512" /></div>

<h2>Contextual image</h2>
<img id="cid-image" src="/cid/scale/100x100/source/site/media/logo_tcm5-105.png" alt="Company logo, scaled" />

<h2>Comments on the Welcome Article</h2>
<ugc:ManageComments runat="server" ItemURI="tcm:5-101-16" PostParameter="comment" UsernameParameter="username" EmailParameter="email"
    EditParameter="editComment" CommentIdParameter="commentId" RemoveParameter="removeComment">
<ugc:VoteComment runat="server" VoteParameter="vote" CommentIdParameter="commentId">
<ul id="comments">
<tugc:Comments runat="server" ItemURI="tcm:5-101-16">
  <tugc:ForEachComment runat="server">
  <li>#<ugc:ContextVariable runat="server" Var="ugcComment.Id" /> <ugc:ContextVariable runat="server" Var="ugcComment.User.Name" />:
    <span class="content"><ugc:ContextVariable runat="server" Var="ugcComment.Content" /></span>
    (score <ugc:ContextVariable runat="server" Var="ugcComment.Score" />, <ugc:ContextVariable runat="server" Var="ugcComment.Status" />)
    <form method="post" action="Default.aspx"><input type="hidden" name="commentId" value="<ugc:ContextVariable runat="server" Var="ugcComment.Id" />" />
      <button name="vote" value="up">+1</button> <button name="vote" value="down">-1</button></form>
    <tugc:Choose runat="server">
      <tugc:When runat="server" Test="ugcComment.User.Id equals ugcUserId">
        <form method="post" action="Default.aspx"><input type="hidden" name="commentId" value="<ugc:ContextVariable runat="server" Var="ugcComment.Id" />" />
          <input name="editComment" /> <input type="submit" value="Edit" /></form>
        <form method="post" action="Default.aspx"><button name="removeComment" value="<ugc:ContextVariable runat="server" Var="ugcComment.Id" />">Remove</button></form>
      </tugc:When>
      <tugc:Otherwise runat="server"><em>(by another user)</em></tugc:Otherwise>
    </tugc:Choose>
  </li>
  </tugc:ForEachComment>
</tugc:Comments>
</ul>
</ugc:VoteComment>
<p>Signed in as: <ugc:ContextVariable runat="server" Var="ugcUserId" /></p>
</ugc:ManageComments>
<form method="post" action="Default.aspx">Name: <input name="username" /> E-mail: <input name="email" /> Comment: <input name="comment" /> <input type="submit" value="Post comment" /></form>

<h2>Rating</h2>
<tugc:PostRating runat="server" ItemURI="tcm:5-101-16" PostParameter="rating">
<tugc:ItemStats runat="server" ItemURI="tcm:5-101-16">
  <p id="stats">Average rating <ugc:ContextVariable runat="server" Var="ugcItemStats.AverageRating" /> from <ugc:ContextVariable runat="server" Var="ugcItemStats.NumberOfRatings" /> ratings,
    <ugc:ContextVariable runat="server" Var="ugcItemStats.NumberOfComments" /> comments</p>
</tugc:ItemStats>
</tugc:PostRating>
<form method="post" action="Default.aspx">Rate: <select name="rating"><option>1</option><option>2</option><option>3</option><option>4</option><option selected="selected">5</option></select> <input type="submit" value="Rate" /></form>

<% var errors = Context.Items["TagErrorArray"] as System.Collections.Generic.List<Exception>;
   if (errors != null) foreach (var error in errors) { %><p class="error"><%: error.GetType().Name + ": " + error.Message %></p><% } %>
</body>
</html>
