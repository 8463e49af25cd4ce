/*
 * Hands out the scene clock's calendar and its hour of day.
 */
namespace ElleLia.VF.DateTime.Logic
{
    public interface IDateTimeSceneManager
    {
        Calendar Calendar { get; }
        Day Day { get; }
    }
}
