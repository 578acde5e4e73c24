using System;
using Garletor.Web.Delivery.Service;
using Garletor.Web.Delivery.DiscoveryService;
using Garletor.Web.Delivery.Core;
using Tridion.ContentDelivery;
using System.Collections.Generic;
using Model = Garletor.Web.Delivery.UGC.Model;
using ModelImpl = Garletor.Web.Delivery.UGC.Model.Impl;
using System.Net.Http;
using System.Linq;
using Garletor.Web.Delivery.Model;
using Garletor.Web.Delivery.ServicesCore.ClaimStore;

namespace Garletor.Web.Delivery.UGC
{
	/// <summary>
	/// UGC service client.
	/// Implemented as a singleton since the client needs to be accessed in an out of process context.
	/// </summary>
	public class UGCServiceClient : ODataV2ServiceBaseImpl<ContentDeliveryService>
	{
		/// <summary>
		/// Volatile so a thread that skips the lock never sees a reference to a half-built
		/// instance.
		/// </summary>
		private static volatile UGCServiceClient _instance;
		private static object _syncRoot = new Object();

		/// <summary>
		/// Gets the singleton instance
		/// </summary>
		public static UGCServiceClient Instance
		{
			get
			{
				if (_instance == null)
				{
					// Double-checked locking: the outer test avoids the lock once built, the inner
					// test stops two threads that both saw null from each creating a client.
					lock (_syncRoot)
					{
						if (_instance == null)
						{
							_instance = new UGCServiceClient();
						}
					}
				}
				return _instance;
			}
		}

		protected UGCServiceClient()
		{
			Logger.Info("Creating UGC service client.");
			// This check can never fire, because a constructor result is never null; a
			// configuration failure surfaces from AutoConfigure itself.
			IUGCServiceConfiguration config = new AutoConfigure();
			if (config == null)
			{
				throw new ArgumentNullException("UGC service configuration not found.");
			}
			CreateService(new ContentDeliveryService(config.ServiceEndpoint), config, DiscoveryServiceProvider.DefaultTokenProvider);
		}

		/// <summary>
		/// Retrieves the comments for the specified Uri and the specified filter criteria.
		/// </summary>
		/// <param name="itemUri">the item uri in tcm format</param>
		/// <param name="submitted">true to include submitted comments in the result</param>
		/// <param name="flaggedForModeration">true to include comments flagged for moderation in the result</param>
		/// <param name="posted">true to include posted comments in the result</param>
		/// <param name="resubmitted">true to include comments in the result that have been rejected but then the author changed the comment and resubmitted it</param>
		/// <param name="rejected">true to include rejected comments in the result</param>
		/// <param name="flaggedForDeletion">true to include comments flagged for deletion in the result</param>
		/// <param name="orderDescending">true to retrieve the comments in descending order, false otherwise</param>
		/// <param name="top">the maximum number of comments to be included in the result</param>
		/// <param name="skip">the number of comments to be skipped before including them in the result</param>
		public List<Model.IComment> RetrieveComments(String itemUri, Boolean submitted, Boolean flaggedForModeration, Boolean posted, Boolean resubmitted,
			Boolean rejected, Boolean flaggedForDeletion, Boolean orderDescending, int top, int skip)
		{
			List<Model.IComment> comments = new List<Model.IComment>();
			try
			{
				TcmUri tcmUri = new TcmUri(itemUri);
				// The endpoint is chosen per publication, so it must be resolved before any query
				// or action is built for this item.
				ResolveEndpoint(tcmUri.PublicationId);
				var rawComments = CreateQuery<Comment>("User").Where(x => x.ItemPublicationId == tcmUri.PublicationId && x.ItemId == tcmUri.ItemId && x.ItemType == tcmUri.ItemType);
				// A status filter that is turned off maps to -1, which no comment status has, so
				// the OR below ignores it. For example, only posted set gives { -1, -1, 2, -1, -1,
				// -1 }, which matches status 2 only.
				int[] values = { submitted ? 0 : -1, flaggedForModeration ? 1 : -1, posted ? 2 : -1, resubmitted ? 5 : -1, rejected ? 3 : -1, flaggedForDeletion ? 4 : -1 };
				rawComments = rawComments.Where(x => x.Status == values[0] || x.Status == values[1] || x.Status == values[2] || x.Status == values[3]
						|| x.Status == values[4] || x.Status == values[5]);
				var orderedComments = orderDescending ? rawComments.OrderByDescending(x => x.CreationDate) : rawComments.OrderBy(x => x.CreationDate);
				// Skip and Take are applied only for non-negative values; the Comments control
				// defaults both to -1.
				var paged = orderedComments.Skip(Math.Max(skip, 0));
				List<Comment> list = (top >= 0 ? paged.Take(top) : paged).ToList();
				if (list != null)
				{
					foreach (Comment comment in list)
					{
						comments.Add(Model.ModelFactory.Comment(comment));
					}
				}
			}
			catch (Exception e)
			{
				Logger.Debug("No comments for item Uri : " + itemUri, e);
				// "throw e" resets the stack trace; callers such as the Comments control catch
				// this and register it as a page error.
				throw e;
			}
			return comments;
		}

