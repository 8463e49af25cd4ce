namespace ElleLia.Core.UI.Logic
{
    public interface IUiSceneManager
    {
        /// <summary>
        /// True while no panel is shown over the HUD.
        /// </summary>
        bool IsOnlyHudShown { get; }
        void SetPanelShown(PanelController p_panel, bool p_shown);
    }
}
