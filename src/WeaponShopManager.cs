/*
 * Drives a weapon shop screen that reads ownership flags, currency totals and the two equipped
 * weapon names from PlayerPrefs, and mirrors them onto buy, equip and equipped button GameObjects.
 * Enabling the component selects the assault tab and runs InitWeapons, which rebuilds the button
 * states from the stored keys. Purchases and unlock callbacks write new flags, then either toggle
 * the affected buttons directly or call InitWeapons again. Assault weapons fill one slot, stored
 * under PRIMARYEQUIPPEDWEAPON, and sniper weapons the other, under SECONDARYEQUIPPEDWEAPON. Most
 * public handlers start with AndroidTool.single.Ad2Func and play the button sound through
 * MusicController before acting.
 */
using UnityEngine;

/// <summary>
/// The inspector must give the equip and equipped arrays at least five entries and the buy arrays
/// at least four, in the weapon order used below, or the fixed index lookups throw.
/// </summary>
public class WeaponShopManager : MonoBehaviour
{
	/// <summary>
	/// Runs each time the shop object is enabled, so reopening the shop resets the tab to assault
	/// and re-reads PlayerPrefs, picking up changes made while it was hidden.
	/// </summary>
	private void OnEnable()
	{
		this.ShowPanel(this.assualtGunPanel);
		this.assualtGunPressedButton.SetActive(true);
		this.sniperGunPressedButton.SetActive(false);
		this.elitePackagePressedButton.SetActive(false);
		this.InitWeapons();
	}

	/// <summary>
	/// Only the assault and sniper panels are hidden here; the elite panel keeps its state until
	/// the next OnEnable, whose ShowPanel call hides it.
	/// </summary>
	private void OnDisable()
	{
		this.assualtGunPanel.SetActive(false);
		this.sniperGunPanel.SetActive(false);
	}

	/// <summary>
	/// Hides all three tab panels before activating the requested one, so exactly one is visible
	/// afterwards when panelToShow is one of the three.
	/// </summary>
	private void ShowPanel(GameObject panelToShow)
	{
		this.assualtGunPanel.SetActive(false);
		this.sniperGunPanel.SetActive(false);
		this.elitePackagePanel.SetActive(false);
		panelToShow.SetActive(true);
	}

	/// <summary>
	/// Clears every equipped marker in the assault slot so the caller can then light exactly one;
	/// each activation below is preceded by this call to keep a single marker visible.
	/// </summary>
	private void HideAllAssualtEquippedButtons()
	{
		foreach (GameObject button in this.assualtEquippedButton)
		{
			button.SetActive(false);
		}
	}

	private void HideAllSniperEquippedButtons()
	{
		foreach (GameObject button in this.sniperEquippedButton)
		{
			button.SetActive(false);
		}
	}

