/// <summary>
/// Native mirror of the notification service's ConnectionStatusEnum. Zero means a status that the
/// mapping does not know.
/// </summary>
internal enum NotificationConnectionStatusEnum
{
    UNKNOWN = 0,
    CONNECTION_ESTABLISHED = 1,
    CONNECTION_FAILED = 2,
    RM_SERVICE_DOWN = 3,
    FAILED_TO_CONFIGURE_CHANNEL = 4,
    EVENT_PROVIDER_SERVICE_DOWN = 5,
}
