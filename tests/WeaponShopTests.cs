/*
 * Opens the weapon shop from the main menu and checks tabs, prices, equipping, upgrades, packages
 * and ad unlocks. Each check works through the Buy, Equip and Equipped objects named after each
 * gun. Scenes.AssaultGuns and Scenes.SniperGuns drive the equip loop.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class WeaponShopTests : World
{
    static WeaponShopManager OpenShop()
    {
        Load("MainMenu");
        MainMenuManager.Instance._WeaponShopButton();
        return Get<WeaponShopManager>();
    }

    [Fact]
    public void ShopOpensOnTheAssaultTabMatchingWhatIsOwned()
    {
        // With M4 and DragonOv owned, their Buy objects hide and their Equip objects show, while
        // unowned AK47 keeps Buy. MP5 and AS50 start equipped.
        PlayerPrefs.SetInt("M4", 1);
        PlayerPrefs.SetInt("DragonOv", 1);
        WeaponShopManager shop = OpenShop();
        Assert.True(Shown("AssaultPanel") && Shown("AssaultPressed") && Shown("EquippedMP5"));
        Assert.False(Shown("SniperPressed") || Shown("ElitePackagePressed"));
        Assert.False(Obj("BuyM4").activeSelf || Obj("EquipAK47").activeSelf);
        Assert.True(Obj("EquipM4").activeSelf && Obj("BuyAK47").activeSelf);
        Assert.True(Obj("EquipDragonOv").activeSelf && Obj("EquippedAS50").activeSelf);
        Assert.False(Obj("BuyDragonOv").activeSelf);

        // Each tab shows its panel and pressed marker and hides the others.
        shop._SniperButton();
        Assert.True(Shown("SniperPanel") && Shown("SniperPressed"));
        Assert.False(Shown("AssaultPanel") || Shown("AssaultPressed"));
        shop._ElitePackageButton();
        Assert.True(Shown("ElitePackagePanel") && Shown("ElitePackagePressed"));
        Assert.False(Shown("SniperPanel"));
        shop._AssualtButton();
        Assert.True(Shown("AssaultPanel"));
    }

    [Theory]
    [InlineData("AK47", "CASH", 1500)]
    [InlineData("M4", "GOLD", 120)]
    [InlineData("C46", "CASH", 3000)]
    [InlineData("MK16", "GOLD", 180)]
    [InlineData("S32A", "CASH", 2500)]
    [InlineData("KSR29", "GOLD", 150)]
    [InlineData("DragonOv", "CASH", 4000)]
    [InlineData("MSR", "GOLD", 220)]
    public void EachGunHasItsPriceAndAShortBalanceOpensTheCashShop(string gun, string currency, int price)
    {
        // One below the price, nothing is bought, the balance is untouched, the cash shop opens
        // and the shop manager is disabled, for cash and gold guns alike. At exactly the price,
        // the gun is bought and the balance drops to 0.
        PlayerPrefs.SetInt(currency, price - 1);
        WeaponShopManager shop = OpenShop();
        shop._BuyButton(gun);
        Assert.Equal(0, Pref(gun));
        Assert.Equal(price - 1, Pref(currency));
        Assert.True(Shown("CashShopPanel"));
        Assert.False(shop.enabled);

        PlayerPrefs.SetInt(currency, price);
        shop._BuyButton(gun);
        Assert.Equal(1, Pref(gun));
        Assert.Equal(0, Pref(currency));
        Assert.False(Obj("Buy" + gun).activeSelf);
        Assert.True(Obj("Equip" + gun).activeSelf);
        Assert.Equal("0", (currency == "CASH" ? MainMenuManager.Instance.cashText : MainMenuManager.Instance.goldText).text);
    }

    [Fact]
    public void EquipByNameMovesTheMarkerAndByNumberSavesTheSlot()
    {
        WeaponShopManager shop = OpenShop();
        foreach (string gun in Scenes.AssaultGuns.Concat(Scenes.SniperGuns))
        {
            // Equipping by name saves the gun under its row's slot key and leaves exactly one
            // Equipped marker in that row.
            shop._EquipButton(gun);
            string key = Scenes.AssaultGuns.Contains(gun) ? "PRIMARYEQUIPPEDWEAPON" : "SECONDARYEQUIPPEDWEAPON";
            string[] row = Scenes.AssaultGuns.Contains(gun) ? Scenes.AssaultGuns : Scenes.SniperGuns;
            Assert.Equal(gun, PlayerPrefs.GetString(key));
            Assert.Equal(new[] { gun }, row.Where(g => Obj("Equipped" + g).activeSelf));
        }
        // By number, 3 goes to PRIMARYWEAPON and 8 to SECONDARYWEAPON. After the call with 11,
        // SECONDARYWEAPON should still read 8.
        shop._EquipButton(3);
        shop._EquipButton(8);
        shop._EquipButton(11);
        Assert.Equal(3, Pref("PRIMARYWEAPON"));
        Assert.Equal(8, Pref("SECONDARYWEAPON"));
    }

    [Fact]
    public void UpgradeOpensTheUpgradePanelForThatGun()
    {
        OpenShop()._UpgradeButton("KSR29");
        Assert.Equal("KSR29", PlayerPrefs.GetString("SELECTEDWEAPONFORUPGRADE"));
        Assert.True(Shown("WeaponUpgradePanel"));
        Assert.False(Shown("WeaponShopPanel"));
    }

    [Theory]
    [InlineData("_BuyElitePackageButton", 120, 10, "AK47", "S32A")]
    [InlineData("_BuyLuxuryPackageButton", 300, 30, "C46", "MSR")]
    public void PackagesGrantGunsAndStock(string package, int price, int stock, string assault, string sniper)
    {
        // The packages cost 120 or 300 gold. One gold short opens the cash shop; one over buys
        // both guns, adds 10 or 30 grenades and health kits, and leaves 1 gold.
        PlayerPrefs.SetInt("GOLD", price - 1);
        WeaponShopManager shop = OpenShop();
        typeof(WeaponShopManager).GetMethod(package).Invoke(shop, null);
        Assert.Equal(0, Pref(assault));
        Assert.True(Shown("CashShopPanel"));

        PlayerPrefs.SetInt("GOLD", price + 1);
        typeof(WeaponShopManager).GetMethod(package).Invoke(shop, null);
        Assert.Equal(new[] { 1, 1, stock, stock, 1 }, new[] { Pref(assault), Pref(sniper), Pref("GRENADE"), Pref("HEALTHKIT"), Pref("GOLD") });
        Assert.True(Obj("Equip" + assault).activeSelf && Obj("Equip" + sniper).activeSelf);
        Assert.Equal("1", MainMenuManager.Instance.goldText.text);
    }

    [Theory]
    [InlineData("PurchaseUnlockMK16", "MK16", "activity: GameVideo1 4")]
    [InlineData("PurchaseUnlockDragonOv", "DragonOv", "activity: GameVideo1 5")]
    public void AdUnlocksGrantTheGunAtLevelFive(string unlock, string gun, string request)
    {
        WeaponShopManager shop = OpenShop();
        // Each ad unlock logs its own request, then sets ADSUNLOCK, grants the gun and puts
        // damage, bullets and range at level 5.
        typeof(WeaponShopManager).GetMethod(unlock).Invoke(shop, null);
        Assert.True(Said(request));
        Assert.Equal(new[] { 1, 1, 5, 5, 5 }, new[] { Pref("ADSUNLOCK"), Pref(gun), Pref(gun + "DAMAGELEVEL"), Pref(gun + "BULLETSLEVEL"), Pref(gun + "RANGELEVEL") });
        Assert.True(Obj("Equip" + gun).activeSelf);
        Assert.False(Obj("Buy" + gun).activeSelf);
    }
}
