using System;
using ElleLia.VF.DateTime.Data;

namespace ElleLia.VF.DateTime.Logic
{
    /// <summary>
    /// The hour of the scene's clock. Past midnight it moves the calendar on a day.
    /// </summary>
    public class Day
    {
        private readonly Calendar _calendar;

        public Day(Calendar p_calendar) => _calendar = p_calendar;

        public event Action<byte> OnHoursAdded;

        public DayTime Time { get; private set; }

        public void AddHours(byte p_hours)
        {
            var hours = Time.Hour + p_hours;
            Time = new DayTime(hours % 24);
            for (var day = 0; day < hours / 24; day++)
                _calendar.NextDay();
            OnHoursAdded?.Invoke(p_hours);
        }
    }
}
