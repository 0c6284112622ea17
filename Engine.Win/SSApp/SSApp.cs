namespace Engine.Win
{
    /// <summary>
    /// The app: its version and, in <see cref="AppState"/>, the signed-in account's state.
    /// </summary>
    public static partial class SSApp
    {
        public static readonly string VERSION_STRING = typeof(SSApp).Assembly.GetName().Version.ToString(3);
    }
}
