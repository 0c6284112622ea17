/*
 * Defines the enumerations for list actions, lookup readiness and update outcomes, each numbered
 * from zero.
 */
namespace webshield.client
{
    public enum ActionType
    {
        ADD = 0,
        REMOVE = 1,
        CLEAR_ALL = 2
    }

    public enum LookupResultStatus
    {
        SUCCESS = 0,
        NOT_READY = 1
    }

    public enum UpdateResult
    {
        NOTHING_TO_UPDATE = 0,
        SUCCESS = 1,
        UPDATE_ALREADY_IN_PROGRESS = 2
    }
}
