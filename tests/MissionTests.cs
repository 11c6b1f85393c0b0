/*
 * Covers the mission scene from set-up through briefing, countdown, combat, spell casting, death
 * and the finish zone. Most tests enter through Mission, which stores the level and hero in
 * PlayerPrefs, loads MainLevel and runs one frame. Physics contacts are imitated with Contact or
 * SendMessage, which hand a trigger handler the other object's collider. Results are read from
 * panel activity, component fields, Host.log and PlayerPrefs. The tutorial scene is tested for its
 * own briefing and spell components.
 */
using System.Linq;
using Invector.CharacterController;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MissionTests : Play
{
    /// <summary>
    /// The HUD images that stay disabled during the briefing and must all be enabled once OK starts
    /// play; the timer's text is checked separately because it is a Text rather than an Image.
    /// </summary>
    static readonly string[] hud = { "healthOuter", "healthInner", "miniMapInner", "joystickOuter", "joystickInner", "pauseButton",
        "lockButton", "magicButton", "jumpButton", "attackButton", "powerInner", "powerOuter", "timer", "heart", "runButton" };

    [Fact]
    public void LevelSetUpShowsOnlyTheChosenLevelAndHero()
    {
        // Only the chosen level and its video are active. All three heroes share one spawn point,
        // and only the chosen hero is active.
        Mission("3", "hulk");
        for (int level = 1; level <= 10; level++)
        {
            Assert.Equal(level == 3, Host.Find("level" + level).activeSelf);
            Assert.Equal(level == 3, Host.Find("level" + level + "Video").activeSelf);
        }
        foreach (var hero in new[] { "spider", "super", "hulk" })
        {
            Assert.Equal(new Vector3(-63.54f, 1.9f, -340.89f), Host.Find(hero).transform.localPosition);
            Assert.Equal(hero == "hulk", Host.Find(hero).activeSelf);
        }
        // Both city prefabs are instantiated at set-up, which is why their names carry the
        // "(Clone)" suffix.
        Assert.NotNull(Host.Find("city(Clone)"));
        Assert.NotNull(Host.Find("city1(Clone)"));
    }

    [Fact]
    public void BriefingTypesTheObjectiveThenOkStartsPlay()
    {
        Mission("1");
        var objective = Host.Find<objectiveScript>();
        Assert.False(objective.tpsAssets.activeSelf);
        // The briefing panel stays hidden until about 12 seconds in. The gameplay assets stay off
        // until OK is pressed.
        Host.Seconds(11.9f);
        Assert.False(objective.objectivePanel.activeSelf);
        Host.Seconds(0.2f);
        Assert.True(objective.objectivePanel.activeSelf && objective.typingSound.activeSelf);
        // Just after it appears, only the first letters have been typed, and OK stays disabled
        // until the whole sentence is out.
        Assert.Equal("Ro", objective.textComp.text.Substring(0, 2));
        Assert.False(objective.ok.interactable);
        Host.Seconds(15);
        Assert.Equal("Robbers are harrasing the people in the city and planning to rob a bank. Go to that place and kill all the robbers.", objective.textComp.text);
        Assert.True(objective.ok.interactable);
        // The typing sound is switched off once typing ends.
        Assert.False(objective.typingSound.activeSelf);
        // okButton hides both briefing panels and turns on the timer, the gameplay assets, the
        // gameplay sound and every HUD element.
        objective.okButton();
        Assert.False(objective.objectivePanel.activeSelf || objective.cutSceneObjectives.activeSelf);
        Assert.True(objective.timeScr.enabled && objective.tpsAssets.activeSelf && objective.gamePlaySound.activeSelf);
        Assert.All(hud, name => Assert.True(Host.Find(name).GetComponent<Image>().enabled));
        Assert.True(Host.Find("timeText").GetComponent<Text>().enabled);
    }

    [Fact]
    public void TutorialBriefingsTypeTheSceneTextThenOkClosesThem()
    {
        // The tutorial scene runs two briefing components at once, and after one frame each has
        // typed its first character.
        Host.Load("Tutorial");
        Host.Frames(1);
        var tutorial = Host.Find<tutorialObjective>();
        var objective = Host.Find<objectiveScript4>();
        Assert.True(tutorial.objectivePanel.activeSelf && objective.objectivePanel.activeSelf);
        Assert.Equal(("M", "S"), (tutorial.textComp.text, objective.textComp.text));
        Assert.False(tutorial.ok.interactable || objective.ok.interactable);
        Host.Seconds(10);
        Assert.Equal("Move with the joystick and press fire to cast a spell.", tutorial.textComp.text);
        Assert.Equal("Stop the robbers before they escape.", objective.textComp.text);
        Assert.True(tutorial.ok.interactable && objective.ok.interactable);
        tutorial.okButton();
        objective.okButton();
        Assert.False(tutorial.objectivePanel.activeSelf || objective.objectivePanel.activeSelf || objective.cutSceneObjectives.activeSelf);
    }

    [Fact]
    public void CountdownShowsMinutesAndSecondsAndFailsAtZero()
    {
        var stat = Mission("1");
        var timer = Host.Find<timerScript>();
        // The timer is switched on by hand because the briefing's OK button is what normally
        // enables it.
        timer.enabled = true;
        Host.Frames(1);
        // The countdown starts at 150 seconds and is shown as minutes and zero-padded seconds, so
        // one second later it reads 2:29.
        Assert.Equal("2:30", timer.timeText.text);
        Host.Seconds(1);
        Assert.Equal("2:29", timer.timeText.text);
        // The only whole numbers logged so far are 60 and then 59, once per elapsed second.
        Assert.Equal(new[] { "60", "59" }, Host.log.Where(line => int.TryParse(line, out _)));
        // After 150 seconds in total the display reaches 0:00 and stays there. The failed panel
        // appears within the next 3 seconds rather than at once.
        Host.Seconds(149);
        Assert.Equal("0:00", timer.timeText.text);
        Assert.False(stat.failed_Panel.activeSelf);
        Host.Seconds(3);
        Assert.Equal("0:00", timer.timeText.text);
        Assert.True(stat.failed_Panel.activeSelf);
    }

    [Fact]
    public void HeroWakesEnemiesAndFireKillsThemUntilTheMissionCompletes()
    {
        var stat = Mission("1");
        var hero = GameObject.FindGameObjectWithTag("Player");
        // An enemy touching the trigger does nothing; only the object tagged Player wakes the
        // enemies.
        Contact("enemyTrigger", "OnTriggerEnter", Host.Find("enemy1"));
        Assert.False(Host.Find("enemies").activeSelf);
        Contact("enemyTrigger", "OnTriggerEnter", hero);
        // Waking also strips the trigger's map marker and deactivates the trigger, so it cannot
        // fire twice.
        Assert.True(Host.Find("enemies").activeSelf);
        Assert.Null(Host.Find("enemyTrigger").GetComponent<MapMarker>());
        Assert.False(Host.Find("enemyTrigger").activeSelf);
        Host.Frames(1);
        // The fire spell does not hurt the hero, whose health stays at 100. Each enemy it hits
        // drops the counter by one, loses its map marker and spawns a death sound.
        Contact("fire", "OnTriggerEnter", hero);
        Contact("fire", "OnTriggerEnter", Host.Find("enemy1"));
        Host.Frames(1);
        Assert.Equal(100, hero.GetComponent<vCharacter>().currentHealth);
        Assert.Equal(2, Host.Find<enemyCounter>().totalEnemies);
        Assert.Null(Host.Find("enemy1").GetComponent<MapMarker>());
        Assert.NotNull(Host.Find("enemy2").GetComponent<MapMarker>());
        Assert.NotNull(Host.Find("deathSound(Clone)"));
        Contact("fire", "OnTriggerEnter", Host.Find("enemy2"));
        Contact("fire", "OnTriggerEnter", Host.Find("enemy3"));
        Host.Frames(1);
        // With all three enemies gone the counter is 0, and the complete panel follows after about
        // two seconds.
        Assert.Equal(0, Host.Find<enemyCounter>().totalEnemies);
        Host.Seconds(2.1f);
        Assert.True(stat.complete_Panel.activeSelf);
    }

    [Fact]
    public void FireSpellCastsUntilTheLevelsCountRunsOut()
    {
        Mission("1");
        var magic = Host.Find<magicScript>();
        var animator = Host.Find("spider").GetComponent<Animator>();
        var button = magic.magicButton.GetComponent<Button>();
        var fire = Host.Find("fire");
        Assert.False(fire.activeSelf);
        // Four casts work in a row. Each one speeds the animator to 1.5 and disables the button.
        // The fire appears between 0.85 and 0.95 seconds, the animator is back to speed 1 by 1.05
        // seconds, and by 2.05 seconds the fire is gone and the button works again.
        for (int cast = 1; cast <= 4; cast++)
        {
            magic.doMagic();
            Assert.Equal(1.5f, animator.speed);
            Assert.False(button.interactable);
            Host.Seconds(0.85f);
            Assert.False(fire.activeSelf);
            Host.Seconds(0.1f);
            Assert.True(fire.activeSelf);
            Assert.Equal(0.4f, fire.GetComponent<Animation>()["fireAnimation"].speed);
            Host.Seconds(0.1f);
            Assert.Equal(1, animator.speed);
            Host.Seconds(1);
            Assert.False(fire.activeSelf);
            Assert.True(button.interactable);
        }
        // The fifth cast produces no fire, and the button stays disabled from then on.
        magic.doMagic();
        Host.Seconds(0.95f);
        Assert.False(fire.activeSelf);
        Host.Seconds(3);
        Assert.False(button.interactable);
        // Running sets the animator speed to 2, and stopping puts it back to 1.
        magic.runOn();
        Assert.Equal(2, animator.speed);
        magic.runOff();
        Assert.Equal(1, animator.speed);
    }

    [Fact]
    public void TutorialSpellHasNoLimit()
    {
        Host.Load("Tutorial");
        Host.Frames(1);
        var magic = Host.Find<magicTuturial>();
        var button = magic.magicButton.GetComponent<Button>();
        // The tutorial spell keeps working after six casts. Its button comes back by 1.05 seconds
        // while the fire is still showing.
        for (int cast = 1; cast <= 6; cast++)
        {
            magic.doMagic();
            Assert.False(button.interactable);
            Host.Seconds(0.85f);
            Assert.True(magic.fireSpell.activeSelf);
            Host.Seconds(0.2f);
            Assert.True(button.interactable);
            Host.Seconds(1);
            Assert.False(magic.fireSpell.activeSelf);
        }
    }

    [Fact]
    public void PlayerDeathFailsTheMission()
    {
        var stat = Mission("1");
        // Zero health alone is enough; within 2.1 seconds the mission shows the failed panel.
        Host.Find("spider").GetComponent<vCharacter>().currentHealth = 0;
        Host.Seconds(2.1f);
        Assert.True(stat.failed_Panel.activeSelf);
    }

    [Fact]
    public void FinishZoneFillsEmptiesOnLeavingAndCompletesOnceWhenFull()
    {
        var stat = Mission("1");
        var hero = GameObject.FindGameObjectWithTag("Player");
        var zone = Host.Find("finishLine");
        var image = Host.Find("finishImage").GetComponent<Image>();
        // Sends OnTriggerStay once per frame, as physics would while the hero stays inside the
        // zone.
        void Stay(int frames)
        {
            for (int n = 0; n < frames; n++)
            {
                hero.SendMessage("OnTriggerStay", zone.GetComponent<Collider>());
                Host.Frames(1);
            }
        }
        // The fill grows with the frames spent inside: 500 frames give about 0.5, so about 1000
        // frames are needed to fill it.
        Stay(500);
        Assert.InRange(image.fillAmount, 0.49f, 0.51f);
        // Leaving the zone resets the fill to 0 instead of pausing it.
        hero.SendMessage("OnTriggerExit", zone.GetComponent<Collider>());
        Assert.Equal(0, image.fillAmount);
        // 999 frames from empty are not enough to complete, while 300 more do. The score of 500 is
        // a single completion reward, even though the hero keeps standing in the full zone.
        Stay(999);
        Assert.False(stat.complete_Panel.activeSelf);
        Stay(300);
        Assert.True(stat.complete_Panel.activeSelf);
        Assert.Equal(500, PlayerPrefs.GetInt("score"));
    }
}
