/*
 * Keeps the shown panels in a set. Showing a panel twice counts it once, hiding one that isn't
 * shown does nothing, and IsOnlyHudShown turns true only when every shown panel has been hidden.
 */
using System.Collections.Generic;

namespace ElleLia.Core.UI.Logic
{
    public class UiSceneManager : IUiSceneManager
    {
        private readonly HashSet<PanelController> _shownPanels = new();

        public bool IsOnlyHudShown => _shownPanels.Count == 0;

        public void SetPanelShown(PanelController p_panel, bool p_shown)
        {
            if (p_shown)
                _shownPanels.Add(p_panel);
            else
                _shownPanels.Remove(p_panel);
        }
    }
}
