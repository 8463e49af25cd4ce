/*
 * Holds a scene's event settings as an asset: the master switch, the event schemes rolled each
 * week, the weight of the no-event outcome, and whether roll state is restored on dispose.
 */
using System.Collections.Generic;
using ElleLia.VF.Events.Logic;
using UnityEngine;

namespace ElleLia.VF.Events.Data
{
    [CreateAssetMenu(menuName = "Configs/Events/Events Scene Config",
        fileName = "Events_Scene_Config")]
    public class EventsSceneConfigSO : ScriptableObject
    {
        [field: SerializeField] public bool EventsEnabled { get; set; }
    
        [SerializeField] private List<EventControllerSchemeSO> _events;
        /// <summary>
        /// This weight is added on top of the summed scheme weights, and a roll that lands in this
        /// extra span queues no event.
        /// </summary>
        [SerializeField] private int _noEventPoolWeight;
        [SerializeField] private bool _resetEventsOnDispose;

        public List<EventControllerSchemeSO> Events => _events;
        public int NoEventPoolWeight => _noEventPoolWeight;
        public bool ResetEventsOnDispose => _resetEventsOnDispose;
    }
}
