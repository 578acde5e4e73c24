<%@ Page Language="C#" %>
<%@ Import Namespace="Garletor.Web.Delivery.ServicesCore.ClaimStore" %>
<script runat="server">
protected void Page_Load(object sender, EventArgs e) {
  var user = Request["user"];
  if (!string.IsNullOrEmpty(user) && AmbientDataContext.CurrentClaimStore != null)
    AmbientDataContext.CurrentClaimStore.Put(new Uri(WebClaims.USER_ID_PROPERTY), user, ClaimValueScope.SESSION);
}
</script>
<html><body><p>session: <%= Session.SessionID %></p><p>user: <%= AmbientDataContext.CurrentClaimStore.Get<string>(WebClaims.USER_ID_PROPERTY) %></p></body></html>
