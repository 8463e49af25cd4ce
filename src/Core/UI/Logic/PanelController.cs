/*
 * Base class for panels. ShowHidePanel switches the prefab root on or off and reports the change
 * to the scene's UI manager. Unless told to skip them, it runs the pre- and post-activation hooks
 * that subclasses override around that step. IsActive reads the root's activeSelf, so it follows
 * whatever last called SetActive on the root. SetCursorAvailability ties cursor visibility to the
 * lock mode: a visible cursor is free, and a hidden one is locked.
 */
using ElleLia.Core.Architecture.Data;
using UnityEngine;

namespace ElleLia.Core.UI.Logic
{
    /// <summary>
    /// Base of the panels: shows and hides a panel prefab and runs the activation logic around it.
    /// </summary>
    public class PanelController
    {
        public PanelController(ref PanelControllerBaseData p_baseData)
        {
            SceneContainer = p_baseData.SceneContainer;
            PanelReferences = p_baseData.PanelReferences;
        }

        public bool IsActive => PanelReferences.Panel.activeSelf;
        protected ISceneContainer SceneContainer { get; }
        protected PanelReferences PanelReferences { get; }

        public virtual void OnStart()
        {
        }

        public virtual void OnDispose()
        {
        }

        public virtual void PreActivationLogic()
        {
        }

        public virtual void ActivationLogic()
        {
        }

        public virtual void PreDeactivationLogic()
        {
        }

        public virtual void DeactivationLogic()
        {
        }

        /// <summary>
        /// The pre-hooks run before the root changes and before the UI manager is told. The
        /// post-hooks run after, so ActivationLogic already finds this panel counted as shown.
        /// </summary>
        public void ShowHidePanel(bool p_show, bool p_skipActivationLogic)
        {
            if (!p_skipActivationLogic)
            {
                if (p_show)
                    PreActivationLogic();
                else
                    PreDeactivationLogic();
            }
            PanelReferences.Panel.SetActive(p_show);
            SceneContainer.GetElement<IUiSceneManager>().SetPanelShown(this, p_show);
            if (!p_skipActivationLogic)
            {
                if (p_show)
                    ActivationLogic();
                else
                    DeactivationLogic();
            }
        }

        protected void SetCursorAvailability(bool p_available)
        {
            Cursor.visible = p_available;
            Cursor.lockState = p_available ? CursorLockMode.None : CursorLockMode.Locked;
        }
    }
}
