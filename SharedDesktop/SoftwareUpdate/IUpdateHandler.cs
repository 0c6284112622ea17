/*
 * Defines the software update contract: the delegate shapes for update events, the progress
 * stages, and an interface that runs an update either blocking or asynchronously. Progress flows
 * out through the status event as a number plus a stage.
 */
using System;
using Microsoft.Win32;
using CyleRia;
using CyleRia.Api.Requests;
using Utilizr;
using Utilizr.Network;

namespace SharedDesktop.SoftwareUpdate
{
    /// <summary>
    /// The only delegate here that returns a value, so a handler can give the raiser a yes or no
    /// answer.
    /// </summary>
    public delegate bool AllowUpdateEventHandler(bool isUserAction);
    public delegate void UpdateRequiredHandler(bool isUserAction, VersionItem newVersion);
    public delegate void UpdateStatusHandler(bool isUserAction, double progress, UpdateProgressStatus status);
    public delegate void UpdateEventHandler(bool isUserAction);
    public delegate void UpdateFailedHandler(bool isUserAction, string errorMessage);

    public enum UpdateProgressStatus
    {
        ConnectingToServer,
        DownloadUpdatePackage,
        ExtractingUpdatePackage,
        DownloadSDKPackage,
        ExtractingSDKPackage,
        ReplacingAppFiles,
        ReplacingSdkFiles,
        RollingBack,
        UpdatingRegistry,
        CleaningUp,
        Restarting
    }

    public interface IUpdateHandler
    {
        event UpdateStatusHandler UpdateStatusChanged;
        /// <summary>
        /// Uses the UpdateEventHandler shape, which carries only the user-initiated flag.
        /// </summary>
        event UpdateEventHandler UpdatedSuccessfullyManualReboot;

        /// <summary>
        /// Asynchronous Programming Model form of Update: it returns an IAsyncResult and calls
        /// callback on completion.
        /// </summary>
        IAsyncResult BeginUpdate(VersionItem newVersion, bool isUserInitiated, AsyncCallback callback);
        void Update(VersionItem newVersion, bool isUserInitiated);
    }
}