	/// <summary>
	/// Rebuilds the button states from PlayerPrefs in two phases: first the equipped markers from
	/// the stored primary and secondary names, then a buy-or-equip pair for each purchasable weapon
	/// from its ownership flag.
	/// </summary>
	private void InitWeapons()
	{
		// A missing key, or a name matching none of the five assault names, falls through every
		// branch and leaves the assault equipped markers as they were rather than clearing them.
		string primaryWeapon = PlayerPrefs.GetString("PRIMARYEQUIPPEDWEAPON");
		if (primaryWeapon != null)
		{
			// Name to equipped-marker index: MP5 0, AK47 1, M4 2, C46 3, MK16 4, the same order
			// _EquipButton(string) uses.
			if (!(primaryWeapon == "MP5"))
			{
				if (!(primaryWeapon == "AK47"))
				{
					if (!(primaryWeapon == "M4"))
					{
						if (!(primaryWeapon == "C46"))
						{
							if (primaryWeapon == "MK16")
							{
								this.HideAllAssualtEquippedButtons();
								this.assualtEquippedButton[4].SetActive(true);
							}
						}
						else
						{
							this.HideAllAssualtEquippedButtons();
							this.assualtEquippedButton[3].SetActive(true);
						}
					}
					else
					{
						this.HideAllAssualtEquippedButtons();
						this.assualtEquippedButton[2].SetActive(true);
					}
				}
				else
				{
					this.HideAllAssualtEquippedButtons();
					this.assualtEquippedButton[1].SetActive(true);
				}
			}
			else
			{
				this.HideAllAssualtEquippedButtons();
				this.assualtEquippedButton[0].SetActive(true);
			}
		}
		string secondaryWeapon = PlayerPrefs.GetString("SECONDARYEQUIPPEDWEAPON");
		if (secondaryWeapon != null)
		{
			// Sniper names map the same way: AS50 0, S32A 1, KSR29 2, DragonOv 3, MSR 4.
			if (!(secondaryWeapon == "AS50"))
			{
				if (!(secondaryWeapon == "S32A"))
				{
					if (!(secondaryWeapon == "KSR29"))
					{
						if (!(secondaryWeapon == "DragonOv"))
						{
							if (secondaryWeapon == "MSR")
							{
								this.HideAllSniperEquippedButtons();
								this.sniperEquippedButton[4].SetActive(true);
							}
						}
						else
						{
							this.HideAllSniperEquippedButtons();
							this.sniperEquippedButton[3].SetActive(true);
						}
					}
					else
					{
						this.HideAllSniperEquippedButtons();
						this.sniperEquippedButton[2].SetActive(true);
					}
				}
				else
				{
					this.HideAllSniperEquippedButtons();
					this.sniperEquippedButton[1].SetActive(true);
				}
			}
			else
			{
				this.HideAllSniperEquippedButtons();
				this.sniperEquippedButton[0].SetActive(true);
			}
		}
		// A flag counts as owned only when it equals 1; an absent key reads as 0 and shows the buy
		// button. Buy arrays are indexed one lower than equip arrays, so AK47 uses
		// assualtBuyButton[0] but assualtEquipButton[1]. MP5 and AS50 have no ownership check
		// here, and equip index 0 is never toggled by this method.
		if (PlayerPrefs.GetInt("AK47").Equals(1))
		{
			this.assualtBuyButton[0].SetActive(false);
			this.assualtEquipButton[1].SetActive(true);
		}
		else
		{
			this.assualtBuyButton[0].SetActive(true);
			this.assualtEquipButton[1].SetActive(false);
		}
		if (PlayerPrefs.GetInt("M4").Equals(1))
		{
			this.assualtBuyButton[1].SetActive(false);
			this.assualtEquipButton[2].SetActive(true);
		}
		else
		{
			this.assualtBuyButton[1].SetActive(true);
			this.assualtEquipButton[2].SetActive(false);
		}
		if (PlayerPrefs.GetInt("C46").Equals(1))
		{
			this.assualtBuyButton[2].SetActive(false);
			this.assualtEquipButton[3].SetActive(true);
		}
		else
		{
			this.assualtBuyButton[2].SetActive(true);
			this.assualtEquipButton[3].SetActive(false);
		}
		if (PlayerPrefs.GetInt("MK16").Equals(1))
		{
			this.assualtBuyButton[3].SetActive(false);
			this.assualtEquipButton[4].SetActive(true);
		}
		else
		{
			this.assualtBuyButton[3].SetActive(true);
			this.assualtEquipButton[4].SetActive(false);
		}
		// Sniper flags follow the same offset, from S32A (buy 0, equip 1) through MSR (buy 3,
		// equip 4).
		if (PlayerPrefs.GetInt("S32A").Equals(1))
		{
			this.sniperBuyButton[0].SetActive(false);
			this.sniperEquipButton[1].SetActive(true);
		}
		else
		{
			this.sniperBuyButton[0].SetActive(true);
			this.sniperEquipButton[1].SetActive(false);
		}
		if (PlayerPrefs.GetInt("KSR29").Equals(1))
		{
			this.sniperBuyButton[1].SetActive(false);
			this.sniperEquipButton[2].SetActive(true);
		}
		else
		{
			this.sniperBuyButton[1].SetActive(true);
			this.sniperEquipButton[2].SetActive(false);
		}
		if (PlayerPrefs.GetInt("DragonOv").Equals(1))
		{
			this.sniperBuyButton[2].SetActive(false);
			this.sniperEquipButton[3].SetActive(true);
		}
		else
		{
			this.sniperBuyButton[2].SetActive(true);
			this.sniperEquipButton[3].SetActive(false);
		}
		if (PlayerPrefs.GetInt("MSR").Equals(1))
		{
			this.sniperBuyButton[3].SetActive(false);
			this.sniperEquipButton[4].SetActive(true);
		}
		else
		{
			this.sniperBuyButton[3].SetActive(true);
			this.sniperEquipButton[4].SetActive(false);
		}
	}

