/*
 * Drives whole scenes hour by hour through GameScene and checks the events feature from outside.
 * The tests cover the weekly roll's choice and weights, when a queued event fires, and how the
 * panel waits for the HUD and then confirms. They also cover the gift's chest, switching events
 * off, disposing, the installer's binding and the clock's turns. The object list that
 * FindObjectsOfType reads is static and shared, so a test finds what an action added by taking the
 * difference of two lists.
 */
using System.Collections.Generic;
using System.Linq;
using ElleLia.Core.UI.Logic;
using ElleLia.VF.DateTime.Data;
using ElleLia.VF.DateTime.Logic;
using ElleLia.VF.Events.Logic;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

public class EventsTests
{
    /// <summary>
    /// 168 hours: one full turn from Monday 0:00 back to Monday 0:00.
    /// </summary>
    private const int Week = 7 * 24;
    // From the first roll, the scene's clock reaches Wednesday 5:00 after this many hours.
    private const int ToWednesdayAtFive = Week + 2 * 24 + 5;

    /// <summary>
    /// Applied after Gift's defaults, these pin a scheme to Wednesday with the hour range 5 to 5.
    /// </summary>
    private static readonly (string, object)[] WednesdayAtFive =
    {
        ("_canStartOnAnyDay", false), ("_eventDays", new[] { WeekDay.Wednesday }), ("_hasHourRange", true),
        ("_minHour", 5), ("_maxHour", 5)
    };

    private static EventControllerSchemeSO Scheme(int p_weight, int p_duration, params (string, object)[] p_fields) =>
        GameScene.Gift("Gift", "Description", "Effects", p_weight, p_duration, p_fields);

    /// <summary>
    /// Shows a bare panel with its hooks so the UI manager counts it. This keeps IsOnlyHudShown
    /// false, and the events panel waits until this one is hidden.
    /// </summary>
    private static PanelController ShowOtherPanel(GameScene p_scene)
    {
        var baseData = new PanelControllerBaseData
        {
            SceneContainer = p_scene.Container,
            PanelReferences = Serializer.Fill(new PanelReferences(), ("_panel", new GameObject()))
        };
        var panel = new PanelController(ref baseData);
        panel.ShowHidePanel(true, false);
        return panel;
    }

    [Fact]
    public void WeeklyRollQueuesThePickedSchemeOnItsDayAndHourAndRaisesTheOtherWeights()
    {
        // The second scheme's range is [1, 1], so it can only win a shared edge, which the first takes.
        var picked = Scheme(1, 2, WednesdayAtFive.Append(("_weightIncreaseParameter", 3)).ToArray());
        var unpicked = Scheme(0, 2, ("_weightIncreaseParameter", 5));
        var scene = new GameScene(GameScene.Config(0, picked, unpicked));
        scene.PlayHours(Week);
        // The unpicked weight has grown from 0 to 5 by its increase parameter, and the picked one
        // reads 1.
        Assert.Equal((WeekDay.Wednesday, 5), (picked.SelectedInvokeDay, picked.SelectedInvokeHour));
        Assert.Equal((1, 5), (picked.CurrentWeight, unpicked.CurrentWeight));
    }

    [Fact]
    public void NoEventWeightCanLeaveAWeekWithoutEvent()
    {
        var scene = new GameScene(GameScene.Config(5, Scheme(0, 1)));
        var started = 0;
        scene.Events.OnEventStarted += _ => started++;
        // 2 × 168 - 1 = 335 hours cover the roll at hour 168 and the whole week it fills, stopping
        // an hour before the next roll.
        scene.PlayHours(2 * Week - 1);
        Assert.Equal(0, started);
    }

    [Theory]
    [InlineData(true, 10, 5)]
    [InlineData(false, 5, 5)]
    public void ReversedOrSwitchedOffHourRangeFallsBackToTheWholeDay(bool p_hasHourRange, int p_minHour, int p_maxHour)
    {
        var scheme = Scheme(1, 1, ("_hasHourRange", p_hasHourRange), ("_minHour", p_minHour), ("_maxHour", p_maxHour));
        var scene = new GameScene(GameScene.Config(0, scheme));
        var hours = new HashSet<int>();
        for (var week = 0; week < 20; week++)
        {
            scene.PlayHours(Week);
            hours.Add(scheme.SelectedInvokeHour);
        }
        // For 10 and 5, an hour below 5 or above 10 passes; for 5 and 5, any hour but 5 does.
        // Either way, the hour lies beyond the stated bounds.
        Assert.Contains(hours, p_hour => p_hour < p_maxHour || p_hour > p_minHour);
        Assert.All(hours, p_hour => Assert.InRange(p_hour, 0, 23));
    }

