namespace PasswordExtension.Model
{
/// <summary>
/// A vault entry as the extension lists it for a domain; the password is asked for by Id.
/// </summary>
public class DomainListItem
{
    public string Id { get; set; }
    public string Domain { get; set; }
    public string Username { get; set; }
}
}
