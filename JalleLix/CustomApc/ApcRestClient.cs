/*
 * REST client with JSON serialization; request endpoints are resolved relative to ServiceUrl.
 */
using Utilizr.Rest;

namespace JalleLix.CustomApc
{
	public class ApcRestClient : RestClient
	{
		public override string ServiceUrl => "https://apc-api.dalrotia.com/apc_service/rest/";

		public ApcRestClient() : base(new JsonRestSerializer())
		{
		}
	}
}
