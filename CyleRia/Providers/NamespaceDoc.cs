namespace CyleRia.Providers
{
	/// <summary>
	/// Holds the namespace SharedDesktop's NewsEvent imports; nothing in it is called.
	/// </summary>
	internal static class NamespaceDoc
	{
	}
}
