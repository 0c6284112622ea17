namespace CyleRia.Api
{
	/// <summary>
	/// A message the API sends with an answer, such as the reason of an error.
	/// </summary>
	public class Message
	{
		public string text { get; set; }
	}
}
