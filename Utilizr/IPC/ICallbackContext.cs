namespace Utilizr.IPC
{
    /// <summary>
    /// Marks a callback contract, the calls a duplex service makes back to its clients.
    /// </summary>
    public interface ICallbackContext
    {
    }
}
