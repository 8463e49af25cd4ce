using System;
using System.Collections;
using ElleLia.Core.Management.Logic;
using ElleLia.Core.UI.Logic;
using UnityEngine;

namespace ElleLia.VF.UI.Logic
{
    /// <summary>
    /// Waits on its own coroutine until only the HUD is on screen, then reports that a panel can show.
    /// StopAllCoroutines cancels the wait.
    /// </summary>
    public class PanelActivationCoroutineController : MonoBehaviour
    {
        public event Action OnReadyToBeActivated;

        public void WaitUntilReadyToBeActivated(IUiSceneManager p_uiSceneManager,
            ICoroutinesSceneManager p_coroutinesSceneManager) =>
            StartCoroutine(WaitUntilOnlyHudIsShown(p_uiSceneManager));

        private IEnumerator WaitUntilOnlyHudIsShown(IUiSceneManager p_uiSceneManager)
        {
            // Waits a frame at least, so the caller can subscribe after starting the wait.
            do
                yield return null;
            while (!p_uiSceneManager.IsOnlyHudShown);
            OnReadyToBeActivated?.Invoke();
        }
    }
}
