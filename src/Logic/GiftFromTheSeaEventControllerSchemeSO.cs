/*
 * A scheme asset for one event type. It keeps a chest prefab and a waypoint definition set in the
 * inspector, and when the manager fires the event it builds a GiftFromTheSeaEventController from
 * them and the requested duration.
 */
using ElleLia.Core.Architecture.Data;
using ElleLia.VF.Terrain.Waypoints.Data;
using UnityEngine;

namespace ElleLia.VF.Events.Logic
{
    [CreateAssetMenu(menuName = "Schemes/Events/Gift from the Sea Controller Scheme",
        fileName = "GiftFromTheSea_Controller_Scheme")]
    public class GiftFromTheSeaEventControllerSchemeSO : EventControllerSchemeSO
    {
        [SerializeField] private GameObject _chestPrefab;
        [SerializeField] private WaypointDefinitionSO _waypointDefinition;
        public override IEventController CreateController(ISceneContainer p_container, int p_eventDuration) =>
            new GiftFromTheSeaEventController(p_container, _chestPrefab, _waypointDefinition, p_eventDuration);
    }
}
