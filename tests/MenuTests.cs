/*
 * Drives the front-end scenes through their public button handlers and checks the resulting scene,
 * saved preferences, listener volume, banner placement and the platform calls recorded in
 * Host.log. Each test loads a scene through Host, then advances frames or simulated seconds so
 * that scene's own code runs. After that it calls handlers directly on the component it finds. A
 * scene switch only shows in Host.scene after a further frame, so every handler that changes scene
 * is followed by Host.Frames(1). The only state these tests carry from one scene to the next is in
 * PlayerPrefs.
 */
using admob;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class MenuTests : Play
{
    [Fact]
    public void LoadingBarFillsThenMainMenuOpensAfterFiveSeconds()
    {
        Host.Load("Loading");
        var bar = Host.Find("loading").GetComponent<Image>();
        // At 4.9 simulated seconds the bar is partly filled and the scene has not switched yet;
        // the extra 0.2 seconds crosses the five-second mark.
        Host.Seconds(4.9f);
        Assert.Equal("Loading", Host.scene);
        Assert.InRange(bar.fillAmount, 0.7f, 0.75f);
        Host.Seconds(0.2f);
        Assert.Equal("Main Menu", Host.scene);
    }

    [Fact]
    public void MainMenuButtons()
    {
        Host.Load("Main Menu");
        // One frame lets the menu's start-up code run before any handler is called.
        Host.Frames(1);
        var menu = Host.Find<MenuScript>();
        // Each sound handler both stores the choice in PlayerPrefs and sets the listener volume,
        // so the two must agree after each call.
        menu.soundOff();
        Assert.Equal(("off", 0f), (PlayerPrefs.GetString("sound"), AudioListener.volume));
        menu.soundOn();
        Assert.Equal(("on", 1f), (PlayerPrefs.GetString("sound"), AudioListener.volume));
        // Rate and More are checked only through the Application.OpenURL lines Host records, one
        // for each handler.
        menu.Rate();
        menu.More();
        Assert.Contains("Application.OpenURL https://play.google.com/store/apps/details?id=com.example.superhero.fighter", Host.log);
        Assert.Contains("Application.OpenURL https://play.google.com/store/apps/developer?id=Example+Studio", Host.log);
        // quit opens the confirmation panel and moves the banner to a smart banner at the bottom
        // centre; no closes the panel and puts the medium rectangle back at the bottom right.
        menu.quit();
        Assert.True(menu.areYouSure.activeSelf);
        Assert.Equal((AdSize.SmartBanner, AdPosition.BOTTOM_CENTER), (Admob.Instance().bannerSize, Admob.Instance().bannerPosition));
        menu.no();
        Assert.False(menu.areYouSure.activeSelf);
        Assert.Equal((AdSize.MediumRectangle, AdPosition.BOTTOM_RIGHT), (Admob.Instance().bannerSize, Admob.Instance().bannerPosition));
        // yes only records Application.Quit in the log, so the test can go on calling handlers
        // afterwards.
        menu.yes();
        Assert.Contains("Application.Quit", Host.log);
        menu.tutorial();
        Host.Frames(1);
        Assert.Equal("Tutorial", Host.scene);
        Host.Load("Main Menu");
        // A fresh MenuScript must be looked up because the earlier one belonged to the scene that
        // was replaced.
        Host.Find<MenuScript>().play();
        Host.Frames(1);
        Assert.Equal("Character Selection", Host.scene);
    }

    [Fact]
    public void HeroSelectionMovesUnlocksAndSelects()
    {
        // 6500 covers both paid heroes: 6500 - 2000 = 4500 after the first unlock, and 4500 - 4000
        // = 500 after the second.
        PlayerPrefs.SetInt("score", 6500);
        Host.Load("Character Selection");
        Host.Frames(1);
        var select = Host.Find<characterSelection>();
        // left at index 0 stays at 0, and hero 0 needs no unlock.
        select.left();
        Host.Frames(1);
        Assert.Equal(0, select.i);
        Assert.False(select.lockImage.activeSelf);
        Assert.True(select.selectChar.interactable);
        select.right();
        Host.Frames(1);
        Assert.Equal(1, select.i);
        Assert.True(select.players[1].activeSelf && select.cams[1].activeSelf);
        Assert.False(select.players[0].activeSelf || select.cams[0].activeSelf);
        Assert.True(select.lockImage.activeSelf && select.unlockButton.gameObject.activeSelf);
        Assert.Equal("$2000", select.price.text);
        Assert.False(select.selectChar.interactable);
        select.unlock();
        Host.Frames(1);
        Assert.Equal("$4500", select.score.text);
        Assert.False(select.lockImage.activeSelf);
        Assert.True(select.selectChar.interactable);
        // From index 1, two rights end at 2, so the index stops at the last of the three heroes.
        select.right();
        select.right();
        Host.Frames(1);
        Assert.Equal(2, select.i);
        Assert.Equal("$4000", select.price.text);
        Assert.True(select.lockImage.activeSelf);
        select.unlock();
        Host.Frames(1);
        Assert.Equal(500, PlayerPrefs.GetInt("score"));
        Assert.True(select.selectChar.interactable);
        select.selectButton();
        Host.Frames(1);
        // Selecting hero 2 stores the name "hulk", which the mission scene uses to pick which hero
        // to show.
        Assert.Equal("hulk", PlayerPrefs.GetString("player"));
        Assert.Equal("Level Selection", Host.scene);
        Host.Load("Character Selection");
        Host.Find<characterSelection>().backtButton();
        Host.Frames(1);
        Assert.Equal("Main Menu", Host.scene);
    }

    [Fact]
    public void LevelSelectionOpensLevelsUpToProgressAndStartsTheChosenOne()
    {
        // With unlockLevels at 2, levels 1 to 3 are playable and levels 4 to 10 show their lock,
        // so the playable count is the stored value plus one.
        PlayerPrefs.SetInt("unlockLevels", 2);
        Host.Load("Level Selection");
        Host.Frames(1);
        for (int level = 1; level <= 10; level++)
        {
            Assert.Equal(level <= 3, Host.Find(level.ToString()).GetComponent<Button>().interactable);
            Assert.Equal(level > 3, Host.Find("lock" + level).activeSelf);
        }
        var select = Host.Find<levelScript>();
        // selectLevel reads the level from the name of the selected UI object, so "3" here becomes
        // the stored levelName.
        EventSystem.current.SetSelectedGameObject(Host.Find("3"));
        select.selectLevel();
        // The loading panel appears at once, and the scene switches on the next frame.
        Assert.True(select.loading_panel.activeSelf);
        Host.Frames(1);
        Assert.Equal("3", PlayerPrefs.GetString("levelName"));
        Assert.Equal("MainLevel", Host.scene);
        Host.Load("Level Selection");
        Host.Find<levelScript>().back();
        Host.Frames(1);
        Assert.Equal("Character Selection", Host.scene);
    }
}
