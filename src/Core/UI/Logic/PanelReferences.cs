using System.Collections.Generic;
using UnityEngine;

namespace ElleLia.Core.UI.Logic
{
    /// <summary>
    /// A panel prefab's root object and its elements.
    /// </summary>
    public class PanelReferences
    {
        [SerializeField] private GameObject _panel;
        [SerializeField] private List<PanelElementReferences> _panelElements;

        public GameObject Panel => _panel;
        public List<PanelElementReferences> PanelElements => _panelElements;
    }
}
