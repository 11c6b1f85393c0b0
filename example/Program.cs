// Plays the engine's part: loads the game's scenes (Scenes.cs) on the engine stand-in and plays the
// game through as a player would, printing what the player sees. Lines marked "|" are the engine's
// console. Exits 1, saying where, when a step does not give what the game should.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

// Builders must be registered before any load: an unknown name gives index -1, and fetching that
// scene's builder then throws.
Scenes.Register();
Host.Load("Loading");
var bar = Host.Find("loading").GetComponent<Image>();
// Each pass runs 60 frames of 1/60 s, so the bar is read at 1, 2, 3 and 4 s of game time.
for (int second = 1; second <= 4; second++)
{
    Host.Seconds(1);
    Say($"loading bar {bar.fillAmount:P0}");
}
// 1.1 s is 66 frames, ending at frame 306. The extra 0.1 s covers the frame that applies a load
// requested at the 5 s mark, since loads take effect at the end of a frame.
Host.Seconds(1.1f);
Check(Host.scene == "Main Menu", "the main menu opens after 5 s");

Say("press play");
Host.Find<MenuScript>().play();
// play runs outside a frame, so the first frame applies the requested load at its end and the
// second runs the new scene's Start.
Host.Frames(2);
Check(Host.scene == "Character Selection", "play opens hero selection");
var heroes = Host.Find<characterSelection>();
Say($"coins {heroes.score.text}, hero {heroes.players[heroes.i].name}");
Say("press right");
heroes.right();
Host.Frames(1);
Say($"hero {heroes.players[heroes.i].name}, price {heroes.price.text}, locked {heroes.lockImage.activeSelf}, select {(heroes.selectChar.interactable ? "on" : "off")}");
Check(heroes.lockImage.activeSelf && heroes.price.text == "$2000" && !heroes.selectChar.interactable, "hero 2 shows the lock and $2000");
Say("press unlock");
heroes.unlock();
Host.Frames(1);
// Nothing has set the score key, and PlayerPrefs.GetInt gives 0 for a missing key.
Check(heroes.lockImage.activeSelf && heroes.score.text == "$0", "unlock is refused with 0 coins");
Say("press left, then select");
heroes.left();
Host.Frames(1);
heroes.selectButton();
Host.Frames(2);
Check(Host.scene == "Level Selection", "select opens level selection");
Say("open levels: " + OpenLevels());
Check(OpenLevels() == "1", "level 1 open, level 2 locked");

Say("press level 1");
// As a click would, the pressed button becomes the EventSystem's selected object before
// selectLevel runs; level buttons are named by their number.
EventSystem.current.SetSelectedGameObject(Host.Find("1"));
Host.Find<levelScript>().selectLevel();
Host.Frames(1);
Check(Host.scene == "MainLevel", "level 1 opens MainLevel");
var objective = Host.Find<objectiveScript>();
// 12.1 s is 726 frames; the extra 0.1 s covers the frame in which a 12 s timer comes due.
Host.Seconds(12.1f);
Check(objective.enabled, "the briefing starts after the 12 s cut-scene");
Host.Seconds(12);
Say("objective: " + objective.textComp.text);
Check(objective.ok.interactable, "the objective is typed out and OK turns on");
Say("press OK");
objective.okButton();
var timeText = Host.Find("timeText").GetComponent<Text>();
for (int second = 1; second <= 3; second++)
{
    Host.Seconds(1);
    Say("timer " + timeText.text);
}
// Three 60-frame seconds take the countdown from 2:30 to 2:27.
Check(timeText.text == "2:27", "the timer counts down from 2:30");

Say("the hero enters the enemies' trigger");
// Only objects active in the hierarchy are found, and all three heroes are built inactive, so this
// finds whichever hero has been shown.
var hero = GameObject.FindGameObjectWithTag("Player");
// No physics runs here, so the contact is reported by calling the trigger's OnTriggerEnter with
// the hero's collider.
Host.Find("enemyTrigger").SendMessage("OnTriggerEnter", hero.GetComponent<Collider>());
Host.Frames(1);
Check(Host.Find("enemies").activeSelf, "the enemies wake");
Say("cast the fire spell");
Host.Find<magicScript>().doMagic();
Host.Seconds(0.95f);
var fire = Host.Find("fire");
Check(fire.activeSelf, "the fire shows");
foreach (var enemy in new[] { "enemy1", "enemy2", "enemy3" })
{
    // Each enemy in turn is reported as touching the fire, and the count is read after each
    // contact.
    fire.SendMessage("OnTriggerEnter", Host.Find(enemy).GetComponent<Collider>());
    Host.Frames(1);
    Say("enemies left " + Host.Find<enemyCounter>().totalEnemies);
}
Host.Seconds(2.1f);
var stat = Host.Find<GameStat>();
Say($"complete panel {stat.complete_Panel.activeSelf}, coins {PlayerPrefs.GetInt("score")}");
Check(stat.complete_Panel.activeSelf && PlayerPrefs.GetInt("score") == 500 && PlayerPrefs.GetInt("unlockLevels") == 1,
    "the mission completes: 500 coins, level 2 unlocked");
Say("press next");
stat.next();
Host.Frames(2);
Say("open levels: " + OpenLevels());
Check(Host.scene == "Level Selection" && OpenLevels() == "1 2", "level selection shows level 2 open");
Say("play-through complete");
return 0;

// Lists, in scene order, the interactable buttons whose names parse as integers, so "ok" and other
// named buttons are left out; with levels 1 and 2 open it gives "1 2".
static string OpenLevels() => string.Join(" ", Host.objects.Where(o => o.GetComponent<Button>() is Button b && b.interactable && int.TryParse(o.name, out _)).Select(o => o.name));

static void Say(string line) => Console.WriteLine(line);

// Stops at the first failing step, printing it with the current scene and ending the process with
// exit code 1.
static void Check(bool ok, string step)
{
    if (ok) return;
    Console.WriteLine("FAILED: " + step + " (scene " + Host.scene + ")");
    Environment.Exit(1);
}
