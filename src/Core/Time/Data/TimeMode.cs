/*
 * The two speeds a time mode can select: normal and half.
 */
namespace ElleLia.Core.Time.Data
{
    public enum TimeMode
    {
        Normal,
        HalfSpeed
    }
}
