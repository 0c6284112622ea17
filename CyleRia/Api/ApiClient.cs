using System;
using System.IO;
using System.Linq;
using System.Net;
using Newtonsoft.Json;
using Utilizr.Rest;

namespace CyleRia.Api
{
	/// <summary>
	/// The account API. An answer whose status is not 200, or an HTTP error carrying the API's
	/// answer, is thrown as <see cref="ApiException"/>.
	/// </summary>
	public class ApiClient : RestClient
	{
		public override string ServiceUrl => "https://api.security.example/v1/";

		public ApiClient() : base(new JsonRestSerializer())
		{
		}

		public new T ExecuteRequest<T>(AbstractRequest<T> request) where T : ApiResponse
		{
			T response;
			try
			{
				response = base.ExecuteRequest(request);
			}
			catch (WebException ex) when (ex.Response is HttpWebResponse http)
			{
				ApiResponse error = null;
				try
				{
					using (var reader = new StreamReader(http.GetResponseStream()))
						error = JsonConvert.DeserializeObject<ApiResponse>(reader.ReadToEnd());
				}
				catch (Exception)
				{
				}
				throw new ApiException((int)http.StatusCode, Text(error) ?? ex.Message, ex);
			}

			if (response?.meta != null && response.meta.code != 200)
				throw new ApiException(response.meta.code, Text(response));
			return response;
		}

		private static string Text(ApiResponse response)
		{
			return response?.messages == null ? null : string.Join(" ", response.messages.Select(m => m.text));
		}
	}
}
