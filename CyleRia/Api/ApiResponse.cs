using System.Collections.Generic;
using Newtonsoft.Json;
using CyleRia.Api.Requests;

namespace CyleRia.Api
{
	/// <summary>
	/// Every answer of the account API: its status, its messages and its data.
	/// </summary>
	public class ApiResponse : IBaseResponse
	{
		public Meta meta { get; set; }

		public List<Message> messages { get; set; }

		[JsonIgnore]
		public virtual IData idata => null;
	}

	public class ApiResponse<TData> : ApiResponse
	{
		public TData data { get; set; }

		[JsonIgnore]
		public override IData idata => data as IData;
	}

	/// <summary>
	/// The account's data: the user, the plan and the versions.
	/// </summary>
	public class UserData : IData
	{
		public GetUserResponse user { get; set; }

		public GetVersionResponse versions { get; set; }

		public GetPlanResponse plan { get; set; }

		public Dictionary<string, Dictionary<string, string>> i18n { get; set; }
	}
}
