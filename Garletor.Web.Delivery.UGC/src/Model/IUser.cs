/*
 * A user by internal id, name, email address and external id, plus a JSON form.
 */
using System;

namespace Garletor.Web.Delivery.UGC.Model
{
    public interface IUser
    {
        string Id { get; set; }
		string Name {get; set;}
		string EmailAddress {get; set;}
		string ExternalId {get; set;}		
        
		String ToJSON();
    }
}
