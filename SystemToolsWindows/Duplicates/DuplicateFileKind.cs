namespace SystemToolsWindows.Duplicates
{
    /// <summary>
    /// What a file holds, told by its extension.
    /// </summary>
    public enum DuplicateFileKind
    {
        Photo,
        Document,
        Video,
        Other
    }
}
