namespace CyleRia.Api
{
	/// <summary>
	/// The status of an answer: code 200 is success, any other code is an API error.
	/// </summary>
	public class Meta
	{
		public int code { get; set; }
	}
}
