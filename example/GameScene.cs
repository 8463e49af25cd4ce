/*
 * Builds a whole events scene in code. A project container holds the time manager, and a scene
 * container holds the clock, input, coroutine and UI managers, with the events installer's
 * bindings added on top. The events panel is then wired to named UI objects. The static helpers
 * fill scheme and config assets through Serializer.Fill, as the Inspector would, and PlayHours
 * drives the clock with one engine frame after each hour.
 */
using System.Collections.Generic;
using System.Linq;
using ElleLia.Core.Architecture.Data;
using ElleLia.Core.Input.Logic;
using ElleLia.Core.Management.Logic;
using ElleLia.Core.Time.Logic;
using ElleLia.Core.UI.Logic;
using ElleLia.VF.DateTime.Logic;
using ElleLia.VF.Events.Data;
using ElleLia.VF.Events.Logic;
using ElleLia.VF.Events.Presentation;
using ElleLia.VF.Terrain.Waypoints.Data;
using ElleLia.VF.UI.Logic;
using TMPro;
using UnityEngine;
using UnityEngine.Localization;
using UnityEngine.UI;
using Zenject;

/// <summary>
/// The host's part, which Unity plays in the game: the assets as the Inspector fills them, and the
/// scene with its managers, the events installer and the events panel prefab.
/// </summary>
public class GameScene
{
    /// <summary>
    /// Shared by every scheme that Gift builds; each chest placed from it is a clone named
    /// Chest(Clone).
    /// </summary>
    public static readonly GameObject ChestPrefab = new() { name = "Chest" };
    /// <summary>
    /// The three positions a gift's chest is picked from. The field is static, so tests can check a
    /// chest's position against it.
    /// </summary>
    public static readonly WaypointDefinitionSO Waypoints = Serializer.Fill(new WaypointDefinitionSO(),
        ("_waypoints", new List<Vector3> { new(12, 0, 40), new(-30, 0, 18), new(5, 0, -22) }));

    public readonly DateTimeSceneManager Clock = new();
    public readonly InputSceneManager Input = new();
    public readonly SceneContainer Container;
    public readonly IEventsSceneManager Events;
    public readonly EventsUIController Panel;
    public readonly Button Confirm = new() { name = "Btn_Confirm" };
    public readonly TextMeshProUGUI Title = new() { name = "Title" };
    public readonly TextMeshProUGUI Description = new() { name = "Description" };
    public readonly TextMeshProUGUI Effects = new() { name = "Effects" };
    public readonly Image Illustration = new() { name = "Illustration" };

    public GameScene(EventsSceneConfigSO p_config)
    {
        // The project-wide container holds only the time manager. The scene container reaches it
        // through Project.
        var projectContainer = new DiContainer();
        projectContainer.BindInstance<ITimeProjectManager>(new TimeProjectManager());
        var container = new DiContainer();
        Container = new SceneContainer(container, new SceneContainer(projectContainer));
        // The scene container binds itself, so anything resolved from it can ask for
        // ISceneContainer.
        container.BindInstance<ISceneContainer>(Container);
        container.BindInstance<IDateTimeSceneManager>(Clock);
        container.BindInstance<ICoroutinesSceneManager>(new CoroutinesSceneManager());
        container.BindInstance<IInputSceneManager>(Input);
        container.BindInstance<IUiSceneManager>(new UiSceneManager());
        // The config goes into the installer's serialized field, as the Inspector would put it
        // there. Its Container is set by hand before InstallBindings runs.
        var installer = Serializer.Fill(new EventsSceneInstallerSO(), ("_config", p_config));
        installer.Container = container;
        installer.InstallBindings();
        // Resolved only after InstallBindings, because the events manager's binding comes from the
        // installer.
        Events = Container.GetElement<IEventsSceneManager>();
        Events.InitializeElement();

        var panel = new GameObject { name = "Events_Panel" };
        // Starts hidden, so Panel.IsActive stays false until the controller shows it.
        panel.SetActive(false);
        // Each UI object is named because PanelElementReferences finds its references by name. The
        // first element holds none; the named objects sit in the second.
        var elements = new List<PanelElementReferences>
        {
            Serializer.Fill(new PanelElementReferences(), ("_references", new List<Object>())),
            Serializer.Fill(new PanelElementReferences(), ("_references", new List<Object>
            {
                Confirm, Title, Description, Effects, Illustration,
                new PanelActivationCoroutineController { name = "Activity_Controller" }
            }))
        };
        // PanelController copies both fields in its constructor, so this struct is not read again
        // afterwards.
        var baseData = new PanelControllerBaseData
        {
            SceneContainer = Container,
            PanelReferences = Serializer.Fill(new PanelReferences(), ("_panel", panel), ("_panelElements", elements))
        };
        Panel = new EventsUIController(ref baseData);
        Panel.OnStart();
    }

    /// <summary>
    /// CurrentWeight is set directly because its serialized backing field has a compiler-made name
    /// that Fill cannot match. _weightIncreaseParameter, _eventDays, _hasHourRange and the hours
    /// keep their defaults unless p_fields sets them. p_fields is applied in a second Fill, so it
    /// overrides the defaults above; Program's Night Tide does this with _canStartOnAnyDay false.
    /// </summary>
    public static GiftFromTheSeaEventControllerSchemeSO Gift(string p_name, string p_description, string p_effects,
        int p_weight, int p_duration, params (string, object)[] p_fields) =>
        Serializer.Fill(Serializer.Fill(new GiftFromTheSeaEventControllerSchemeSO { name = p_name, CurrentWeight = p_weight },
            ("_name", new LocalizedString(p_name)), ("_description", new LocalizedString(p_description)),
            ("_effectsDescription", new LocalizedString(p_effects)), ("_illustration", new Sprite { name = p_name }),
            ("_startingWeight", p_weight), ("_eventDuration", p_duration), ("_canStartOnAnyDay", true),
            ("_chestPrefab", ChestPrefab), ("_waypointDefinition", Waypoints)), p_fields);

    /// <summary>
    /// EventsEnabled is a plain property and is set directly; the events list, the no-event weight
    /// and the reset flag go through Fill.
    /// </summary>
    public static EventsSceneConfigSO Config(int p_noEventWeight, params EventControllerSchemeSO[] p_events) =>
        Serializer.Fill(new EventsSceneConfigSO { EventsEnabled = true }, ("_events", p_events.ToList()),
            ("_noEventPoolWeight", p_noEventWeight), ("_resetEventsOnDispose", true));

    /// <summary>Moves the clock an hour at a time, with one engine frame after each hour.</summary>
    public void PlayHours(int p_hours)
    {
        for (var hour = 0; hour < p_hours; hour++)
        {
            // Moving one hour per call means each hour raises its own OnHoursAdded. The constant 1
            // converts to the byte that AddHours takes.
            Clock.Day.AddHours(1);
            // The frame after each hour lets coroutines take one step, such as the panel's wait
            // for only the HUD.
            MonoBehaviour.Tick();
        }
    }

    public void Dispose()
    {
        // The events manager is disposed before the panel.
        Events.DisposeElement();
        Panel.OnDispose();
    }
}
