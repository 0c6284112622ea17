namespace PasswordExtension.Native.Messages
{
public class CriticalErrorMessageResponse { }
public class LoginMessageResponse { }
public class CrcMessageResponse { }
public class DomainListMessageResponse { }
public class PasswordMessageResponse { }
public class LockStateCheckMessageResponse { }
public class UnlockRequiredMessageResponse { }
public class UnlockAttemptMessageResponse { }
public class CreateEntryMessageResponse { }
public class HasEntryMessageResponse { }
public class SaveDiscoveredEntryMessageResponse { }
public class UpdateDiscoveredEntryMessageResponse { }
}
