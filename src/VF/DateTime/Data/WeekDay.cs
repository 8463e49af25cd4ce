/*
 * Monday is 1 through Sunday 7, so the default 0 names no day.
 */
namespace ElleLia.VF.DateTime.Data
{
    public enum WeekDay
    {
        Monday = 1,
        Tuesday,
        Wednesday,
        Thursday,
        Friday,
        Saturday,
        Sunday
    }
}
