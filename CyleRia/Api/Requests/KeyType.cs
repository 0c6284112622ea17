/*
 * Four key platforms, numbered 1 to 4, each tagged with its own name.
 */
using Newtonsoft.Json;

namespace CyleRia.Api.Requests
{
	public enum KeyType
	{
		[JsonProperty("Windows")]
		Windows = 1,
		[JsonProperty("WindowsApc")]
		WindowsApc = 2,
		[JsonProperty("Mac")]
		Mac = 3,
		[JsonProperty("MacApc")]
		MacApc = 4
	};
}
