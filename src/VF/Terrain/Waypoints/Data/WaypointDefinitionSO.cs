using System.Collections.Generic;
using UnityEngine;

namespace ElleLia.VF.Terrain.Waypoints.Data
{
    /// <summary>
    /// A set of waypoint positions on the terrain.
    /// </summary>
    public class WaypointDefinitionSO : ScriptableObject
    {
        [SerializeField] private List<Vector3> _waypoints;

        public List<Vector3> Waypoints => _waypoints;
    }
}
