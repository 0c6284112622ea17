/*
 * Declares the contract for a duplex IPC service that handles password-vault requests from the
 * extension. Each request method on IPwdExtService returns a Task, and its result is delivered
 * later through a one-way callback on IPwdExtServiceCallbacks. Every callback carries the source
 * message back so the receiver can match replies to requests. IPwdExtServiceCallbackEventRaiser
 * exposes one event per callback, each carrying that callback's response type.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.Threading.Tasks;
using Newtonsoft.Json;
using PasswordExtension.Model;
using PasswordExtension.Native.Messages;
using UiPath.CoreIpc;
using Utilizr.IPC;

namespace PasswordExtension.IPC
{
/// <summary>
/// The CallbackContract attribute binds this service to IPwdExtServiceCallbacks, so results travel
/// back over the callback channel instead of as return values.
/// </summary>
[ServiceContract(CallbackContract = typeof(IPwdExtServiceCallbacks))]
public interface IPwdExtService : IDuplexService
{
    /// <summary>
    /// This is the only request that returns its answer directly as a bool; the rest complete with
    /// no value.
    /// </summary>
    Task<bool> IsAlive();
    Task GetMatchedDomains(DomainListMessage domainMessage);
    Task GetPassword(PasswordMessage passwordMessage);
    Task AttemptPasswordVaultUnlock(UnlockAttemptMessage unlockMessage);
    Task CreateEntry(CreateEntryMessage createMessage);
    /// <summary>
    /// The lock message is optional and defaults to null, so callers may check the lock state
    /// without a request message.
    /// </summary>
    Task PasswordVaultLockCheck(LockStateCheckMessage lockMessage = null);
    Task HasEntry(HasEntryMessage hasEntryMessage);
    Task SaveDiscoveredEntry(SaveDiscoveredEntryMessage discoveredMessage);
    Task UpdateDiscoveredEntries(UpdateDiscoveredEntryMessage updateMessage);
}

/// <summary>
/// The twelve events correspond one to one with the twelve callback methods below.
/// </summary>
public interface IPwdExtServiceCallbackEventRaiser
{
    event EventHandler<ServiceResultEventArgs<CriticalErrorMessageResponse>> CriticalError;
    event EventHandler<ServiceResultEventArgs<LoginMessageResponse>> LoginNeeded;
    event EventHandler<ServiceResultEventArgs<CrcMessageResponse>> CrcNeeded;
    event EventHandler<ServiceResultEventArgs<DomainListMessageResponse>> MatchedDomains;
    event EventHandler<ServiceResultEventArgs<PasswordMessageResponse>> Password;
    event EventHandler<ServiceResultEventArgs<LockStateCheckMessageResponse>> LockStateCheck;
    event EventHandler<ServiceResultEventArgs<UnlockRequiredMessageResponse>> UnlockRequired;
    event EventHandler<ServiceResultEventArgs<UnlockAttemptMessageResponse>> UnlockAttempted;
    event EventHandler<ServiceResultEventArgs<CreateEntryMessageResponse>> CreatedEntry;
    event EventHandler<ServiceResultEventArgs<HasEntryMessageResponse>> HasEntry;
    event EventHandler<ServiceResultEventArgs<SaveDiscoveredEntryMessageResponse>> SaveDiscoveredEntry;
    event EventHandler<ServiceResultEventArgs<UpdateDiscoveredEntryMessageResponse>> UpdateDicoveredEntry;
}

[ServiceContract]
public interface IPwdExtServiceCallbacks : ICallbackContext
{
    /// <summary>
    /// Because the operations are one-way, the service sends each callback without waiting for the
    /// client to reply.
    /// </summary>
    [OperationContract(IsOneWay = true)]
    void OnCriticalError(BaseMessage srcMsg, string error);
    [OperationContract(IsOneWay = true)]
    void OnCrcNeeded(BaseMessage srcMsg);
    [OperationContract(IsOneWay = true)]
    void OnLoginNeeded(BaseMessage srcMsg);
    [OperationContract(IsOneWay = true)]
    void OnMatchedDomains(DomainListMessage srcMsg, List<DomainListItem> items);
    [OperationContract(IsOneWay = true)]
    void OnPassword(PasswordMessage srcMsg, string password, string username);
    [OperationContract(IsOneWay = true)]
    void OnUnlockRequired(BaseMessage srcMsg);
    /// <summary>
    /// The password and username are optional and default to null.
    /// </summary>
    [OperationContract(IsOneWay = true)]
    void OnUnlockAttempted(UnlockAttemptMessage srcMsg, bool pwdVaultLocked, string password = null,
        string username = null);
    [OperationContract(IsOneWay = true)]
    void OnLockStateCheck(LockStateCheckMessage srcMsg, bool isLocked);
    [OperationContract(IsOneWay = true)]
    void OnCreatedEntry(CreateEntryMessage srcMsg, string password);
    /// <summary>
    /// The array of IDs with differing passwords is optional and defaults to null.
    /// </summary>
    [OperationContract(IsOneWay = true)]
    void OnHasEntry(HasEntryMessage srcMsg, bool existsInVault, string[] existsInVaultWithDifferentPasswordIDs = null);
    [OperationContract(IsOneWay = true)]
    void OnSaveDiscoveredEntry(SaveDiscoveredEntryMessage srcMsg, bool savedSuccessfully, string errorMessage = null);
    [OperationContract(IsOneWay = true)]
    void OnUpdateDiscoveredEntry(UpdateDiscoveredEntryMessage srcMsg, bool updatedSuccessfully, string errorMessage = null);
}
}
