/*
 * A calendar date, kept here as its weekday only.
 */
namespace ElleLia.VF.DateTime.Data
{
    public record struct Date(WeekDay WeekDay);
}