	/// <summary>
	/// Tab handler: shows the assault panel and lights only its pressed highlight; the sniper and
	/// elite handlers repeat this with their own panel and highlight.
	/// </summary>
	public void _AssualtButton()
	{
		AndroidTool.single.Ad2Func();
		MusicController.Instance.PlayButtonSound();
		this.ShowPanel(this.assualtGunPanel);
		this.assualtGunPressedButton.SetActive(true);
		this.sniperGunPressedButton.SetActive(false);
		this.elitePackagePressedButton.SetActive(false);
	}

	public void _SniperButton()
	{
		AndroidTool.single.Ad2Func();
		MusicController.Instance.PlayButtonSound();
		this.ShowPanel(this.sniperGunPanel);
		this.assualtGunPressedButton.SetActive(false);
		this.sniperGunPressedButton.SetActive(true);
		this.elitePackagePressedButton.SetActive(false);
	}

	public void _ElitePackageButton()
	{
		AndroidTool.single.Ad2Func();
		MusicController.Instance.PlayButtonSound();
		this.ShowPanel(this.elitePackagePanel);
		this.assualtGunPressedButton.SetActive(false);
		this.sniperGunPressedButton.SetActive(false);
		this.elitePackagePressedButton.SetActive(true);
	}

	/// <summary>
	/// Stores the chosen name for the upgrade screen to read, then swaps the shop panel for the
	/// upgrade panel; the name is not checked against the known weapons.
	/// </summary>
	public void _UpgradeButton(string weaponName)
	{
		AndroidTool.single.Ad2Func();
		MusicController.Instance.PlayButtonSound();
		PlayerPrefs.SetString("SELECTEDWEAPONFORUPGRADE", weaponName);
		this.weaponShopPanel.SetActive(false);
		this.weaponUpgradePanel.SetActive(true);
	}

