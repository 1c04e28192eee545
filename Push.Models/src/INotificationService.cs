namespace Push
{
    /// <summary>
    /// Marks a push notification service. It has no members; PushNotificationSerivce implements it.
    /// </summary>
    public interface INotificationService
    {
    }
}
