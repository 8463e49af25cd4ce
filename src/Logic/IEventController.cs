/*
 * The contract the manager uses to start a running event, count its hours and end it.
 */
namespace ElleLia.VF.Events.Logic
{
    public interface IEventController
    {
        int HourCounter { get; set; }
        void HandleEventStart();
        void HandleEventEnd();
    }
}
