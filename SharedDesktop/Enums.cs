/*
 * Groups enumerations for window close behaviour, logout causes, VPN transport protocol, scan
 * scheduling, tester switches and web shield mode.
 */
using Microsoft.Win32;

namespace SharedDesktop
{	public enum ClientWindowClosingAction {
        CloseToSystemTray,
        QuitBrand
	}

    public enum LogoutReason
    {
        UserAction,
        APIError
    }

    public enum OpenVpnProtocol
	{
		UDP,
		TCP
	}

    public enum ScheduledScanInterval
    {
        Monthly,
        BiWeekly,
        Weekly,
        Never
    }

    public enum ScheduledScanType
    {
        Quick,
        Full
    }

    /// <summary>
    /// Members only name tester switches; the enum holds no file paths or behaviour itself.
    /// </summary>
    public enum TesterFiles
    {
        SpeedupPopups,
        SpeedupScanSchedule,
        SpeedupUpdater,
        UpdaterRollbackFileReplace,
        InAppPurchaseFail,
        UpdaterSimulatePowerFailure,
    }

    public enum WebshieldUserMode
    {
        /// <summary>
        /// NotSet is declared first, so it is the zero value an unassigned WebshieldUserMode takes.
        /// </summary>
        NotSet,
        Enable,
        Disabled
    }
}
