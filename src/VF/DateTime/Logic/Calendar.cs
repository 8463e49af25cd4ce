using System;
using ElleLia.VF.DateTime.Data;

namespace ElleLia.VF.DateTime.Logic
{
    /// <summary>
    /// The weekday of the scene's clock. The week turns from Sunday to Monday.
    /// </summary>
    public class Calendar
    {
        public event Action OnNextWeek;

        public Date Date { get; private set; } = new(WeekDay.Monday);

        internal void NextDay()
        {
            var isNextWeek = Date.WeekDay == WeekDay.Sunday;
            Date = new Date(isNextWeek ? WeekDay.Monday : Date.WeekDay + 1);
            if (isNextWeek)
                OnNextWeek?.Invoke();
        }
    }
}
