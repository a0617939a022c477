// Stand-in for the toolkit's notification-service connection status.
namespace CytaVik.Pcdmis.Notification.Type
{
    public enum ConnectionStatusEnum
    {
        CONNECTION_ESTABLISHED,
        CONNECTION_FAILED,
        RM_SERVICE_DOWN,
        FAILED_TO_CONFIGURE_CHANNEL,
        EVENT_PROVIDER_SERVICE_DOWN,
    }
}
