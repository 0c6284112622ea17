namespace GUI.Win.Util
{
	public static partial class CrashHandler
	{
		/// <summary>
		/// A private const is visible in every part of the partial class.
		/// </summary>
		private const string LogCat = "CrashHandler";
	}
}