	/// <summary>
	/// Each weapon has a fixed price in one currency: AK47 1500, C46 3000, S32A 2500 and DragonOv
	/// 4000 CASH; M4 120, MK16 180, KSR29 150 and MSR 220 GOLD. With enough funds the flag is set,
	/// the price subtracted, the text refreshed and the two buttons toggled directly without
	/// InitWeapons. Otherwise nothing is stored and MainMenuManager.Instance._CashShopButton is
	/// called. Unknown names do nothing.
	/// </summary>
	public void _BuyButton(string weaponName)
	{
		AndroidTool.single.Ad2Func();
		MusicController.Instance.PlayButtonSound();
		if (weaponName != null)
		{
			if (!(weaponName == "AK47"))
			{
				if (!(weaponName == "M4"))
				{
					if (!(weaponName == "C46"))
					{
						if (!(weaponName == "MK16"))
						{
							if (!(weaponName == "S32A"))
							{
								if (!(weaponName == "KSR29"))
								{
									if (!(weaponName == "DragonOv"))
									{
										if (weaponName == "MSR")
										{
											// Example: with GOLD 250 the check passes, MSR becomes
											// 1 and GOLD is written as 30; with GOLD 219 no key
											// changes.
											if (PlayerPrefs.GetInt("GOLD") >= 220)
											{
												PlayerPrefs.SetInt("MSR", 1);
												PlayerPrefs.SetInt("GOLD", PlayerPrefs.GetInt("GOLD") - 220);
												// UpdateText is called only after both the flag and
												// the reduced balance have been written.
												MainMenuManager.Instance.UpdateText();
												this.sniperBuyButton[3].SetActive(false);
												this.sniperEquipButton[4].SetActive(true);
											}
											else
											{
												MainMenuManager.Instance._CashShopButton();
											}
										}
									}
									else if (PlayerPrefs.GetInt("CASH") >= 4000)
									{
										PlayerPrefs.SetInt("DragonOv", 1);
										PlayerPrefs.SetInt("CASH", PlayerPrefs.GetInt("CASH") - 4000);
										MainMenuManager.Instance.UpdateText();
										this.sniperBuyButton[2].SetActive(false);
										this.sniperEquipButton[3].SetActive(true);
									}
									else
									{
										MainMenuManager.Instance._CashShopButton();
									}
								}
								else if (PlayerPrefs.GetInt("GOLD") >= 150)
								{
									PlayerPrefs.SetInt("KSR29", 1);
									PlayerPrefs.SetInt("GOLD", PlayerPrefs.GetInt("GOLD") - 150);
									MainMenuManager.Instance.UpdateText();
									this.sniperBuyButton[1].SetActive(false);
									this.sniperEquipButton[2].SetActive(true);
								}
								else
								{
									MainMenuManager.Instance._CashShopButton();
								}
							}
							else if (PlayerPrefs.GetInt("CASH") >= 2500)
							{
								PlayerPrefs.SetInt("S32A", 1);
								PlayerPrefs.SetInt("CASH", PlayerPrefs.GetInt("CASH") - 2500);
								MainMenuManager.Instance.UpdateText();
								this.sniperBuyButton[0].SetActive(false);
								this.sniperEquipButton[1].SetActive(true);
							}
							else
							{
								MainMenuManager.Instance._CashShopButton();
							}
						}
						else if (PlayerPrefs.GetInt("GOLD") >= 180)
						{
							PlayerPrefs.SetInt("MK16", 1);
							PlayerPrefs.SetInt("GOLD", PlayerPrefs.GetInt("GOLD") - 180);
							MainMenuManager.Instance.UpdateText();
							this.assualtBuyButton[3].SetActive(false);
							this.assualtEquipButton[4].SetActive(true);
						}
						else
						{
							MainMenuManager.Instance._CashShopButton();
						}
					}
					else if (PlayerPrefs.GetInt("CASH") >= 3000)
					{
						PlayerPrefs.SetInt("C46", 1);
						PlayerPrefs.SetInt("CASH", PlayerPrefs.GetInt("CASH") - 3000);
						MainMenuManager.Instance.UpdateText();
						this.assualtBuyButton[2].SetActive(false);
						this.assualtEquipButton[3].SetActive(true);
					}
					else
					{
						MainMenuManager.Instance._CashShopButton();
					}
				}
				else if (PlayerPrefs.GetInt("GOLD") >= 120)
				{
					PlayerPrefs.SetInt("M4", 1);
					PlayerPrefs.SetInt("GOLD", PlayerPrefs.GetInt("GOLD") - 120);
					MainMenuManager.Instance.UpdateText();
					this.assualtBuyButton[1].SetActive(false);
					this.assualtEquipButton[2].SetActive(true);
				}
				else
				{
					MainMenuManager.Instance._CashShopButton();
				}
			}
			else if (PlayerPrefs.GetInt("CASH") >= 1500)
			{
				PlayerPrefs.SetInt("AK47", 1);
				PlayerPrefs.SetInt("CASH", PlayerPrefs.GetInt("CASH") - 1500);
				MainMenuManager.Instance.UpdateText();
				this.assualtBuyButton[0].SetActive(false);
				this.assualtEquipButton[1].SetActive(true);
			}
			else
			{
				MainMenuManager.Instance._CashShopButton();
			}
		}
	}

