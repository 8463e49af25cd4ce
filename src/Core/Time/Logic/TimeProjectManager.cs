/*
 * Writes Unity's Time.timeScale: 0.5 for HalfSpeed, and 1 for any other mode.
 */
using ElleLia.Core.Time.Data;

namespace ElleLia.Core.Time.Logic
{
    public class TimeProjectManager : ITimeProjectManager
    {
        public void SetTimeMode(TimeMode p_mode) =>
            UnityEngine.Time.timeScale = p_mode == TimeMode.HalfSpeed ? 0.5f : 1f;
    }
}
