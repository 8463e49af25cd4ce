/*
 * Shows a dialog when a scene event fires. The OnEventStarted handler fills in the title,
 * description, effects and illustration from the scheme, then waits through an activation
 * coroutine until the UI is ready. Once it is ready, time slows to half speed and the panel opens.
 * Confirming starts the event, restores normal time and closes the panel, and if the event ends
 * before the panel could open, the wait is cancelled.
 */
using ElleLia.Core.Architecture.Data;
using ElleLia.Core.Input.Logic;
using ElleLia.Core.Management.Logic;
using ElleLia.Core.Time.Data;
using ElleLia.Core.Time.Logic;
using ElleLia.Core.UI.Logic;
using ElleLia.VF.Events.Logic;
using ElleLia.VF.UI.Logic;
using UnityEngine.UI;
using TMPro;

namespace ElleLia.VF.Events.Presentation
{
    public class EventsUIController : PanelController
    {
        private ITimeProjectManager _timeManager;
        private IEventsSceneManager _eventsManager;
        private ICoroutinesSceneManager _coroutinesSceneManager;
        private IInputSceneManager _inputSceneManager;
        private IUiSceneManager _uiSceneManager;

        private Button _confirmButton;
        private TextMeshProUGUI _titleText;
        private TextMeshProUGUI _descriptionText;
        private TextMeshProUGUI _effectsText;
        private Image _illustrationImage;
        private PanelActivationCoroutineController _activityController;

        public EventsUIController(ref PanelControllerBaseData p_baseData) : base(ref p_baseData)
        {
            _timeManager = SceneContainer.Project.GetElement<ITimeProjectManager>();
            _coroutinesSceneManager = SceneContainer.GetElement<ICoroutinesSceneManager>();
            _inputSceneManager = SceneContainer.GetElement<IInputSceneManager>();
            // Gives the input manager a callback that returns whether this panel is currently
            // active.
            _inputSceneManager.EnableUiInput += () => IsActive;
        }

        public override void OnStart()
        {
            // The events and UI managers are fetched here rather than in the constructor, and the
            // subscriptions made in this file depend on them.
            _eventsManager = SceneContainer.GetElement<IEventsSceneManager>();
            _uiSceneManager = SceneContainer.GetElement<IUiSceneManager>();
            
            // All widgets come from the second panel element and are looked up by name.
            _confirmButton = PanelReferences.PanelElements[1].GetReference<Button>("Btn_Confirm");
            _titleText = PanelReferences.PanelElements[1].GetReference<TextMeshProUGUI>("Title");
            _descriptionText = PanelReferences.PanelElements[1].GetReference<TextMeshProUGUI>("Description");
            _effectsText = PanelReferences.PanelElements[1].GetReference<TextMeshProUGUI>("Effects");
            _illustrationImage = PanelReferences.PanelElements[1].GetReference<Image>("Illustration");
            _activityController = PanelReferences.PanelElements[1].GetReference<PanelActivationCoroutineController>("Activity_Controller");
            
            _eventsManager.OnEventStarted += ShowPanel;
        }

        public override void OnDispose()
        {
            _eventsManager.OnEventStarted -= ShowPanel;
            // Removes handlers that ShowPanel may have left attached if the panel is disposed
            // while still waiting.
            _activityController.OnReadyToBeActivated -= ShowPanelOnHUDOnly;
            _eventsManager.OnEventEnded -= OnEventEndedHandler;
        }
        
        public override void ActivationLogic()
        {
            base.ActivationLogic();
            // The confirm listener exists only between activation and deactivation, so clicks at
            // other times do nothing.
            _confirmButton.onClick.AddListener(ClickedConfirmHandler);
        }
        
        public override void PreActivationLogic()
        {
            base.PreActivationLogic();
            // The cursor is made available before the panel appears and is withdrawn before it
            // hides.
            SetCursorAvailability(true);
        }
        
        public override void DeactivationLogic()
        {
            base.DeactivationLogic();
            _confirmButton.onClick.RemoveListener(ClickedConfirmHandler);
        }

        public override void PreDeactivationLogic()
        {
            base.PreDeactivationLogic();
            SetCursorAvailability(false);
        }

        private void ShowPanel(EventControllerSchemeSO p_scheme)
        {
            _titleText.text = p_scheme.Name.GetLocalizedString();
            _descriptionText.text = p_scheme.Description.GetLocalizedString();
            _effectsText.text = p_scheme.EffectsDescription.GetLocalizedString();
            _illustrationImage.sprite = p_scheme.Illustration;
            // Starts waiting until the UI allows activation. The two subscriptions below are
            // one-shot, because whichever handler runs first removes both.
            _activityController.WaitUntilReadyToBeActivated(_uiSceneManager, _coroutinesSceneManager);
            _activityController.OnReadyToBeActivated += ShowPanelOnHUDOnly;
            _eventsManager.OnEventEnded += OnEventEndedHandler;
        }

        private void ShowPanelOnHUDOnly()
        {
            // Detaching both handlers first means a later event end cannot stop the coroutines of
            // a panel that is already shown.
            _activityController.OnReadyToBeActivated -= ShowPanelOnHUDOnly;
            _eventsManager.OnEventEnded -= OnEventEndedHandler;
            // Time runs at half speed while the dialog is open and goes back to normal when the
            // player confirms.
            _timeManager.SetTimeMode(TimeMode.HalfSpeed);
            ShowHidePanel(true, false);
        }
        
        private void ClickedConfirmHandler()
        {
            // Starting the event detaches the manager's trigger checks, then time returns to
            // normal and the panel closes.
            _eventsManager.StartEvent();
            _timeManager.SetTimeMode(TimeMode.Normal);
            ShowHidePanel(false, false);
        }
        
        private void OnEventEndedHandler()
        {
            _activityController.OnReadyToBeActivated -= ShowPanelOnHUDOnly;
            _eventsManager.OnEventEnded -= OnEventEndedHandler;
            // Stops the pending wait so a panel for an event that has already ended never appears.
            _activityController.StopAllCoroutines();
        }
    }
}
