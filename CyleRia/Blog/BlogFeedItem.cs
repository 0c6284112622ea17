namespace CyleRia.Blog
{
	/// <summary>
	/// One item of the news feed, carried by SharedDesktop's NewsEvent.
	/// </summary>
	public class BlogFeedItem
	{
	}
}