	/// <summary>
	/// Records the name under its slot's key and moves that slot's single equipped marker.
	/// Ownership flags are not read here. A name outside the ten listed changes nothing.
	/// </summary>
	public void _EquipButton(string weaponName)
	{
		AndroidTool.single.Ad2Func();
		MusicController.Instance.PlayButtonSound();
		if (weaponName != null)
		{
			if (!(weaponName == "MP5"))
			{
				if (!(weaponName == "AK47"))
				{
					if (!(weaponName == "M4"))
					{
						if (!(weaponName == "C46"))
						{
							if (!(weaponName == "MK16"))
							{
								if (!(weaponName == "AS50"))
								{
									if (!(weaponName == "S32A"))
									{
										if (!(weaponName == "KSR29"))
										{
											if (!(weaponName == "DragonOv"))
											{
												if (weaponName == "MSR")
												{
													this.HideAllSniperEquippedButtons();
													this.sniperEquippedButton[4].SetActive(true);
													PlayerPrefs.SetString("SECONDARYEQUIPPEDWEAPON", weaponName);
												}
											}
											else
											{
												this.HideAllSniperEquippedButtons();
												this.sniperEquippedButton[3].SetActive(true);
												PlayerPrefs.SetString("SECONDARYEQUIPPEDWEAPON", weaponName);
											}
										}
										else
										{
											this.HideAllSniperEquippedButtons();
											this.sniperEquippedButton[2].SetActive(true);
											PlayerPrefs.SetString("SECONDARYEQUIPPEDWEAPON", weaponName);
										}
									}
									else
									{
										this.HideAllSniperEquippedButtons();
										this.sniperEquippedButton[1].SetActive(true);
										PlayerPrefs.SetString("SECONDARYEQUIPPEDWEAPON", weaponName);
									}
								}
								else
								{
									this.HideAllSniperEquippedButtons();
									this.sniperEquippedButton[0].SetActive(true);
									PlayerPrefs.SetString("SECONDARYEQUIPPEDWEAPON", weaponName);
								}
							}
							else
							{
								this.HideAllAssualtEquippedButtons();
								this.assualtEquippedButton[4].SetActive(true);
								// Assault names write PRIMARYEQUIPPEDWEAPON and sniper names write
								// SECONDARYEQUIPPEDWEAPON; InitWeapons reads these back on the
								// next enable.
								PlayerPrefs.SetString("PRIMARYEQUIPPEDWEAPON", weaponName);
							}
						}
						else
						{
							this.HideAllAssualtEquippedButtons();
							this.assualtEquippedButton[3].SetActive(true);
							PlayerPrefs.SetString("PRIMARYEQUIPPEDWEAPON", weaponName);
						}
					}
					else
					{
						this.HideAllAssualtEquippedButtons();
						this.assualtEquippedButton[2].SetActive(true);
						PlayerPrefs.SetString("PRIMARYEQUIPPEDWEAPON", weaponName);
					}
				}
				else
				{
					this.HideAllAssualtEquippedButtons();
					this.assualtEquippedButton[1].SetActive(true);
					PlayerPrefs.SetString("PRIMARYEQUIPPEDWEAPON", weaponName);
				}
			}
			else
			{
				this.HideAllAssualtEquippedButtons();
				this.assualtEquippedButton[0].SetActive(true);
				PlayerPrefs.SetString("PRIMARYEQUIPPEDWEAPON", weaponName);
			}
		}
	}

	/// <summary>
	/// Numeric overload: 1 to 5 store the number under PRIMARYWEAPON, and 6 to 10 under
	/// SECONDARYWEAPON; any other number stores nothing. It writes different keys from the string
	/// overload, touches no buttons and plays no button sound.
	/// </summary>
	public void _EquipButton(int weaponNumber)
	{
		AndroidTool.single.Ad2Func();
		switch (weaponNumber)
		{
		case 1:
			PlayerPrefs.SetInt("PRIMARYWEAPON", weaponNumber);
			break;
		case 2:
			PlayerPrefs.SetInt("PRIMARYWEAPON", weaponNumber);
			break;
		case 3:
			PlayerPrefs.SetInt("PRIMARYWEAPON", weaponNumber);
			break;
		case 4:
			PlayerPrefs.SetInt("PRIMARYWEAPON", weaponNumber);
			break;
		case 5:
			PlayerPrefs.SetInt("PRIMARYWEAPON", weaponNumber);
			break;
		case 6:
			PlayerPrefs.SetInt("SECONDARYWEAPON", weaponNumber);
			break;
		case 7:
			PlayerPrefs.SetInt("SECONDARYWEAPON", weaponNumber);
			break;
		case 8:
			PlayerPrefs.SetInt("SECONDARYWEAPON", weaponNumber);
			break;
		case 9:
			PlayerPrefs.SetInt("SECONDARYWEAPON", weaponNumber);
			break;
		case 10:
			PlayerPrefs.SetInt("SECONDARYWEAPON", weaponNumber);
			break;
		}
	}

	/// <summary>
	/// Package for 120 GOLD: adds 10 to GRENADE and HEALTHKIT, sets the AK47 and S32A flags and
	/// calls InitWeapons to rebuild the buttons from them. Example: GOLD 150 and GRENADE 2 become
	/// GOLD 30 and GRENADE 12. An already owned weapon is simply set to 1 again.
	/// </summary>
	public void _BuyElitePackageButton()
	{
		AndroidTool.single.Ad2Func();
		MusicController.Instance.PlayButtonSound();
		if (PlayerPrefs.GetInt("GOLD") >= 120)
		{
			PlayerPrefs.SetInt("GRENADE", PlayerPrefs.GetInt("GRENADE") + 10);
			PlayerPrefs.SetInt("HEALTHKIT", PlayerPrefs.GetInt("HEALTHKIT") + 10);
			PlayerPrefs.SetInt("AK47", 1);
			PlayerPrefs.SetInt("S32A", 1);
			this.InitWeapons();
			PlayerPrefs.SetInt("GOLD", PlayerPrefs.GetInt("GOLD") - 120);
			MainMenuManager.Instance.UpdateText();
			return;
		}
		MainMenuManager.Instance._CashShopButton();
	}

