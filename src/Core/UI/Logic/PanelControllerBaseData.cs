using ElleLia.Core.Architecture.Data;

namespace ElleLia.Core.UI.Logic
{
    /// <summary>
    /// What a panel controller is built from: its scene's container and its prefab's references.
    /// </summary>
    public struct PanelControllerBaseData
    {
        public ISceneContainer SceneContainer;
        public PanelReferences PanelReferences;
    }
}
