/*
 * Works the shop in the Menu scene against the save: browsing bows with wrap-around, buying,
 * upgrading stabilisation, the reward video, interstitial timing, and how an ad treats a pause in
 * Game. Prefs are read back after reloads to show the changes were stored.
 */
using Heyzap;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ShopTests : Play
{
    static string Text(string name) { return Get<Text>(name).text; }

    [Fact]
    public void BrowsingWrapsBothWaysAndKeepsTheShopUpToDate()
    {
        PlayerPrefs.SetInt("YourMoney", 300);
        Load("Menu");
        // From bow 0, -1 wraps to bow 2, which is priced 500 and not owned, so BUY and the price
        // show and the stabilisation bar reads 0.4.
        Click("Shop", "ChangeBow", "-1");
        Frames(1);
        Assert.True(Active("Bow2") && !Active("Bow0"));
        Assert.Equal("500", Text("PriceText"));
        Assert.Equal("BUY", Text("ButtonBuyText"));
        Assert.True(Active("Price") && Active("ButtonBUY"));
        Assert.Equal(0.4f, Get<Image>("BarStabilisation").fillAmount);
        // +1 from bow 2 wraps to bow 0, the owned and selected bow, so the buy button is disabled
        // and the price is hidden. Money shows padded as " 300 ".
        Click("Shop", "ChangeBow", "1");
        Frames(1);
        Assert.True(Active("Bow0") && !Active("Bow2"));
        Assert.Equal("SELECTED", Text("ButtonBuyText"));
        Assert.False(Get<Button>("ButtonBuy").interactable || Active("Price") || Active("ButtonBUY"));
        Assert.Equal(" 300 ", Text("Money"));
        Click("Shop", "ArrowsContienerOn");
        Assert.True(Active("ArrowsContiener") && !Active("BowsContiener"));
        Click("Shop", "BowsContienerOn");
        Assert.True(Active("BowsContiener") && !Active("ArrowsContiener"));
    }

    [Fact]
    public void BuyingTakesThePriceShowsAnAdAndTheGameUsesTheBow()
    {
        // Started here because each test begins with the ad network stopped.
        HeyzapAds.start("", 1);
        PlayerPrefs.SetInt("YourMoney", 250);
        Load("Menu");
        Click("Shop", "ChangeBow", "1");
        string output = Output(() => Click("Shop", "Buy"));
        Assert.Contains("HZInterstitialAd default: show", output);
        // 250 leaves 50, so bow 1 costs 200. It is marked bought and selected.
        Assert.Equal(50, PlayerPrefs.GetInt("YourMoney"));
        Assert.Equal(1, PlayerPrefs.GetInt("boughtBows1"));
        Assert.Equal(1, PlayerPrefs.GetInt("idBow"));
        Load("Game");
        Assert.True(Active("Bow1") && !Active("Bow0"));
        Load("Menu");
        // Back on bow 0, Buy only selects the owned bow and takes no money.
        Click("Shop", "ChangeBow", "-1");
        Click("Shop", "Buy");
        Assert.Equal(0, PlayerPrefs.GetInt("idBow"));
        Assert.Equal(50, PlayerPrefs.GetInt("YourMoney"));
    }

    [Fact]
    public void BuyingWithTooLittleMoneyChangesNothing()
    {
        // 499 is one short of bow 2's price of 500, so nothing is bought or selected, even after a
        // reload.
        PlayerPrefs.SetInt("YourMoney", 499);
        Load("Menu");
        Click("Shop", "ChangeBow", "2");
        Click("Shop", "Buy");
        Load("Menu");
        Assert.Equal(499, PlayerPrefs.GetInt("YourMoney"));
        Assert.Equal(0, PlayerPrefs.GetInt("boughtBows2"));
        Assert.Equal(0, PlayerPrefs.GetInt("idBow"));
    }

    [Theory]
    [InlineData(0, 100, 1, 50)]
    [InlineData(10, 100, 10, 100)]
    [InlineData(0, 49, 0, 49)]
    public void UpgradeCostsItsPriceUpToLevelTenAndStaysSpent(int level, int money, int newLevel, int moneyLeft)
    {
        // Rows: at level 0 with 100 coins, one upgrade costs 50; level 10 is the cap and the
        // upgrade button hides there; 49 coins is too little.
        PlayerPrefs.SetInt("stabilisation0", level);
        PlayerPrefs.SetInt("YourMoney", money);
        Load("Menu");
        Click("Shop", "UpgradeButton");
        Load("Game");
        Load("Menu");
        Assert.Equal(newLevel, PlayerPrefs.GetInt("stabilisation0"));
        Assert.Equal(moneyLeft, PlayerPrefs.GetInt("YourMoney"));
        Assert.Equal(newLevel < 10, Active("ButtonUpgrade"));
    }

    [Theory]
    [InlineData(true, 100)]
    [InlineData(false, 0)]
    public void RewardVideoAddsCoinsAndTheButtonEndsLoading(bool adCame, int money)
    {
        // Without a started ad network the reward grants nothing, yet the button still comes back
        // after the wait.
        if (adCame) HeyzapAds.start("", 1);
        Load("Menu");
        Click("ButtonReward", "ButtonReward");
        Frames(1);
        Assert.False(Get<Button>("ButtonReward").interactable);
        Seconds(3.6f);
        Assert.True(Get<Button>("ButtonReward").interactable);
        Assert.Equal(money, PlayerPrefs.GetInt("YourMoney"));
        Assert.Equal(" " + money + " ", Get<Text>("Money").text);
    }

    [Fact]
    public void InterstitialsShowAfterLoadtimeThenEveryUpdatetimeAndCrossPromoOnce()
    {
        HeyzapAds.start("", 1);
        // Zero frames after the load lets updatetime become 2 before the ad timer's first frame.
        Load("Menu", 0);
        Get<GBNHZshow>("GBNHZshow").updatetime = 2;
        string first = Output(() => Seconds(1.1f));
        string later = Output(() => Seconds(2.1f));
        // Split(...)[1..] leaves one piece per occurrence, so Single asserts exactly one show.
        Assert.Single(first.Split("default: show")[1..]);
        Assert.Single(first.Split("crosspromo: show")[1..]);
        Assert.Single(later.Split("default: show")[1..]);
        Assert.DoesNotContain("crosspromo", later);
    }

    [Theory]
    [InlineData(true, 0)]
    [InlineData(false, 1)]
    public void AnAdLeavesAPauseFromBeforeAsItWas(bool paused, float timeScale)
    {
        HeyzapAds.start("", 1);
        Load("Game");
        // bool.ToString passes "True" or "False". After ShowNow opens and hides the ad, the time
        // scale and volume must be as they were before.
        Click("CanvasGame", "ButtonPause", paused.ToString());
        string output = Output(() => Get<GBNHZshow>("GBNHZshow").ShowNow());
        Assert.Contains("default: hide", output);
        Assert.Equal(timeScale, Time.timeScale);
        Assert.Equal(1, AudioListener.volume);
    }
}
