// The start: fills the events' assets, loads the scene, then plays five weeks an hour at a time and
// confirms each event panel as a player would.
using System;
using System.Collections.Generic;
using System.Linq;
using ElleLia.VF.DateTime.Data;
using UnityEngine;
using Object = UnityEngine.Object;

// No-event weight 1 sits beside two gifts. The first has weight 6, five hours and an increase of
// 2, and can start on any day. Night Tide has weight 4, three hours and an increase of 3, and it
// overrides the default so it starts only on Friday or Saturday, between 20 and 23.
var scene = new GameScene(GameScene.Config(1,
    GameScene.Gift("Gift from the Sea", "A chest has washed up on the shore.", "Open it before the tide takes it back.",
        6, 5, ("_weightIncreaseParameter", 2)),
    GameScene.Gift("Gift from the Sea: Night Tide", "The night tide left a chest by the pier.", "It holds rare goods.",
        4, 3, ("_weightIncreaseParameter", 3), ("_canStartOnAnyDay", false),
        ("_eventDays", new[] { WeekDay.Friday, WeekDay.Saturday }), ("_hasHourRange", true), ("_minHour", 20),
        ("_maxHour", 23))));
var shown = new HashSet<GameObject>();
// 5 × 7 × 24 = 840 hours, each followed by its frame before the checks.
for (var hour = 0; hour < 5 * 7 * 24; hour++)
{
    scene.PlayHours(1);
    if (scene.Panel.IsActive)
    {
        Console.WriteLine($"{When()} panel: {scene.Title.text} [{scene.Illustration.sprite.name}] - " +
                          $"{scene.Description.text} {scene.Effects.text} (time scale {Time.timeScale}, cursor " +
                          $"{(Cursor.visible ? "free" : "locked")}, UI input {(scene.Input.IsUiInputEnabled ? "on" : "off")})");
        // Clicks Confirm as a player would; the next line shows the time scale and the panel state
        // after the click.
        scene.Confirm.onClick.Invoke();
        Console.WriteLine($"{When()} confirmed (time scale {Time.timeScale}, panel shown: {scene.Panel.IsActive})");
    }
    // The scene's objects now are compared with the previous hour's, to report what appeared and
    // what went.
    var sceneObjects = Object.FindObjectsOfType<GameObject>().ToHashSet();
    foreach (var appeared in sceneObjects.Except(shown))
        Console.WriteLine($"{When()} {appeared.name} appears at {appeared.position}");
    foreach (var gone in shown.Except(sceneObjects))
        Console.WriteLine($"{When()} {gone.name} is gone");
    shown = sceneObjects;
}
scene.Dispose();

// Gives, for example, [Friday 21:00]; the hour is padded to two digits.
string When() => $"[{scene.Clock.Calendar.Date.WeekDay} {scene.Clock.Day.Time.Hour:00}:00]";