		/// <summary>
		/// Retrieves the statistics generated on the item.
		/// </summary>
		/// <param name="itemUri">the item uri in tcm format</param>
		/// <returns>the item statistics or null if no stats found for the item</returns>
		public Model.IItemStat RetrieveItemStats(String itemUri)
		{
			try
			{
				TcmUri tcmUri = new TcmUri(itemUri);
				ResolveEndpoint(tcmUri.PublicationId);
				// Returns the first match only; no match ends in the null return below.
				var itemStat = CreateQuery<ItemStat>().Where(x => x.PublicationId == tcmUri.PublicationId && x.Id == tcmUri.ItemId && x.Type == tcmUri.ItemType).FirstOrDefault();
				if (itemStat != null)
				{
					return Model.ModelFactory.ItemStat(itemStat);
				}
			}
			catch (Exception e)
			{
				Logger.Debug("No stats found for uri: " + itemUri, e);
				throw e;
			}
			return null;
		}

		/// <summary>
		/// Adds the comment to the item with the specified uri. 
		/// </summary>
		/// <param name="itemUri">the item uri in tcm format</param>
		/// <param name="username">the logged in user name</param>
		/// <param name="email">the logged in user email</param>
		/// <param name="content">the content of the comment. It would still need to go   through comment moderation before being posted on the live website.</param>
		public void PostComment(String itemUri, String username, String email, String content)
		{
			try
			{
				TcmUri tcmUri = new TcmUri(itemUri);
				ResolveEndpoint(tcmUri.PublicationId);
				// UserId is read from the ambient claim store, so this needs an initialised
				// ambient data context for the current request.
				Model.IUser user = new ModelImpl.UserImpl(UserId);
				user.Name = username;
				user.EmailAddress = email;

				Model.IComment comment = new ModelImpl.CommentImpl();
				comment.CreationDate = DateTime.Now;
				comment.ItemPublicationId = tcmUri.PublicationId;
				comment.ItemId = tcmUri.ItemId;
				comment.ItemType = tcmUri.ItemType;
				comment.Content = content;
				// Both dates share one timestamp, so a new comment never shows as modified.
				comment.LastModifiedDate = comment.CreationDate;
				comment.User = user;
				// New comments always start as SUBMITTED and wait for moderation.
				comment.Status = Model.Status.SUBMITTED;
				ODataV2ClientAction action = new ODataV2ClientAction(true);
				action.Method = HttpMethod.Post;
				// The body is wrapped in a "d" envelope around the entity JSON.
				action.RawPostData = "{d:" + comment.ToJSON() + "}";
				Execute<Comment>(action);
			}
			catch (Exception e)
			{
				// Failures are logged and rethrown, so the caller can tell whether the post
				// succeeded.
				Logger.Error(String.Format("Failed to post comment for uri: {0} user: {1}", itemUri, username), e);
				throw;
			}
		}

		/// <summary>
		/// Posts a rating on the item with the specified uri.
		/// </summary>
		/// <param name="itemUri">the item uri in tcm format</param>
		/// <param name="ratingValue">the rating value</param>
		public void PostRating(String itemUri, int ratingValue)
		{
			try
			{
				TcmUri tcmUri = new TcmUri(itemUri);
				ResolveEndpoint(tcmUri.PublicationId);
				Model.IUser user = new ModelImpl.UserImpl(UserId);

				Model.IRating rating = new ModelImpl.RatingImpl();
				rating.CreationDate = DateTime.Now;
				rating.ItemPublicationId = tcmUri.PublicationId;
				rating.ItemId = tcmUri.ItemId;
				rating.ItemType = tcmUri.ItemType;
				rating.RatingValue = ratingValue;
				rating.LastModifiedDate = rating.CreationDate;
				rating.User = user;

				ODataV2ClientAction action = new ODataV2ClientAction(true);
				action.Method = HttpMethod.Post;
				action.RawPostData = "{d:" + rating.ToJSON() + "}";
				Execute<Rating>(action);
			}
			catch (Exception e)
			{
				Logger.Error("Failed to post rating for uri: " + itemUri, e);
			}
		}

