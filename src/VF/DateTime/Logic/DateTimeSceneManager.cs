namespace ElleLia.VF.DateTime.Logic
{
    /// <summary>
    /// The scene's clock. It starts on Monday at midnight, and Day.AddHours moves it on.
    /// </summary>
    public class DateTimeSceneManager : IDateTimeSceneManager
    {
        public DateTimeSceneManager() => Day = new Day(Calendar);

        public Calendar Calendar { get; } = new();
        public Day Day { get; }
    }
}
