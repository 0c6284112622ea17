/*
 * Process-wide token read by ApcHelper and ApcUploader; set before scanning.
 */
namespace JalleLix.CustomApc
{
	internal static class ApiKey
	{
		public static string Key { get; set; }
	}
}
