namespace Utilizr.Rest
{
    /// <summary>
    /// One file part of a <see cref="MultipartFormPost"/>.
    /// </summary>
    public class FileUploadParam
    {
        public byte[] File { get; }
        public string FileName { get; }
        public string ContentType { get; }

        public FileUploadParam(byte[] file, string fileName, string contentType)
        {
            File = file;
            FileName = fileName;
            ContentType = contentType;
        }
    }
}
