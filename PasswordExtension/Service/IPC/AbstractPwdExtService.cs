using System;
using System.Collections.Generic;
using System.Linq;
using System.Security;
using System.Security.Authentication;
using System.Security.Cryptography;
using System.Threading.Tasks;
using PasswordExtension.IPC;
using PasswordExtension.Model;
using PasswordExtension.Native.Messages;
using PWM;
using UiPath.CoreIpc;
using Utilizr;
using Utilizr.Logging;

namespace PasswordExtension.Service.IPC
{
/// <summary>
/// The vault's side of the extension channel. No request returns its answer: every answer goes
/// to all registered clients through InvokeAll. A request needing the vault is answered with
/// OnLoginNeeded, OnCrcNeeded (no master password yet; the app's vault page is opened) or
/// OnUnlockRequired instead while that is the case, and with OnCriticalError when it fails.
/// </summary>
public abstract class AbstractPwdExtService : IPwdExtService
{
    private static string LogCat => nameof(AbstractPwdExtService);

    /// <summary>
    /// An unlock from the browser locks the vault again after five minutes.
    /// </summary>
    private const long AutoLockMs = 5 * 60 * 1000;

    private const string PasswordChars = "abcdefghijkmnopqrstuvwxyzABCDEFGHJKLMNPQRSTUVWXYZ23456789!#$%&*+-=?@_";

    protected abstract bool IsLoggedIn { get; }

    protected abstract void InvokeAll(Action<IPwdExtServiceCallbacks> action);

    protected abstract void ShowPasswordVaultOnApp(params string[] extraArgs);

    public abstract Task RegisterForCallbacks(Message message);

    public Task<bool> IsAlive() => Task.FromResult(true);

    public Task GetMatchedDomains(DomainListMessage domainMessage) => Answer(domainMessage, true, () =>
    {
        var domains = domainMessage.Domains.Select(Normalise).ToList();
        var items = PwdManager.GetEntries().Where(e => domains.Contains(Normalise(e.Domain)))
            .Select(e => new DomainListItem { Id = e.Id, Domain = e.Domain, Username = e.Username }).ToList();
        InvokeAll(cb => cb.OnMatchedDomains(domainMessage, items));
    });

    public Task GetPassword(PasswordMessage passwordMessage) => Answer(passwordMessage, true, () =>
    {
        var entry = PwdManager.GetEntries().FirstOrDefault(e => e.Id == passwordMessage.Id)
            ?? throw new KeyNotFoundException("No vault entry " + passwordMessage.Id);
        InvokeAll(cb => cb.OnPassword(passwordMessage, entry.Password, entry.Username));
    });

    public Task AttemptPasswordVaultUnlock(UnlockAttemptMessage unlockMessage) => Answer(unlockMessage, false, () =>
    {
        try
        {
            using (SecureString pwd = (unlockMessage.MasterPassword ?? "").ToSecureString())
                PwdManager.Unlock(pwd, AutoLockMs);
        }
        catch (InvalidCredentialException)
        {
            InvokeAll(cb => cb.OnUnlockAttempted(unlockMessage, true));
            return;
        }
        var entry = unlockMessage.Id == null ? null : PwdManager.GetEntries().FirstOrDefault(e => e.Id == unlockMessage.Id);
        InvokeAll(cb => cb.OnUnlockAttempted(unlockMessage, false, entry?.Password, entry?.Username));
    });

    public Task CreateEntry(CreateEntryMessage createMessage) => Answer(createMessage, true, () =>
    {
        string password = string.IsNullOrEmpty(createMessage.Password)
            ? RandomNumberGenerator.GetString(PasswordChars, 16)
            : createMessage.Password;
        PwdManager.AddEntry(createMessage.Domain, createMessage.Username, password);
        InvokeAll(cb => cb.OnCreatedEntry(createMessage, password));
    });

    public Task PasswordVaultLockCheck(LockStateCheckMessage lockMessage = null) => Answer(lockMessage, false, () =>
        InvokeAll(cb => cb.OnLockStateCheck(lockMessage, PwdManager.IsLocked)));

    /// <summary>
    /// Entries of the domain and username: one with the same password means it exists; the IDs of
    /// the others (null when none) can be updated to the new password.
    /// </summary>
    public Task HasEntry(HasEntryMessage hasEntryMessage) => Answer(hasEntryMessage, true, () =>
    {
        var same = PwdManager.GetEntries().Where(e => Normalise(e.Domain) == Normalise(hasEntryMessage.Domain) && e.Username == hasEntryMessage.Username).ToList();
        bool exists = same.Any(e => e.Password == hasEntryMessage.Password);
        string[] otherIds = same.Where(e => e.Password != hasEntryMessage.Password).Select(e => e.Id).ToArray();
        InvokeAll(cb => cb.OnHasEntry(hasEntryMessage, exists, otherIds.Length > 0 ? otherIds : null));
    });

    public Task SaveDiscoveredEntry(SaveDiscoveredEntryMessage discoveredMessage) => Answer(discoveredMessage, true, () =>
    {
        try
        {
            PwdManager.AddEntry(discoveredMessage.Domain, discoveredMessage.Username, discoveredMessage.Password);
        }
        catch (Exception e)
        {
            Log.Exception(LogCat, e);
            InvokeAll(cb => cb.OnSaveDiscoveredEntry(discoveredMessage, false, e.Message));
            return;
        }
        InvokeAll(cb => cb.OnSaveDiscoveredEntry(discoveredMessage, true));
    });

    public Task UpdateDiscoveredEntries(UpdateDiscoveredEntryMessage updateMessage) => Answer(updateMessage, true, () =>
    {
        try
        {
            foreach (string id in updateMessage.Ids)
                PwdManager.UpdatePassword(id, updateMessage.Password);
        }
        catch (Exception e)
        {
            Log.Exception(LogCat, e);
            InvokeAll(cb => cb.OnUpdateDiscoveredEntry(updateMessage, false, e.Message));
            return;
        }
        InvokeAll(cb => cb.OnUpdateDiscoveredEntry(updateMessage, true));
    });

    private Task Answer(BaseMessage message, bool needsUnlocked, Action answer)
    {
        try
        {
            if (!IsLoggedIn)
                InvokeAll(cb => cb.OnLoginNeeded(message));
            else if (!PwdManager.HasMasterPassword)
            {
                ShowPasswordVaultOnApp();
                InvokeAll(cb => cb.OnCrcNeeded(message));
            }
            else if (needsUnlocked && PwdManager.IsLocked)
                InvokeAll(cb => cb.OnUnlockRequired(message));
            else
                answer();
        }
        catch (Exception e)
        {
            Log.Exception(LogCat, e);
            InvokeAll(cb => cb.OnCriticalError(message, e.Message));
        }
        return Task.CompletedTask;
    }

    private static string Normalise(string domain)
    {
        domain = (domain ?? "").Trim().ToLowerInvariant();
        return domain.StartsWith("www.") ? domain.Substring(4) : domain;
    }
}
}
