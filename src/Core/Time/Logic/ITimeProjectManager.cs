/*
 * Sets the whole game's speed from a time mode.
 */
using ElleLia.Core.Time.Data;

namespace ElleLia.Core.Time.Logic
{
    public interface ITimeProjectManager
    {
        void SetTimeMode(TimeMode p_mode);
    }
}
