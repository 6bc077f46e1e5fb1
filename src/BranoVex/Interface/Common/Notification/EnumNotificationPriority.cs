/*
 * Notification priority levels, from OPTIONAL through NORMAL to URGENT.
 */
namespace BranoVex.Interface.Common.Notification
{
    public enum EnumNotificationPriority
    {
        OPTIONAL,
        NORMAL,
        URGENT
    }
}
