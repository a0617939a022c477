// Stand-in for the toolkit's notification-service client.
using System;
using CytaVik.Pcdmis.Notification.Type;

namespace CytaVik.Pcdmis.Notification
{
    public static class NotificationEventManager
    {
        public static ConnectionStatusEnum testConnectionToMetrologyService()
        {
            throw new NotImplementedException("Native-layer entry points in Module1 work");
        }
    }
}