		/// <summary>
		/// Edits the comment with the specified uri.
		/// </summary>
		/// <param name="itemUri">the item uri in tcm format</param>
		/// <param name="editCommentId">the id of the comment to edit</param>
		/// <param name="content">the new content of the comment</param>
		public void EditComment(String itemUri, long editCommentId, String content)
		{
			try
			{
				TcmUri tcmUri = new TcmUri(itemUri);
				ResolveEndpoint(tcmUri.PublicationId);
				Model.IUser user = new ModelImpl.UserImpl(UserId);
				// The cast narrows the long id to int, so ids above int.MaxValue change value. An
				// edit always sends status RESUBMITTED, with both dates set to now.
				Model.IComment comment = new ModelImpl.CommentImpl((int)editCommentId, tcmUri.PublicationId, tcmUri.ItemId, tcmUri.ItemType, DateTime.Now, DateTime.Now, Model.Status.RESUBMITTED);
				comment.Content = content;
				comment.User = user;
				ODataV2ClientAction action = new ODataV2ClientAction(true);
				action.Method = HttpMethod.Put;
				action.RawPostData = "{d:" + comment.ToJSON() + "}";
				// PUT targets the comment by key, so the id goes both in the body and in the key.
				action.WithSingleKey = comment.Id;
				Execute<Comment>(action);
			}
			catch (Exception e)
			{
				Logger.Error("Failed to edit comment with uri: " + itemUri, e);
				throw;
			}
		}

		/// <summary>
		/// Removes the comment with the specified id. This is only the author of the comment can remove the comment.
		/// </summary>
		/// <param name="commentId">the id of the comment to be removed</param>
		public void RemoveComment(long commentId)
		{
			try
			{
				// The request carries only the key; the server decides whether the current user
				// may delete.
				ODataV2ClientAction action = new ODataV2ClientAction(true);
				action.Method = HttpMethod.Delete;
				action.WithSingleKey = commentId;
				Execute<Comment>(action);
			}
			catch (Exception e)
			{
				Logger.Debug("Failed to remove comment with id:" + commentId, e);
			}
		}

		/// <summary>
		/// Gives an "Up" vote to a comment with the specified id. 
		/// User can only vote once per comment.
		/// </summary>
		/// <param name="commentId">the id of the comment to be voted up</param>
		public void VoteCommentUp(long commentId)
		{
			try
			{
				// This is a service operation called with GET, with the comment id sent as an
				// unquoted query parameter.
				ODataV2ClientAction action = new ODataV2ClientAction("CommentScoreIncrement", true);
				action.Method = HttpMethod.Get;
				action.WithQueryParam("commentId", commentId, true, AbstractODataRequest.QuotingMethod.NONE);
				Execute(action);
			}
			catch (Exception e)
			{
				Logger.Debug("Failed to vote comment up with id:" + commentId, e);
			}
		}

		/// <summary>
		/// Gives an "Down" vote to a comment with the specified id. 
		/// User can only vote once per comment.
		/// </summary>
		/// <param name="commentId">the id of the comment to be voted down</param>
		public void VoteCommentDown(long commentId)
		{
			try
			{
				ODataV2ClientAction action = new ODataV2ClientAction("CommentScoreDecrement", true);
				action.Method = HttpMethod.Get;
				action.WithQueryParam("commentId", commentId, true, AbstractODataRequest.QuotingMethod.NONE);
				Execute(action);
			}
			catch (Exception e)
			{
				Logger.Debug("Failed to vote comment down with id:" + commentId, e);
			}
		}

		/// <summary>
		/// Points the client at the publication's UGC community service from discovery, or at
		/// discovery's default target (key -1) when the publication maps to none.
		/// </summary>
		private void ResolveEndpoint(int publicationId)
		{
			if (!((IUGCServiceConfiguration)Configuration).UsingDiscoveryService)
			{
				return;
			}
			IDiscoveryService discovery = DiscoveryServiceProvider.Instance.ServiceClientSingleton;
			Uri uri = discovery.GetUGCCommunityServiceUri(publicationId) ?? discovery.GetUGCCommunityServiceUri(-1);
			if (uri != null)
			{
				((ODataV2Service)_service).UpdateServiceBaseUri(uri);
			}
		}

		/// <summary>
		/// Retrieves the current user id from the claim store. If you use this client across out of process calls   
		/// then claims are not persisted and so you would need to pass the user id explicitely. 
		/// Note that this method is used in all the write operations (post comment,vote etc).
		/// </summary>
		public String UserId
		{
			get
			{
				// Missing ambient data is a configuration error and is thrown, while a missing
				// claim gives only an empty id.
				if (AmbientDataContext.CurrentClaimStore == null)
				{
					throw new ConfigurationException("Invalid configuration: Ambient data framework is not initialized");
				}
				try
				{
					return AmbientDataContext.CurrentClaimStore.Get<String>(WebClaims.USER_ID_PROPERTY);
				}
				catch (Exception)
				{
					Logger.Error("No UserId found in claim store at : " + WebClaims.USER_ID_PROPERTY);
				}
				// Write operations still run with an empty user id when the claim is missing.
				return String.Empty;
			}
		}
	}
}
