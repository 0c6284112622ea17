namespace CyleRia.Providers
{
	/// <summary>
	/// Holds the namespace SharedDesktop's NewsEvent imports; nothing in it is called yet.
	/// </summary>
	internal static class NamespaceDoc
	{
	}
}
