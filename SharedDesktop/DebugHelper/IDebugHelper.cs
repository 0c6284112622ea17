/*
 * Declares a debug output contract with three DebugMessage overloads, taking a string, an integer
 * or nothing.
 */
using Microsoft.Win32;

namespace DebugHelper
{
    public interface IDebugHelper
    {
        void DebugMessage(string msg);
        void DebugMessage();
        void DebugMessage(int value);
    }
}