    [Fact]
    public void QueuedEventFiresOnItsDayAndHourOnly()
    {
        var scheme = Scheme(1, 2, WednesdayAtFive);
        var scene = new GameScene(GameScene.Config(0, scheme));
        var started = new List<(EventControllerSchemeSO, WeekDay, int)>();
        scene.Events.OnEventStarted += p_scheme =>
            started.Add((p_scheme, scene.Clock.Calendar.Date.WeekDay, scene.Clock.Day.Time.Hour));
        // The single start must come on Wednesday at 5:00, read from the clock as OnEventStarted
        // is raised.
        scene.PlayHours(2 * Week - 1);
        Assert.Equal(new[] { (scheme, WeekDay.Wednesday, 5) }, started);
    }

    [Fact]
    public void PanelShowsTheSchemeAtHalfSpeedOnceOnlyTheHudIsShownAndConfirmStartsTheEvent()
    {
        var scene = new GameScene(GameScene.Config(0, Scheme(1, 2, WednesdayAtFive)));
        var otherPanel = ShowOtherPanel(scene);
        // Each played hour ticks a frame, but the other panel keeps the wait from ending.
        scene.PlayHours(ToWednesdayAtFive);
        Assert.False(scene.Panel.IsActive);
        otherPanel.ShowHidePanel(false, false);
        // The other panel is hidden between frames, so one more frame is needed for the wait to
        // see only the HUD.
        MonoBehaviour.Tick();
        Assert.True(scene.Panel.IsActive);
        Assert.Equal(("Gift", "Description", "Effects", "Gift"),
            (scene.Title.text, scene.Description.text, scene.Effects.text, scene.Illustration.sprite.name));
        // While the panel is shown, time runs at half speed, the cursor is free and UI input is
        // on; confirming reverses all three.
        Assert.Equal((0.5f, true, true), (Time.timeScale, Cursor.visible, scene.Input.IsUiInputEnabled));
        var sceneObjects = Object.FindObjectsOfType<GameObject>();
        scene.Confirm.onClick.Invoke();
        Assert.Single(Object.FindObjectsOfType<GameObject>().Except(sceneObjects));
        Assert.Equal((1f, false, false, false), (Time.timeScale, scene.Panel.IsActive, Cursor.visible, scene.Input.IsUiInputEnabled));
    }

    [Fact]
    public void EventEndingBeforeThePanelCouldShowCancelsTheWait()
    {
        var scene = new GameScene(GameScene.Config(0, Scheme(1, 1, WednesdayAtFive)));
        var otherPanel = ShowOtherPanel(scene);
        // At Wednesday 6:00 the one-hour event has already run out, so once the other panel is
        // hidden and a frame passes, the events panel must stay hidden.
        scene.PlayHours(ToWednesdayAtFive + 1);
        otherPanel.ShowHidePanel(false, false);
        MonoBehaviour.Tick();
        Assert.False(scene.Panel.IsActive);
    }

    [Fact]
    public void GiftPutsAChestAtAWaypointAndTakesItAwayWhenItsHoursRunOut()
    {
        var scene = new GameScene(GameScene.Config(0, Scheme(1, 3, WednesdayAtFive)));
        var ended = 0;
        scene.Events.OnEventEnded += () => ended++;
        scene.PlayHours(ToWednesdayAtFive);
        var sceneObjects = Object.FindObjectsOfType<GameObject>();
        scene.Confirm.onClick.Invoke();
        var chest = Object.FindObjectsOfType<GameObject>().Except(sceneObjects).Single();
        Assert.Contains(chest.position, GameScene.Waypoints.Waypoints);
        // A three-hour gift still has its chest after two more hours, and loses it after the
        // third, with one OnEventEnded.
        scene.PlayHours(2);
        Assert.Equal((true, 0), (Object.FindObjectsOfType<GameObject>().Contains(chest), ended));
        scene.PlayHours(1);
        Assert.Equal((false, 1), (Object.FindObjectsOfType<GameObject>().Contains(chest), ended));
    }

