/*
 * Exercises the office's economy, each test on a freshly built office. It covers hiring from the
 * reception menu, building in a room slot through the sign, income every tick, paydays and levels
 * on the HUD, how many workers a room pays for, police raids that start the bullet hell, and room
 * boosts. The constructor keeps Main's MainRessources and Player1, and the assertions read money
 * straight from main.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class OfficeTests
{
    MainRessources main;
    GameObject player;

    public OfficeTests()
    {
        Scenes.Office();
        main = GameObject.Find("Main").GetComponent<MainRessources>();
        player = GameObject.Find("Player1");
    }

    static string Shown(Transform menu, int price)
    {
        // Reads the menu's picture from child 0 and the price text from the child at index price,
        // giving for example "Hacker 500$".
        return menu.GetChild(0).GetComponent<SpriteRenderer>().sprite.name + " " + menu.GetChild(price).GetComponent<TextMesh>().text;
    }

    static int Workers()
    {
        // Only active objects count, since FindGameObjectsWithTag skips inactive ones.
        return GameObject.FindGameObjectsWithTag("Interact").Count(o => o.GetComponent<Worker>() != null);
    }

    [Fact]
    public void TheReceptionHiresTheChosenWorker()
    {
        Scenes.Play("L_XAxis_1=1 20 L_XAxis_1=0 TriggersR_1=1 1");
        var menu = player.transform.GetChild(1);
        Assert.Equal("Hacker 500$", Shown(menu, 1));
        Scenes.Play("TriggersR_1=0 L_XAxis_1=-1 1 L_XAxis_1=0 1");
        Assert.Equal("Coder 1000$", Shown(menu, 1));
        Scenes.Play("L_XAxis_1=1 1 L_XAxis_1=0 1");
        Assert.Equal("Hacker 500$", Shown(menu, 1));
        // With two workers the choice wraps both ways: left from Hacker gives Coder, right gives
        // Hacker, and right again gives Coder, which is hired for 1000, leaving 99000, and the
        // menu closes.
        Scenes.Play("L_XAxis_1=1 1 L_XAxis_1=0 TriggersR_1=1 1");
        Assert.Equal(new Vector3(16, 0, 2), GameObject.Find("Coder(Clone)").transform.position);
        Assert.Equal(99000, main.Money);
        Assert.Equal(1, player.transform.childCount);
        Assert.False(player.GetComponent<PlayerController>().disabled);
    }

    [Fact]
    public void NobodyIsHiredWithoutMoreMoneyThanThePriceOrWhenTheMenuIsClosed()
    {
        main.Money = 500;
        // Exactly 500 is not enough for the Hacker's price of 500, so the count stays at the one
        // worker already placed.
        Scenes.Play("L_XAxis_1=1 20 L_XAxis_1=0 TriggersR_1=1 1 TriggersR_1=0 1 TriggersR_1=1 1");
        Assert.Equal(1, Workers());
        Assert.Equal(500, main.Money);
        Assert.Equal(1, player.transform.childCount);
        main.Money = 100000;
        // A menu closed with B hires nobody and frees the player.
        Scenes.Play("TriggersR_1=0 1 TriggersR_1=1 1 B_1=1 1 B_1=0 TriggersR_1=0 1");
        Assert.Equal(1, Workers());
        Assert.Equal(100000, main.Money);
        Assert.Equal(1, player.transform.childCount);
        Assert.False(player.GetComponent<PlayerController>().disabled);
    }

    [Fact]
    public void TheSignBuildsTheChosenRoomInTheSlot()
    {
        Scenes.Play("L_XAxis_1=1 120 L_XAxis_1=0 TriggersR_1=1 1");
        var menu = player.transform.GetChild(1);
        Assert.Equal("ServerRoom 20000$", Shown(menu, 2));
        Scenes.Play("TriggersR_1=0 L_XAxis_1=1 1 L_XAxis_1=0 1 L_XAxis_1=1 1 L_XAxis_1=0 1");
        Assert.Equal("ServerRoom 20000$", Shown(menu, 2));
        // Two steps right bring back ServerRoom, so two rooms are offered; one step left picks the
        // Lab, whose 50000 leaves 50000 and which replaces the Slot.
        Scenes.Play("L_XAxis_1=-1 1 L_XAxis_1=0 TriggersR_1=1 1");
        Assert.Equal(new Vector3(60, 0, 0), GameObject.Find("Lab(Clone)").transform.position);
        Assert.Null(GameObject.Find("Slot"));
        Assert.Equal(50000, main.Money);
    }

    [Fact]
    public void EveryTickTheRoomsEarnThePaydayComesAndTheHudShowsIt()
    {
        Scenes.Play("249");
        Assert.Equal(100000, main.Money);
        Scenes.Play("1");
        // Frame 250 is the first tick, adding 100 to the money shown on the HUD.
        Assert.Equal("100100$$$$", GameObject.Find("Money").GetComponent<TextMesh>().text);
        Assert.Equal(new[] { 0.5f, 0.1f, 0.2f }, new[] { "DatenBar", "Polizei", "XP" }.Select(Scenes.Fill));
        Scenes.Play("1000");
        // The next 1000 frames hold four more ticks yet add only 350, so the payday falls in this
        // span.
        Assert.Equal(100450, main.Money);
        Scenes.Play("250");
        Assert.Equal("lvl 2", GameObject.Find("Level").GetComponent<TextMesh>().text);
        Assert.Equal(20, main.Experience);
    }

    [Fact]
    public void ARoomPaysForAtMostPersonalOfTheWorkersInIt()
    {
        var room = GameObject.Find("Room").GetComponent<Room>();
        var coder = Host.objects.First(o => o.name == "Coder");
        // Host.objects also holds inactive objects, so First can pick one that Find would skip;
        // Instantiate activates each copy.
        Object.Instantiate(coder).transform.position = new Vector3(40, 0, 0);
        Assert.Equal(100, room.getMoneyGain());
        Object.Instantiate(coder).transform.position = new Vector3(21, 5, 0);
        Object.Instantiate(coder).transform.position = new Vector3(39, -5, 0);
        // Three coders inside give 160, not 300, and dropping Coder's pay entry brings the gain
        // back to 100.
        Assert.Equal(160, room.getMoneyGain());
        room.MoneyGain_s.Remove("Coder");
        Assert.Equal(100, room.getMoneyGain());
    }

    [Fact]
    public void ThePoliceRaidStartsOneBulletHellAtATime()
    {
        main.Polizei = 95;
        Scenes.Play("250");
        Assert.Null(GameObject.Find("Main Camera"));
        Assert.Null(GameObject.Find("Zoom Camera"));
        Assert.True(player.GetComponent<PlayerController>().disabled);
        // After the raid, Polizei is back at 0 and PolizeiLvL is 1.
        Assert.Equal(new[] { 0, 1 }, new[] { main.Polizei, main.PolizeiLvL });
        main.Polizei = 95;
        Scenes.Play("250");
        // A second raid while the first still holds the office raises the level but loads no
        // second BulletHell.
        Assert.Equal(new[] { "BulletHell" }, SceneManager.loaded);
        Assert.Equal(2, main.PolizeiLvL);

        // The bullet hell ends and gives the office back
        SceneManager.loaded.Clear();
        main.camera.SetActive(true);
        main.zoom.SetActive(true);
        player.GetComponent<PlayerController>().disabled = false;
        main.Polizei = 95;
        Scenes.Play("250");
        Assert.Equal(new[] { "BulletHell" }, SceneManager.loaded);
    }

    [Fact]
    public void ABoostMultipliesTheRoomsMoneyAndShakesItForItsTime()
    {
        var room = GameObject.Find("Room").GetComponent<Room>();
        var inside = room.transform.GetChild(0);
        Scenes.Play("Room.boost 500");
        // The 500 frames hold two ticks, and with the boost's multiplier of 3 each pays 300,
        // giving 100600.
        Assert.Equal(100600, main.Money);
        Assert.Equal(3f, room.currentMultiplicator);
        // While boosted, the room's inside is shaken off its rest position at (30, 0, 0) by less
        // than 0.3.
        Assert.InRange((inside.position - new Vector3(30, 0, 0)).magnitude, 0.0001f, 0.3f);
        Scenes.Play("1");
        Assert.Equal(1f, room.currentMultiplicator);
        Assert.Equal(new Vector3(30, 0, 0), inside.position);
        // One frame later the boost has ended: the multiplier is back to 1, the inside is back in
        // place and the cooldown stands at 999.
        Assert.Equal(999, room.currentCooldown);
    }
}
