using System.Collections.Generic;
using Newtonsoft.Json;
using Utilizr;
using Utilizr.Rest;

namespace CyleRia.Api.Requests
{
	/// <summary>
	/// A request made for the signed-in account: it carries the saved token.
	/// </summary>
	public abstract class AuthenticatedRequest<T> : AbstractRequest<T>
	{
		public string token { get; } = Loadable<ApiCredentials>.Instance.EncryptedToken;

		[JsonIgnore]
		public override RequestMethod Method => RequestMethod.POST;
	}

	/// <summary>
	/// Login by email and password; answers a token with the account's data.
	/// </summary>
	public class LoginRequest : AbstractRequest<ApiResponse<LoginData>>
	{
		public string email { get; }
		public string password { get; }

		[JsonIgnore]
		public override string Endpoint => "user/login";

		[JsonIgnore]
		public override RequestMethod Method => RequestMethod.POST;

		protected override bool LogRequests => false;

		public LoginRequest(string email, string password)
		{
			this.email = email;
			this.password = password;
		}
	}

	public class LoginData : UserData
	{
		public string token { get; set; }
	}

	/// <summary>
	/// The user, the plan and the versions.
	/// </summary>
	public class GetUserDataRequest : AuthenticatedRequest<ApiResponse<UserData>>
	{
		[JsonIgnore]
		public override string Endpoint => "user/data";
	}

	public class GetVpnLocationsRequest : AuthenticatedRequest<ApiResponse<VpnLocationsData>>
	{
		[JsonIgnore]
		public override string Endpoint => "vpn/locations";
	}

	public class VpnLocationsData
	{
		public List<VpnLocation> locations { get; set; }
	}

	/// <summary>
	/// Asks to turn the free account into an evaluation of the plan's evaluation length.
	/// </summary>
	public class SendUserTrialRequest : AuthenticatedRequest<ApiResponse>
	{
		[JsonIgnore]
		public override string Endpoint => "user/trial";
	}

	/// <summary>
	/// A notification the API has for the account, by its id; a preview asks the API not to count
	/// it as delivered.
	/// </summary>
	public class GetNotificationRequest : AuthenticatedRequest<GetNotificationResponse>
	{
		public int id { get; }
		public bool preview { get; }

		[JsonIgnore]
		public override string Endpoint => "notification";

		public GetNotificationRequest(int id, bool preview)
		{
			this.id = id;
			this.preview = preview;
		}
	}

	public class GetNotificationResponse : ApiResponse
	{
		[JsonProperty("data")]
		public NotificationItem Result { get; set; }
	}

	public class NotificationItem
	{
		public string Title { get; set; }
		public string Content { get; set; }
		public string Link { get; set; }
		public string ButtonText { get; set; }
	}
}
