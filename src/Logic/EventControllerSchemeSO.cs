/*
 * Holds one kind of event's Inspector data, plus the values the weekly roll writes back: the
 * current weight, the slice of the pool, and the day and hour it is queued for. A subclass turns
 * it into a running controller through CreateController, which gets the scene's container and a
 * duration in hours.
 */
using ElleLia.Core.Architecture.Data;
using ElleLia.VF.DateTime.Data;
using UnityEngine;
using UnityEngine.Localization;

namespace ElleLia.VF.Events.Logic
{
    /// <summary>
    /// An event's asset: its texts, its weight in the weekly roll, the days and hours it may start on
    /// and its duration. The values that the roll changes stay on the asset.
    /// </summary>
    public abstract class EventControllerSchemeSO : ScriptableObject
    {
        /// <summary>
        /// These auto-properties serialize through backing fields with compiler-made names.
        /// Serializer.Fill cannot reach them by an underscore name, so callers set them directly,
        /// as GameScene.Gift does with CurrentWeight.
        /// </summary>
        [field: SerializeField] public int CurrentWeight { get; set; }
        [field: SerializeField] public float MinPoolValue { get; set; }
        [field: SerializeField] public float MaxPoolValue { get; set; }
        [field: SerializeField] public WeekDay SelectedInvokeDay { get; set; }
        [field: SerializeField] public int SelectedInvokeHour { get; set; }

        [SerializeField] private LocalizedString _name;
        [SerializeField] private LocalizedString _description;
        [SerializeField] private LocalizedString _effectsDescription;
        [SerializeField] private Sprite _illustration;
        [SerializeField] private int _startingWeight;
        [SerializeField] private int _weightIncreaseParameter;
        /// <summary>
        /// The tests pair a false value here with EventDays to restrict a scheme to those days.
        /// </summary>
        [SerializeField] private bool _canStartOnAnyDay;
        [SerializeField] private WeekDay[] _eventDays;
        /// <summary>
        /// The tests expect MinHour and MaxHour to apply only while this is set, and a reversed
        /// pair such as 10 and 5 to fall back to the whole day.
        /// </summary>
        [SerializeField] private bool _hasHourRange;
        [SerializeField] private int _minHour;
        [SerializeField] private int _maxHour;
        [SerializeField] private int _eventDuration;

        public LocalizedString Name => _name;
        public LocalizedString Description => _description;
        public LocalizedString EffectsDescription => _effectsDescription;
        public Sprite Illustration => _illustration;
        public int StartingWeight => _startingWeight;
        public int WeightIncreaseParameter => _weightIncreaseParameter;
        public bool CanStartOnAnyDay => _canStartOnAnyDay;
        public WeekDay[] EventDays => _eventDays;
        public bool HasHourRange => _hasHourRange;
        public int MinHour => _minHour;
        public int MaxHour => _maxHour;
        public int EventDuration => _eventDuration;

        public abstract IEventController CreateController(ISceneContainer p_container, int p_eventDuration);
    }
}