	/// <summary>
	/// Same flow at 300 GOLD, adding 30 of each item and setting the C46 and MSR flags.
	/// </summary>
	public void _BuyLuxuryPackageButton()
	{
		AndroidTool.single.Ad2Func();
		MusicController.Instance.PlayButtonSound();
		if (PlayerPrefs.GetInt("GOLD") >= 300)
		{
			PlayerPrefs.SetInt("GRENADE", PlayerPrefs.GetInt("GRENADE") + 30);
			PlayerPrefs.SetInt("HEALTHKIT", PlayerPrefs.GetInt("HEALTHKIT") + 30);
			PlayerPrefs.SetInt("C46", 1);
			PlayerPrefs.SetInt("MSR", 1);
			this.InitWeapons();
			PlayerPrefs.SetInt("GOLD", PlayerPrefs.GetInt("GOLD") - 300);
			MainMenuManager.Instance.UpdateText();
			return;
		}
		MainMenuManager.Instance._CashShopButton();
	}

	/// <summary>
	/// Passes PurMK16 as the callback to AndroidTool.single.CallAdEvent with LockGun_1; the unlock
	/// writes happen only if that callback is invoked.
	/// </summary>
	public void PurchaseUnlockMK16()
	{
		AndroidTool.single.CallAdEvent(AndroidToolEnum.LockGun_1, this.PurMK16);
	}

	/// <summary>
	/// Besides ownership, sets ADSUNLOCK and the MK16 damage, bullets and range levels to 5, then
	/// refreshes the buttons through InitWeapons. Each level key is the weapon name followed by a
	/// suffix.
	/// </summary>
	private void PurMK16()
	{
		PlayerPrefs.SetInt("ADSUNLOCK", 1);
		PlayerPrefs.SetInt("MK16", 1);
		PlayerPrefs.SetInt("MK16DAMAGELEVEL", 5);
		PlayerPrefs.SetInt("MK16BULLETSLEVEL", 5);
		PlayerPrefs.SetInt("MK16RANGELEVEL", 5);
		this.InitWeapons();
	}

	public void PurchaseUnlockDragonOv()
	{
		// Same pattern as PurchaseUnlockMK16, using LockGun_2 and PurDragon.
		AndroidTool.single.CallAdEvent(AndroidToolEnum.LockGun_2, this.PurDragon);
	}

	/// <summary>
	/// Mirrors PurMK16 for DragonOv, using the same key naming pattern.
	/// </summary>
	private void PurDragon()
	{
		PlayerPrefs.SetInt("ADSUNLOCK", 1);
		PlayerPrefs.SetInt("DragonOv", 1);
		PlayerPrefs.SetInt("DragonOvDAMAGELEVEL", 5);
		PlayerPrefs.SetInt("DragonOvBULLETSLEVEL", 5);
		PlayerPrefs.SetInt("DragonOvRANGELEVEL", 5);
		this.InitWeapons();
	}

	/// <summary>
	/// Shop and upgrade roots, swapped by _UpgradeButton.
	/// </summary>
	public GameObject weaponShopPanel;

	public GameObject weaponUpgradePanel;

	/// <summary>
	/// Tab highlights; each tab handler and OnEnable leave exactly one of the three active.
	/// </summary>
	public GameObject assualtGunPressedButton;

	public GameObject sniperGunPressedButton;

	public GameObject elitePackagePressedButton;

	/// <summary>
	/// Tab content panels switched by ShowPanel.
	/// </summary>
	public GameObject assualtGunPanel;

	public GameObject sniperGunPanel;

	public GameObject elitePackagePanel;

	/// <summary>
	/// Buy arrays hold the four purchasable weapons of a slot, starting at index 0; equip and
	/// equipped arrays hold all five, with MP5 or AS50 at index 0.
	/// </summary>
	public GameObject[] assualtBuyButton;

	public GameObject[] assualtEquipButton;

	/// <summary>
	/// At most one entry per slot is left active, because every activation first clears the whole
	/// array.
	/// </summary>
	public GameObject[] assualtEquippedButton;

	public GameObject[] sniperBuyButton;

	public GameObject[] sniperEquipButton;

	public GameObject[] sniperEquippedButton;
}
