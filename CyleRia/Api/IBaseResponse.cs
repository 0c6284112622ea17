/*
 * Account status codes and the shape every API response shares: meta, messages and a data view of
 * user, versions, plan and i18n text.
 */
using System.Collections.Generic;
using CyleRia.Api.Requests;

namespace CyleRia.Api
{
	public enum AccountStatus
	{
		active = 1,
		pendingSetup = 2,
		deleted = 3,
		disabled = 4
	};

	public interface IBaseResponse
	{
		Meta meta { get; set; }

		List<Message> messages { get; set; }

		/// <summary>
		/// Read-only, unlike meta and messages.
		/// </summary>
		IData idata { get; }
	}

	public interface IData
	{
		GetUserResponse user { get; set; }

		GetVersionResponse versions { get; set; }

		GetPlanResponse plan { get; set; }

		Dictionary<string, Dictionary<string, string>> i18n { get; set; }
	}
}
