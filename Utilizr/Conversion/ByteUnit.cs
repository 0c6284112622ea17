namespace Utilizr.Conversion
{
    /// <summary>
    /// A unit of file size; its value is the number of bytes in one (binary units: 1 KB is 1024 B).
    /// </summary>
    public enum ByteUnit : long
    {
        B = 1,
        KB = 1024,
        MB = 1024 * 1024
    }
}
