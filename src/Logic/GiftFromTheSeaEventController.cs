/*
 * Runs one gift event. On start it clones the chest prefab at a randomly picked waypoint; on end
 * it destroys that clone. HourCounter starts at minus the duration, for example -3 for a
 * three-hour gift, and this class only sets that starting value.
 */
using ElleLia.Core.Architecture.Data;
using ElleLia.VF.Terrain.Waypoints.Data;
using UnityEngine;

namespace ElleLia.VF.Events.Logic
{
    /// <summary>
    /// Puts a chest at one of the waypoints when the event starts and takes it away when it ends.
    /// </summary>
    public class GiftFromTheSeaEventController : IEventController
    {
        private readonly GameObject _chestPrefab;
        private readonly WaypointDefinitionSO _waypointDefinition;
        private GameObject _chest;

        public GiftFromTheSeaEventController(ISceneContainer p_container, GameObject p_chestPrefab,
            WaypointDefinitionSO p_waypointDefinition, int p_eventDuration)
        {
            _chestPrefab = p_chestPrefab;
            _waypointDefinition = p_waypointDefinition;
            HourCounter = -p_eventDuration;
        }

        public int HourCounter { get; set; }

        public void HandleEventStart()
        {
            var waypoints = _waypointDefinition.Waypoints;
            // The integer Random.Range excludes its maximum, so the index runs from 0 to Count -
            // 1; with three waypoints that is 0, 1 or 2.
            _chest = Object.Instantiate(_chestPrefab, waypoints[Random.Range(0, waypoints.Count)],
                Quaternion.identity);
        }

        public void HandleEventEnd() => Object.Destroy(_chest);
    }
}
