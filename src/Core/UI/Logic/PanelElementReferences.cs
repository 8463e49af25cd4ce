using System.Collections.Generic;
using UnityEngine;

namespace ElleLia.Core.UI.Logic
{
    /// <summary>
    /// The objects of one panel element, found by their names in the prefab.
    /// </summary>
    public class PanelElementReferences
    {
        [SerializeField] private List<Object> _references;

        public T GetReference<T>(string p_name) where T : Object =>
            _references.Find(p_reference => p_reference.name == p_name) as T;
    }
}