    [Fact]
    public void TwoEventsEndingInOneHourRaiseOnEventEndedOnce()
    {
        // The first fires on Monday at 0:00 for 170 hours, the second a week later at 1:00 for one.
        var config = GameScene.Config(0, Scheme(1, 170, ("_canStartOnAnyDay", false),
            ("_eventDays", new[] { WeekDay.Monday }), ("_hasHourRange", true)));
        var scene = new GameScene(config);
        var ended = 0;
        scene.Events.OnEventEnded += () => ended++;
        scene.PlayHours(Week);
        // The second roll, at hour 336, queues this scheme for Monday 1:00, which is hour 337. The
        // first event ends at 168 + 170 = 338, and this one at 337 + 1 = 338.
        config.Events[0] = Scheme(1, 1, ("_canStartOnAnyDay", false), ("_eventDays", new[] { WeekDay.Monday }),
            ("_hasHourRange", true), ("_minHour", 1), ("_maxHour", 1));
        scene.PlayHours(Week + 1);
        // 169 hours reach hour 337, before either end; the next hour ends both and raises
        // OnEventEnded once.
        Assert.Equal(0, ended);
        scene.PlayHours(1);
        Assert.Equal(1, ended);
    }

    [Fact]
    public void SwitchedOffEventsAreNotRolledUntilSwitchedOn()
    {
        var scheme = Scheme(1, 1);
        var scene = new GameScene(GameScene.Config(0, scheme));
        var started = 0;
        scene.Events.OnEventStarted += _ => started++;
        scene.Events.SetEventsActivityState(false);
        scene.PlayHours(2 * Week);
        Assert.Equal((0, 0f), (started, scheme.MaxPoolValue));
        scene.Events.SetEventsActivityState(true);
        // After switching on at hour 336, the next roll is at 504; 335 more hours reach 671, the
        // last hour of the week that roll fills.
        scene.PlayHours(2 * Week - 1);
        Assert.Equal(1, started);
    }

    [Fact]
    public void DisposeUnsubscribesAndResetsTheSchemes()
    {
        var picked = Scheme(1, 1, WednesdayAtFive);
        var unpicked = Scheme(0, 1, ("_weightIncreaseParameter", 5));
        var scene = new GameScene(GameScene.Config(0, picked, unpicked));
        scene.PlayHours(Week);
        scene.Dispose();
        // A week played after Dispose checks that no roll writes the values again; the unpicked
        // weight is back at its starting 0.
        scene.PlayHours(Week);
        Assert.Equal((WeekDay.Monday, 0, 0f, 0f), (picked.SelectedInvokeDay, picked.SelectedInvokeHour,
            picked.MinPoolValue, picked.MaxPoolValue));
        Assert.Equal((0, 0f, 0f), (unpicked.CurrentWeight, unpicked.MinPoolValue, unpicked.MaxPoolValue));
    }

    [Fact]
    public void InstallerBindsOneEventsSceneManagerWithTheConfig()
    {
        var config = GameScene.Config(0);
        var scene = new GameScene(config);
        Assert.IsType<EventsSceneManager>(scene.Events);
        Assert.Same(scene.Events, scene.Container.GetElement<IEventsSceneManager>());
        scene.Events.SetEventsActivityState(false);
        // Switching off shows up on the config passed in, so the bound manager holds that config.
        Assert.False(config.EventsEnabled);
    }

    [Fact]
    public void ClockMovesTheWeekdayPastMidnightAndTurnsTheWeekFromSundayBeforeTheHourIsAdded()
    {
        var clock = new DateTimeSceneManager();
        var log = new List<string>();
        clock.Calendar.OnNextWeek += () => log.Add("next week");
        clock.Day.OnHoursAdded += _ => log.Add($"{clock.Calendar.Date.WeekDay} {clock.Day.Time.Hour}");
        for (var hour = 0; hour < Week; hour++)
            clock.Day.AddHours(1);
        // Each AddHours logs one line, so entry 23 is the 24th hour: Tuesday 0.
        Assert.Equal("Tuesday 0", log[23]);
        Assert.Single(log, "next week");
        // At the 168th hour the week turns inside AddHours, before OnHoursAdded logs Monday 0.
        Assert.Equal(new[] { "Sunday 23", "next week", "Monday 0" }, log.TakeLast(3));
    }
}
