/*
 * The clock's time of day as an hour; Day keeps it within 0 to 23.
 */
namespace ElleLia.VF.DateTime.Data
{
    public record struct DayTime(int Hour);
}
