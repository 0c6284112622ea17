using System.Collections.Generic;

namespace PasswordExtension.Native.Messages
{
/// <summary>
/// The requests the browser extension sends; each callback hands its request back.
/// </summary>
public class BaseMessage
{
}

public class DomainListMessage : BaseMessage
{
    public List<string> Domains { get; set; }
}

public class PasswordMessage : BaseMessage
{
    /// <summary>
    /// The DomainListItem.Id of the entry.
    /// </summary>
    public string Id { get; set; }
}

public class UnlockAttemptMessage : BaseMessage
{
    public string MasterPassword { get; set; }
    /// <summary>
    /// Optional: the entry whose password and username are answered once unlocked.
    /// </summary>
    public string Id { get; set; }
}

public class CreateEntryMessage : BaseMessage
{
    public string Domain { get; set; }
    public string Username { get; set; }
    /// <summary>
    /// Null or empty asks the vault to generate one.
    /// </summary>
    public string Password { get; set; }
}

public class LockStateCheckMessage : BaseMessage
{
}

public class HasEntryMessage : BaseMessage
{
    public string Domain { get; set; }
    public string Username { get; set; }
    public string Password { get; set; }
}

public class SaveDiscoveredEntryMessage : BaseMessage
{
    public string Domain { get; set; }
    public string Username { get; set; }
    public string Password { get; set; }
}

public class UpdateDiscoveredEntryMessage : BaseMessage
{
    public string[] Ids { get; set; }
    public string Password { get; set; }
}
}
