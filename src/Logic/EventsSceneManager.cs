/*
 * Runs a scene's weekly random events. On each new calendar week, while events are enabled, it
 * makes a weighted pick over the configured schemes and queues the winner for a random weekday and
 * hour. An hour listener creates the event's controller when the clock reaches that slot and
 * raises OnEventStarted. StartEvent, called from the UI, begins that controller and stops the
 * trigger checks. Every hour change advances all running controllers and ends those whose counter
 * reaches zero, raising OnEventEnded.
 */
using System;
using System.Collections.Generic;
using ElleLia.Core.Architecture.Data;
using ElleLia.Core.Architecture.Logic;
using ElleLia.VF.DateTime.Logic;
using ElleLia.VF.Events.Data;
using UnityEngine;

namespace ElleLia.VF.Events.Logic
{
    public class EventsSceneManager : LogicManager<ISceneContainer>, IEventsSceneManager
    {
        public event Action<EventControllerSchemeSO> OnEventStarted;
        public event Action OnEventEnded;
        
        private readonly EventsSceneConfigSO _config;
        private readonly ISceneContainer _sceneContainer;
        
        /// <summary>
        /// Holds controllers that were created and have not yet ended; they are advanced on each
        /// hour change.
        /// </summary>
        private readonly List<IEventController> _currentEvents = new();
        private IDateTimeSceneManager _timeSceneManager;
        private IEventController _newestEventController;
        private EventControllerSchemeSO _queuedEvent;
        /// <summary>
        /// Set once the week's roll has happened, whether or not it queued an event, and cleared by
        /// RestoreRandomizingEvents.
        /// </summary>
        private bool _wasEventRandomizedThisWeek;
        /// <summary>
        /// True from queuing until the event fires, which blocks new rolls so only one event waits
        /// at a time.
        /// </summary>
        private bool _isEventQueued;

        public EventsSceneManager(ISceneContainer p_container,
            EventsSceneConfigSO p_config) : base(p_container)
        {
            _config = p_config;
            _sceneContainer = p_container;
        }
        
        #region Life Cycle

        public void InitializeElement()
        {
            // The date-time manager must already be in the container, because every subscription
            // below goes through it.
            _timeSceneManager = Container.GetElement<IDateTimeSceneManager>();
            TryEnableEventInvoking();
            _timeSceneManager.Calendar.OnNextWeek += RestoreRandomizingEvents;
            _timeSceneManager.Day.OnHoursAdded += ControlEventsOnHourIncrement;
        }

        public void DisposeElement()
        {
            // Removing a handler that is not attached does nothing for C# events, so every
            // possible subscription is removed here.
            _timeSceneManager.Day.OnHoursAdded -= TryInvokeEvent;
            _timeSceneManager.Day.OnHoursAdded -= ControlEventsOnHourIncrement;
            _timeSceneManager.Calendar.OnNextWeek -= RestoreRandomizingEvents;
            _timeSceneManager.Calendar.OnNextWeek -= TryRandomizeEvent;
            if (_config.ResetEventsOnDispose)
                ResetEvents();
        }

        #endregion
        
        #region Public Methods

        public void StartEvent()
        {
            // Needs TryInvokeEvent to have created a controller first. After the start, the hourly
            // trigger checks stay detached until the next queued event adds them again.
            _newestEventController.HandleEventStart();
            _timeSceneManager.Day.OnHoursAdded -= TryInvokeEvent;
        }
        
        public void SetEventsActivityState(bool p_enabled)
        {
            // This writes to the shared config asset, so anything else reading EventsEnabled sees
            // the change.
            _config.EventsEnabled = p_enabled;
            TryEnableEventInvoking();
        }

        #endregion
        
        #region Private Methods

        private void ResetEvents()
        {
            // Roll results and grown weights are stored on the scheme assets, so this puts each
            // one back to its starting weight and an empty slot.
            foreach (var scheme in _config.Events)
            {
                scheme.CurrentWeight = scheme.StartingWeight;
                scheme.MinPoolValue = 0;
                scheme.MaxPoolValue = 0;
                scheme.SelectedInvokeDay = DateTime.Data.WeekDay.Monday;
                scheme.SelectedInvokeHour = 0;
            }
        }
        
        private void TryEnableEventInvoking()
        {
            // Removing before adding keeps at most one subscription, so repeated calls never make
            // the roll run twice in one week.
            _timeSceneManager.Calendar.OnNextWeek -= TryRandomizeEvent;
            if (_config.EventsEnabled)
                _timeSceneManager.Calendar.OnNextWeek += TryRandomizeEvent;
        }
        
        private void TryRandomizeEvent()
        {
            if (_wasEventRandomizedThisWeek || _isEventQueued)
                return;
            
            var currentMaxPoolValue = 0f;
            
            foreach (var scheme in _config.Events)
            {
                // Each scheme gets the range from the previous maximum to that maximum plus its
                // weight, so weights 2 and 3 give the ranges 0–2 and 2–5.
                scheme.MinPoolValue = currentMaxPoolValue;
                currentMaxPoolValue += scheme.CurrentWeight;
                scheme.MaxPoolValue = currentMaxPoolValue;
                // Every weight grows after its range is set, so the growth only affects later
                // weeks; the chosen scheme is reset below.
                scheme.CurrentWeight += scheme.WeightIncreaseParameter;
            }
                
            // With a no-event weight of 5 the roll is drawn from 0 to 10: a roll of 4 picks the
            // second scheme and a roll of 7 matches none.
            var rndValue = UnityEngine.Random.Range(0f, currentMaxPoolValue + _config.NoEventPoolWeight);
            
            foreach (var scheme in _config.Events)
            {
                // Both bounds are inclusive, so a roll exactly on a shared edge such as 2 goes to
                // the earlier scheme.
                if (rndValue < scheme.MinPoolValue || rndValue > scheme.MaxPoolValue) continue;
                    
                QueueApplicableEvent(scheme);
                scheme.CurrentWeight = scheme.StartingWeight;
                return;
            }
                
            _wasEventRandomizedThisWeek = true;
            Debug.LogWarning("No event will be invoked this week.");
        }

        private void QueueApplicableEvent(EventControllerSchemeSO p_applicableEvent)
        {
            // Any-day events pick an index from 0 to 6, because the int overload excludes the
            // upper bound, and store that index plus one as the WeekDay. Other events pick one
            // entry of EventDays.
            var selectedDayIndex = UnityEngine.Random.Range(0, p_applicableEvent.CanStartOnAnyDay
                ? 7
                : p_applicableEvent.EventDays.Length);
            p_applicableEvent.SelectedInvokeDay = p_applicableEvent.CanStartOnAnyDay
                ? (DateTime.Data.WeekDay)selectedDayIndex + 1
                : p_applicableEvent.EventDays[selectedDayIndex];
            // With a valid hour range such as 18 to 20, the upper bound is MaxHour + 1, so 18, 19
            // and 20 can all be picked; otherwise any hour from 0 to 23 can be picked.
            p_applicableEvent.SelectedInvokeHour = UnityEngine.Random.Range(
                p_applicableEvent.HasHourRange && p_applicableEvent.MinHour <= p_applicableEvent.MaxHour
                    ? p_applicableEvent.MinHour
                    : 0,
                p_applicableEvent.HasHourRange && p_applicableEvent.MaxHour >= p_applicableEvent.MinHour
                    ? p_applicableEvent.MaxHour + 1
                    : 24);
            Debug.LogWarning(p_applicableEvent.Name.GetLocalizedString() + " event will start on " +
                             $"{p_applicableEvent.SelectedInvokeDay} at {p_applicableEvent.SelectedInvokeHour}" +
                             (p_applicableEvent.EventDuration > 0
                                 ? $" and it will last for {p_applicableEvent.EventDuration.ToString()} hours."
                                 : "."));
            // The hourly trigger checks start here and keep running until StartEvent detaches
            // them.
            _timeSceneManager.Day.OnHoursAdded += TryInvokeEvent;
            _isEventQueued = true;
            _wasEventRandomizedThisWeek = true;
            _queuedEvent = p_applicableEvent;
        }

        /// <summary>
        /// The number of hours added is ignored. The event fires only when the current weekday and
        /// hour equal the selected slot exactly, so a jump past that hour leaves it queued for a
        /// later match.
        /// </summary>
        private void TryInvokeEvent(byte p_hours)
        {
            if (!_config.EventsEnabled)
                return;
            if (_queuedEvent == null)
                return;
            if (_queuedEvent.SelectedInvokeDay != _timeSceneManager.Calendar.Date.WeekDay)
                return;
            if (_timeSceneManager.Day.Time.Hour != _queuedEvent.SelectedInvokeHour)
                return;
            _newestEventController = _queuedEvent.CreateController(_sceneContainer, _queuedEvent.EventDuration);
            _currentEvents.Add(_newestEventController);
            OnEventStarted?.Invoke(_queuedEvent);
            _isEventQueued = false;
            _queuedEvent = null;
        }

        /// <summary>
        /// Each hour change adds one to every running counter, however many hours passed. A
        /// controller ends when its counter becomes exactly zero, so one starting at -3 ends on the
        /// third call.
        /// </summary>
        private void ControlEventsOnHourIncrement(byte p_hours)
        {
            var controllersToRemove = new List<IEventController>();
            foreach (var controller in _currentEvents)
            {
                controller.HourCounter++;
                if (controller.HourCounter != 0)
                    continue;
                
                controller.HandleEventEnd();
                controllersToRemove.Add(controller);
            }
            
            // Removal happens after the loop because changing a List while enumerating it throws.
            // OnEventEnded is raised once, however many events ended.
            if (controllersToRemove.Count > 0)
            {
                OnEventEnded?.Invoke();
                foreach (var controller in controllersToRemove)
                    _currentEvents.Remove(controller);
            }
        }
        
        private void RestoreRandomizingEvents() => _wasEventRandomizedThisWeek = false;

        #endregion
    }
}
