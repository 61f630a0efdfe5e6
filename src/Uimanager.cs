/*
 * Runs one round of a pick-who-dies-first game: the player taps a character, play starts, and a
 * result panel scores the pick, animates combo and coins, then loads another level. Start reads
 * the mode from Managerlv, sets the PlayerPrefs slot prefix and level count, and builds or
 * restores the static lvStory queue of levels still to play, from which CheckSame drops the
 * current level. For troll and domino, Start begins a reward countdown and a highlight that cycles
 * over the choices. OnClickStart locks the pick, Update schedules OnResult once dieObject is set,
 * and EnResult shows the outcome. OnNext and OnReplay take a level from lvStory, refilling it
 * through AddLevelAgain when it is empty; lvStory and combo are static, so they carry across scene
 * loads.
 */
using CompleteProject;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Uimanager : MonoBehaviour
{
	/// <summary>
	/// Time.timeScale is global and outlives a scene load, so the 10x from Skip or the 0 from a
	/// pause would otherwise leak into the new level. instance is set here, before any Start runs,
	/// because other objects reach this class through it.
	/// </summary>
	private void Awake()
	{
		Time.timeScale = 1f;
		this.isChoose = true;
		Uimanager.instance = this;
		// The choice list starts empty in each scene; CheckChoose, DelayEffctDelay and
		// OnClickStart walk whatever is added to it later and skip null entries.
		this.lisUiChoose.Clear();
	}

	private void Start()
	{
		// A sound object is created only when none exists, so scenes don't stack duplicate copies.
		if (SoundManager.instance == null)
		{
			UnityEngine.Object.Instantiate<GameObject>(this.sound);
		}
		// The canvas draws through the first child camera of the CameraManager object.
		base.GetComponent<Canvas>().worldCamera = CameraManager.instance.transform.GetChild(0).GetComponent<Camera>();
		this.isPractice = true;
		// Each mode sets its own maxLv, first-play flag key, data key and PlayerPrefs slot prefix.
		// Troll reads the story first-play flag and sets no data key, so maxLv stays 0 for it.
		Mod adModStyle = Managerlv.instance.AdModStyle;
		switch (adModStyle)
		{
		case Mod.story:
			this.maxLv = 60;
			this.isnew = "IS_NEW";
			this.isNew = (PlayerPrefs.GetInt(this.isnew) == 1);
			this.keyMod = "_STORY";
			this.Data = "DATA";
			this.showStoryInfo.SetActive(true);
			// Story mode clears isChoose and starts neither the highlight cycle nor the reward
			// countdown from here.
			this.isChoose = false;
			PlayerPrefs.SetInt("Story_mod_played", PlayerPrefs.GetInt("Story_mod_played") + 1);
			// The counter rises on each story start. On every tenth start (10, 20, 30…), the play
			// time gathered so far is added to TIME_PLAYED, the running timer is zeroed, and both
			// totals are reported.
			if (PlayerPrefs.GetInt("Story_mod_played") % 10 == 0 && PlayerPrefs.GetInt("Story_mod_played") != 0)
			{
				PlayerPrefs.SetFloat("TIME_PLAYED", PlayerPrefs.GetFloat("TIME_PLAYED") + AdmodADS.instance.timePlay);
				AdmodADS.instance.timePlay = 0f;
				PlayerPrefs.Save();
				MainMenuShare.instance.LockIvent("Story ", PlayerPrefs.GetInt("Story_mod_played"), PlayerPrefs.GetFloat("TIME_PLAYED"));
			}
			break;
		case Mod.troll:
			this.isnew = "IS_NEW";
			this.isNew = (PlayerPrefs.GetInt(this.isnew) == 1);
			this.keyMod = "_TROLL";
			// Troll and domino call OnOnCompleteStartStory, which sets isChoose back to true and
			// starts the highlight and countdown coroutines.
			this.OnOnCompleteStartStory();
			break;
		case Mod.domino:
			this.maxLv = 40;
			this.isnew = "IS_NEW_DM";
			this.isNew = (PlayerPrefs.GetInt(this.isnew) == 1);
			this.Data = "DATADOMINO";
			this.keyMod = "_DOMINO";
			this.OnOnCompleteStartStory();
			PlayerPrefs.SetInt("Domino_mod_played", PlayerPrefs.GetInt("Domino_mod_played") + 1);
			if (PlayerPrefs.GetInt("Domino_mod_played") % 10 == 0 && PlayerPrefs.GetInt("Domino_mod_played") != 0)
			{
				PlayerPrefs.SetFloat("TIME_PLAYED", PlayerPrefs.GetFloat("TIME_PLAYED") + AdmodADS.instance.timePlay);
				AdmodADS.instance.timePlay = 0f;
				PlayerPrefs.Save();
				MainMenuShare.instance.LockIvent("domino ", PlayerPrefs.GetInt("Domino_mod_played"), PlayerPrefs.GetFloat("TIME_PLAYED"));
			}
			break;
		}
		Debug.Log(this.isNew.ToString() + "??????");
		// First-play path: levels follow a fixed order instead of a random one.
		if (this.isNew)
		{
			if (Managerlv.instance.AdModStyle == Mod.story)
			{
				if (LoadAPIID.instance)
				{
					// The first-play flag is cleared at level 46 when isChangeLv is set and at
					// level 19 otherwise. It is saved right away, so the next scene's Start reads
					// isNew as false.
					if (LoadAPIID.instance.isChangeLv)
					{
						if (Managerlv.instance.ValueLevel == 46)
						{
							PlayerPrefs.SetInt(this.isnew, 0);
							PlayerPrefs.Save();
						}
					}
					else if (Managerlv.instance.ValueLevel == 19)
					{
						PlayerPrefs.SetInt(this.isnew, 0);
						PlayerPrefs.Save();
					}
				}
				// Entering story first play at level 33 builds the fixed order: 11 listed levels,
				// then every other level from maxLv down to 1. With maxLv 60, that gives 11 + 49 =
				// 60 entries.
				if (Managerlv.instance.ValueLevel == 33)
				{
					Uimanager.lvStory.Add(33);
					Uimanager.lvStory.Add(14);
					Uimanager.lvStory.Add(17);
					Uimanager.lvStory.Add(13);
					Uimanager.lvStory.Add(48);
					Uimanager.lvStory.Add(18);
					Uimanager.lvStory.Add(19);
					Uimanager.lvStory.Add(50);
					Uimanager.lvStory.Add(23);
					Uimanager.lvStory.Add(21);
					Uimanager.lvStory.Add(46);
					for (int i = this.maxLv; i >= 1; i--)
					{
						if (i != 33 && i != 14 && i != 23 && i != 21 && i != 46 && i != 18 && i != 50 && i != 17 && i != 13 && i != 19 && i != 48)
						{
							Uimanager.lvStory.Add(i);
						}
					}
				}
				// This saves whatever lvStory holds into the slots, whether or not the list was
				// just rebuilt.
				this.MakeDataLv();
			}
			// Domino first play starting at level 1 uses 10 fixed levels, then the remaining
			// levels in ascending order, for 40 in total.
			if (Managerlv.instance.AdModStyle == Mod.domino && Managerlv.instance.ValueLevel == 1)
			{
				Uimanager.lvStory.Add(1);
				Uimanager.lvStory.Add(4);
				Uimanager.lvStory.Add(9);
				Uimanager.lvStory.Add(10);
				Uimanager.lvStory.Add(6);
				Uimanager.lvStory.Add(14);
				Uimanager.lvStory.Add(37);
				Uimanager.lvStory.Add(11);
				Uimanager.lvStory.Add(33);
				Uimanager.lvStory.Add(32);
				for (int j = 1; j <= this.maxLv; j++)
				{
					if (j != 1 && j != 4 && j != 9 && j != 10 && j != 6 && j != 14 && j != 37 && j != 11 && j != 33 && j != 32)
					{
						Uimanager.lvStory.Add(j);
					}
				}
				this.MakeDataLv();
			}
			// This removes the current level from the queue. At story level 33, for example, entry
			// 33 is dropped, so lvStory[0] becomes 14 for the next load.
			this.CheckSame();
		}
		// An empty static list, as after OnBackTomainmenu cleared it, is rebuilt from the saved
		// slots.
		if (Uimanager.lvStory.Count == 0)
		{
			this.AddLevelAgain();
		}
		Debug.Log("lv còn lại" + Uimanager.lvStory.Count);
		// On a normal play, the current level also leaves the queue, so random picks don't repeat
		// it until the pool is refilled.
		if (!this.isNew)
		{
			this.CheckSame();
		}
		this.OnCompleteStart();
		this.CheckADS();
		// CheckText nudges the "Who die first ?" label once it appears.
		base.StartCoroutine(this.CheckText());
	}

	/// <summary>
	/// Turns ad-related buttons on or off from the current purchase and config state. When ads are
	/// removed, both buy buttons hide and btnAdsNeck moves to x 0. The watch-ad button stays hidden
	/// when no LoadAPIID instance exists.
	/// </summary>
	public void CheckADS()
	{
		if (AdmodADS.instance)
		{
			if (AdmodADS.instance.isRemoveADS)
			{
				this.btnAds.SetActive(false);
				this.btnAdsFalse.SetActive(false);
				this.btnAdsNeck.transform.position = new Vector3(0f, this.btnAdsNeck.transform.position.y, this.btnAdsNeck.transform.position.z);
			}
			else
			{
				this.btnAds.SetActive(true);
				this.btnAdsFalse.SetActive(true);
			}
		}
		this.btnAdsWatch.SetActive(false);
		if (LoadAPIID.instance)
		{
			if (LoadAPIID.instance.isShowbtnADS)
			{
				this.btnAdsWatch.SetActive(true);
			}
			else
			{
				this.btnAdsWatch.SetActive(false);
			}
		}
	}

	/// <summary>
	/// Swaps the ad panel from its first child to its result child, then shows the success or
	/// failure message. A successful purchase stores REMOVEADS = 1 and refreshes both this class
	/// and the ad manager, so the buttons hide at once.
	/// </summary>
	public void ADSgameMain(bool isbuy)
	{
		this.panelAds.transform.GetChild(0).gameObject.SetActive(false);
		this.panelAds.transform.GetChild(1).gameObject.SetActive(true);
		if (isbuy)
		{
			this.panelAds.transform.GetChild(1).GetChild(0).gameObject.SetActive(true);
			this.panelAds.transform.GetChild(1).GetChild(1).gameObject.SetActive(false);
			PlayerPrefs.SetInt("REMOVEADS", 1);
			PlayerPrefs.Save();
			AdmodADS.instance.CheckADS();
			Uimanager.instance.CheckADS();
		}
		else
		{
			this.panelAds.transform.GetChild(1).GetChild(1).gameObject.SetActive(true);
			this.panelAds.transform.GetChild(1).GetChild(0).gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Rebuilds lvStory from the saved slots. For each level 1 to maxLv, it scans slots 0 to
	/// maxLv−1 for one holding that level, so levels come back in ascending order. For example,
	/// slots holding 5, 0 and 12 give [5, 12]. Slots zeroed by CheckSame match no level.
	/// </summary>
	private void AddLevelAgain()
	{
		for (int i = 0; i < this.maxLv; i++)
		{
			bool flag = false;
			for (int j = 0; j < this.maxLv; j++)
			{
				if (PlayerPrefs.GetInt(this.keyMod + j.ToString()) == i + 1)
				{
					flag = true;
					break;
				}
			}
			if (flag)
			{
				Uimanager.lvStory.Add(i + 1);
			}
		}
		// If no slot still holds a level, a new round starts: levels 1 to maxLv are queued in
		// order and saved. With maxLv 0, as in troll mode, both loops do nothing and the list
		// stays empty.
		if (Uimanager.lvStory.Count == 0)
		{
			Debug.Log("cc");
			for (int k = 0; k < this.maxLv; k++)
			{
				Uimanager.lvStory.Add(k + 1);
			}
			this.MakeDataLv();
		}
	}

	/// <summary>
	/// Drops the current level from both the list and its saved slot. Only the first matching list
	/// entry and the first matching slot are handled, because both loops break after one removal.
	/// If the level is listed but no slot holds it, the entry stays.
	/// </summary>
	private void CheckSame()
	{
		Debug.Log("check same");
		for (int i = 0; i < Uimanager.lvStory.Count; i++)
		{
			if (Uimanager.lvStory[i] == Managerlv.instance.ValueLevel)
			{
				for (int j = 0; j < this.maxLv; j++)
				{
					if (PlayerPrefs.GetInt(this.keyMod + j.ToString()) == Managerlv.instance.ValueLevel)
					{
						Debug.Log(string.Concat(new object[]
						{
							"Đã bỏ lv ",
							PlayerPrefs.GetInt(this.keyMod + j.ToString()),
							" cc ",
							Uimanager.lvStory[i]
						}));
						PlayerPrefs.SetInt(this.keyMod + j.ToString(), 0);
						PlayerPrefs.Save();
						Debug.Log("dmm");
						// Remove deletes the first element equal to this value, which is the entry
						// at index i.
						Uimanager.lvStory.Remove(Uimanager.lvStory[i]);
						Debug.Log("xxxx");
						break;
					}
				}
				break;
			}
		}
	}

	/// <summary>
	/// Writes entry i to slot keyMod+i. Slots at or past Count keep their old values, and
	/// AddLevelAgain still reads them.
	/// </summary>
	public void MakeDataLv()
	{
		for (int i = 0; i < Uimanager.lvStory.Count; i++)
		{
			PlayerPrefs.SetInt(this.keyMod + i.ToString(), Uimanager.lvStory[i]);
		}
		PlayerPrefs.Save();
	}

	public void UpdatValue()
	{
		// The coin count is shown in child 2 of txtCoins.
		this.txtCoins.transform.GetChild(2).GetComponent<Text>().text = PlayerPrefs.GetInt("COIN").ToString();
	}

	public void Skip()
	{
		// At 10x, every scaled wait and Invoke runs ten times faster. This lasts until Pause,
		// ADStime, OnOpenMainmenuPanel, the main menu return, or the next Awake resets the scale.
		Time.timeScale = 10f;
		this.skipBtn.SetActive(false);
	}

	private void sStart()
	{
	}

	/// <summary>
	/// Marks the tapped choice by turning on its child(0).child(1) and turning it off on every
	/// other choice. The tapped choice's ChooseEnamy target becomes chosedObject, which OnResult
	/// later compares with dieObject.
	/// </summary>
	public void CheckChoose(GameObject selected)
	{
		for (int i = 0; i < this.lisUiChoose.Count; i++)
		{
			if (!(this.lisUiChoose[i] == null))
			{
				if (this.lisUiChoose[i] == selected)
				{
					this.lisUiChoose[i].transform.GetChild(0).transform.GetChild(1).gameObject.SetActive(true);
					Uimanager.instance.chosedObject = this.lisUiChoose[i].GetComponent<ChooseEnamy>().taget.gameObject;
				}
				else
				{
					this.lisUiChoose[i].transform.GetChild(0).transform.GetChild(1).gameObject.SetActive(false);
				}
			}
		}
	}

	/// <summary>
	/// On first play, it first shows the mode's tutorial hint. If isChoose is set, it then cycles
	/// the Dieth marker over every choice, one second per choice. For example, 3 choices over 2
	/// passes take about 6 seconds.
	/// </summary>
	private IEnumerator DelayEffctDelay()
	{
		Debug.Log("xxxx" + this.isChoose.ToString());
		Debug.Log(this.isNew);
		if (this.isNew)
		{
			if (Managerlv.instance.AdModStyle == Mod.story && LoadAPIID.instance)
			{
				if (LoadAPIID.instance.isChangeLv)
				{
					if (Managerlv.instance.ValueLevel == 33)
					{
						this.howPlay.SetActive(true);
						GameObject game = GameObject.Find("HowPlay");
						game.GetComponent<Animator>().enabled = true;
						// The hint object is found by name, so howPlay has to be active before
						// Find runs, and it removes itself after 6 seconds.
						UnityEngine.Object.Destroy(game, 6f);
					}
				}
				else if (Managerlv.instance.ValueLevel == 17)
				{
					this.howPlay.SetActive(true);
					GameObject dm = GameObject.Find("HowPlay");
					dm.GetComponent<Animator>().enabled = true;
					UnityEngine.Object.Destroy(dm, 6f);
				}
			}
			if (Managerlv.instance.AdModStyle == Mod.domino && Managerlv.instance.ValueLevel == 29)
			{
				// The domino first-play flag clears at level 29.
				PlayerPrefs.SetInt(this.isnew, 0);
				PlayerPrefs.Save();
			}
			if (Managerlv.instance.AdModStyle == Mod.domino)
			{
				if (Managerlv.instance.ValueLevel == 1)
				{
					Debug.Log("hjhgjgh");
					this.howPlay.SetActive(true);
					this.howPlay.transform.GetChild(0).GetComponent<Text>().text = "Who will die first if drop the ball down ? \n Tap to choose ";
					GameObject dm2 = GameObject.Find("HowPlay");
					dm2.GetComponent<Animator>().enabled = true;
					UnityEngine.Object.Destroy(dm2, 8f);
					// The second tutorial object is found before the wait and starts animating 3
					// seconds after the hint.
					GameObject dm3 = GameObject.Find("dm");
					yield return new WaitForSeconds(3f);
					dm3.GetComponent<Animator>().enabled = true;
				}
			}
			if (Managerlv.instance.AdModStyle == Mod.troll && Managerlv.instance.ValueLevel == 1)
			{
				this.howPlay.SetActive(true);
				// Troll uses the same IS_NEW key as story, so finishing its first play also clears
				// the story flag.
				PlayerPrefs.SetInt("IS_NEW", 0);
				PlayerPrefs.Save();
			}
		}
		yield return new WaitForSeconds(0.5f);
		List<GameObject> game2 = new List<GameObject>();
		// The highlight cycle runs only while isChoose is true.
		if (!(!this.isChoose))
		{
			SoundManager.instance.play.Play();
			this.showStoryInfo.SetActive(false);
			for (int dm4 = 0; dm4 < this.lisUiChoose.Count; dm4++)
			{
				if (!(this.lisUiChoose[dm4] == null))
				{
					game2.Add(this.lisUiChoose[dm4].gameObject);
				}
			}
			// The marker is later destroyed by OnClickStart through its "Dieth(Clone)" name. Unity
			// objects destroyed that way test false, which is why every later use checks makeDeth
			// first.
			this.makeDeth = UnityEngine.Object.Instantiate<GameObject>(this.dieth);
			int run = 2;
			// First-play domino makes four passes over the choices instead of two.
			if (Managerlv.instance.AdModStyle == Mod.domino && this.isNew)
			{
				run = 4;
			}
			for (int dm5 = 0; dm5 < run; dm5++)
			{
				for (int target = 0; target < game2.Count; target++)
				{
					for (int chose = 0; chose < game2.Count; chose++)
					{
						if (chose == target)
						{
							if (this.makeDeth)
							{
								this.makeDeth.GetComponent<Dieth>().taget = game2[chose].transform;
							}
						}
						else
						{
							game2[chose].transform.GetChild(0).GetChild(0).GetChild(0).gameObject.SetActive(false);
						}
					}
					// This break leaves only the current pass. Later passes still run.
					if (this.isStopDiethEffct)
					{
						break;
					}
					yield return new WaitForSeconds(0.4f);
					// Outside first play, the first pass shows the hint and the marker's child,
					// and later passes hide the hint again.
					if (this.isNew)
					{
						if (Managerlv.instance.AdModStyle == Mod.story)
						{
							if (Managerlv.instance.ValueLevel == 33 && this.makeDeth)
							{
								this.makeDeth.transform.GetChild(0).GetChild(1).gameObject.SetActive(true);
							}
						}
					}
					else if (dm5 == 0)
					{
						this.howPlay.SetActive(true);
						if (this.makeDeth)
						{
							this.makeDeth.transform.GetChild(0).GetChild(1).gameObject.SetActive(true);
						}
					}
					else
					{
						this.howPlay.SetActive(false);
					}
					yield return new WaitForSeconds(0.6f);
					if (!this.isNew && dm5 == 0 && this.makeDeth)
					{
						this.makeDeth.transform.GetChild(0).GetChild(1).gameObject.SetActive(true);
					}
				}
			}
			// When the cycle ends, the indicator child on every choice is turned off.
			for (int dm6 = 0; dm6 < game2.Count; dm6++)
			{
				game2[dm6].transform.GetChild(0).GetChild(0).GetChild(0).gameObject.SetActive(false);
			}
			yield return new WaitForSeconds(1f);
			if (this.makeDeth)
			{
				this.makeDeth.SetActive(false);
			}
		}
		yield return new WaitForSeconds(1f);
		if (this.howPlay.activeInHierarchy)
		{
			this.howPlay.SetActive(false);
		}
		yield break;
	}

	/// <summary>
	/// Play starts only when a choice has been made. Otherwise a warning shows and hides itself 2
	/// seconds later through Invoke, which uses scaled time.
	/// </summary>
	public void OnClickStart()
	{
		if (this.chosedObject != null)
		{
			Managerlv.instance.OnPlay();
			this.playBtn.SetActive(false);
			this.isChoose = false;
			for (int i = 0; i < this.lisUiChoose.Count; i++)
			{
				if (!(this.lisUiChoose[i] == null))
				{
					this.lisUiChoose[i].GetComponent<ChooseEnamy>().Gradien();
				}
			}
			SoundManager.instance.UIClick1.Play();
			// exitDelay makes OnCompleteStart stop counting down, so the keyACount reached at this
			// moment becomes the reward.
			this.exitDelay = true;
			this.key.transform.GetChild(3).gameObject.SetActive(false);
			GameObject game = GameObject.Find("Dieth(Clone)");
			if (game)
			{
				UnityEngine.Object.Destroy(game);
				return;
			}
		}
		else
		{
			this.notSeleted.SetActive(true);
			base.Invoke("OnHideSelected", 2f);
		}
	}

	public void OnBackTomainmenu()
	{
		// The static queue is cleared so the next level scene rebuilds it from the saved slots.
		Uimanager.lvStory.Clear();
		// HEART is reset to 2 and combo to 0 when leaving for the main menu.
		PlayerPrefs.SetInt("HEART", 2);
		Time.timeScale = 1f;
		Uimanager.combo = 0;
		if (this.isNew)
		{
			PlayerPrefs.SetInt(this.isnew, 0);
			PlayerPrefs.Save();
		}
		if (LoadAPIID.instance)
		{
			LoadAPIID.instance.BackHome();
		}
		Adunion4Unity.Instance.ShowFullScreenAd("12");
		SceneManager.LoadScene("Main");
	}

	/// <summary>
	/// Opening the panel freezes time and closing it sets the scale to 1, which also ends any Skip
	/// speed-up.
	/// </summary>
	public void OnOpenMainmenuPanel(bool isAtv)
	{
		this.mainmenuPanel.SetActive(isAtv);
		if (isAtv)
		{
			Time.timeScale = 0f;
			return;
		}
		Time.timeScale = 1f;
	}

	public void OnHideSelected()
	{
		if (this.notSeleted.activeInHierarchy)
		{
			this.notSeleted.SetActive(false);
		}
	}

	private void Update()
	{
		// callResult starts true and is cleared once OnResult is scheduled, so the result runs
		// once per scene, timedelay seconds of scaled time after dieObject is set. With the
		// default 7 s and Skip's 10x, that is 0.7 real seconds.
		if (this.callResult && this.dieObject != null)
		{
			base.Invoke("OnResult", this.timedelay);
			this.callResult = false;
		}
		// While the result panel is open, this runs every frame. It hides share buttons, records
		// the Home button position, and places Shop 2.5 units below it in domino mode or 1.75
		// units otherwise. Shop moves only after a non-zero Home position is known, so if Shop
		// comes first in the hierarchy, it moves on the next frame. The position is set absolutely
		// from Home, so repeated frames don't drift.
		if (this.panelResult.activeInHierarchy)
		{
			Button[] componentsInChildren = base.GetComponentsInChildren<Button>();
			for (int i = 0; i < componentsInChildren.Length; i++)
			{
				if (componentsInChildren[i].name.Equals("ButtonShare"))
				{
					componentsInChildren[i].gameObject.SetActive(false);
				}
				if (componentsInChildren[i].name.Equals("ButtonHome"))
				{
					this.shopPosition = componentsInChildren[i].GetComponent<RectTransform>().transform.position;
				}
				if (this.shopPosition != Vector3.zero && componentsInChildren[i].name.Equals("ButtonShop"))
				{
					if (Managerlv.instance.AdModStyle == Mod.domino)
					{
						componentsInChildren[i].GetComponent<RectTransform>().transform.position = new Vector3(this.shopPosition.x, this.shopPosition.y - 2.5f, this.shopPosition.z);
					}
					else
					{
						componentsInChildren[i].GetComponent<RectTransform>().transform.position = new Vector3(this.shopPosition.x, this.shopPosition.y - 1.75f, this.shopPosition.z);
					}
				}
			}
		}
	}

	/// <summary>
	/// A null pick with a null dieObject counts as a win, as does picking the object that died. A
	/// pick with one side null counts as a loss, as does a different object.
	/// </summary>
	public void OnResult()
	{
		if (this.chosedObject == null && this.dieObject == null)
		{
			base.StartCoroutine(this.EnResult(true));
			return;
		}
		if (this.chosedObject == null || this.dieObject == null)
		{
			base.StartCoroutine(this.EnResult(false));
			return;
		}
		if (this.chosedObject == this.dieObject)
		{
			base.StartCoroutine(this.EnResult(true));
			return;
		}
		base.StartCoroutine(this.EnResult(false));
	}

	/// <summary>
	/// Practice mode shows only the third child with "Perfect !" or "Failed !" and changes no combo
	/// or coins. Otherwise, a win raises the static combo, animates it, saves a new best and awards
	/// keyACount keys, while a loss costs 5 coins and resets combo to 0.
	/// </summary>
	public IEnumerator EnResult(bool isTrue)
	{
		if (AdmodADS.instance && AdmodADS.instance.showbanerOnPlaying)
		{
			AdmodADS.instance.ShowBaner();
		}
		this.bntFall.SetActive(false);
		this.bntWin.SetActive(false);
		this.panelResult.SetActive(true);
		this.UpdatValue();
		if (isTrue)
		{
			SoundManager.instance.win.Play();
		}
		else
		{
			SoundManager.instance.lost.Play();
		}
		if (Managerlv.instance.isPractice)
		{
			this.panelResult.transform.GetChild(0).gameObject.SetActive(false);
			this.panelResult.transform.GetChild(1).gameObject.SetActive(false);
			this.panelResult.transform.GetChild(2).gameObject.SetActive(true);
			this.heart.SetActive(false);
			if (isTrue)
			{
				this.panelResult.transform.GetChild(2).transform.GetChild(0).GetComponent<Text>().text = "Perfect !";
			}
			else
			{
				this.panelResult.transform.GetChild(2).transform.GetChild(0).GetComponent<Text>().text = "Failed !";
			}
		}
		else
		{
			this.panelResult.transform.GetChild(2).gameObject.SetActive(false);
			if (isTrue)
			{
				Uimanager.combo++;
				this.txtMaxCombo.text = "Best combo: " + PlayerPrefs.GetInt("MAX_COMBO" + this.keyMod).ToString();
				GameObject txtCombo = this.panelResult.transform.GetChild(0).transform.GetChild(1).gameObject;
				this.panelResult.transform.GetChild(0).gameObject.SetActive(true);
				this.panelResult.transform.GetChild(1).gameObject.SetActive(false);
				txtCombo.GetComponent<Text>().text = "X " + 0.ToString();
				// Each step pulses the text with five +0.1 steps and five −0.1 steps, so the scale
				// returns to where it started.
				int i;
				if (Uimanager.combo <= 5)
				{
					for (i = 1; i <= Uimanager.combo; i++)
					{
						SoundManager.instance.OnCombo();
						yield return new WaitForSeconds(0.02f);
						for (int j = 0; j < 10; j++)
						{
							yield return new WaitForSeconds(0.001f);
							if (j < 5)
							{
								txtCombo.transform.localScale += new Vector3(0.1f, 0.1f, 0.1f);
							}
							else
							{
								txtCombo.transform.localScale -= new Vector3(0.1f, 0.1f, 0.1f);
							}
						}
						txtCombo.GetComponent<Text>().text = "X " + i.ToString();
					}
				}
				else
				{
					// Above 5, the counter makes five jumps of combo/5, using integer division,
					// starting from that value. For combo 13, dem is 2 and the display reads 4, 6,
					// 8, 10 and 12, then the final assignment below sets it to 13.
					float dem = (float)(Uimanager.combo / 5);
					float demShow = dem;
					for (i = 1; i <= 5; i++)
					{
						SoundManager.instance.OnCombo();
						yield return new WaitForSeconds(0.02f);
						for (int j = 0; j < 10; j++)
						{
							yield return new WaitForSeconds(0.001f);
							if (j < 5)
							{
								txtCombo.transform.localScale += new Vector3(0.1f, 0.1f, 0.1f);
							}
							else
							{
								txtCombo.transform.localScale -= new Vector3(0.1f, 0.1f, 0.1f);
							}
						}
						demShow += dem;
						txtCombo.GetComponent<Text>().text = "X " + ((int)demShow).ToString();
					}
				}
				// The best combo is kept per mode, since keyMod is part of the key. A new best is
				// submitted to the story or domino leaderboard.
				if (Uimanager.combo > PlayerPrefs.GetInt("MAX_COMBO" + this.keyMod))
				{
					PlayerPrefs.SetInt("MAX_COMBO" + this.keyMod, Uimanager.combo);
					PlayerPrefs.Save();
					this.txtMaxCombo.text = "New Best combo: " + PlayerPrefs.GetInt("MAX_COMBO" + this.keyMod).ToString();
					if (AdmodADS.instance && Managerlv.instance.AdModStyle == Mod.story)
					{
						AdmodADS.instance.GetComponent<LeaderboardController>().SubmitStory(Uimanager.combo);
					}
					else if (AdmodADS.instance && Managerlv.instance.AdModStyle == Mod.domino)
					{
						AdmodADS.instance.GetComponent<LeaderboardController>().SubmitDomino(Uimanager.combo);
					}
					for (i = 1; i <= 2; i++)
					{
						yield return new WaitForSeconds(0.05f);
						for (int j = 0; j < 10; j++)
						{
							yield return new WaitForSeconds(0.0005f);
							if (j < 5)
							{
								this.txtMaxCombo.transform.localScale += new Vector3(0.1f, 0.1f, 0.1f);
							}
							else
							{
								this.txtMaxCombo.transform.localScale -= new Vector3(0.1f, 0.1f, 0.1f);
							}
						}
					}
					// The scale is reset to 1 to undo any drift from the pulse steps.
					this.txtMaxCombo.transform.localScale = new Vector3(1f, 1f, 1f);
				}
				txtCombo.GetComponent<Text>().text = "X " + Uimanager.combo.ToString();
				base.StartCoroutine(this.AddKeyEff(this.keyACount));
			}
			else
			{
				base.StartCoroutine(this.OnAddCoins(-5));
				Uimanager.combo = 0;
				this.panelResult.transform.GetChild(0).gameObject.SetActive(false);
				this.panelResult.transform.GetChild(1).gameObject.SetActive(true);
			}
		}
		// The fail-side button appears after 0.2 s and the win-side button after another 3 s.
		yield return new WaitForSeconds(0.2f);
		this.bntFall.SetActive(true);
		yield return new WaitForSeconds(3f);
		this.bntFall.SetActive(true);
		this.bntWin.SetActive(true);
		yield return null;
	}

	/// <summary>
	/// Counts the key label down from countKey and spawns one flying key per step, each aimed at
	/// the coin text. AddKeyEffEnd is the public routine that adds one coin per call with a short
	/// pulse of the coin text.
	/// </summary>
	private IEnumerator AddKeyEff(int countKey)
	{
		this.key.gameObject.GetComponent<Animator>().enabled = true;
		yield return new WaitForSeconds(1f);
		for (int i = 0; i < countKey; i++)
		{
			yield return new WaitForSeconds(0.05f);
			this.key.transform.GetChild(2).GetComponent<Text>().text = (countKey - (i + 1)).ToString();
			GameObject keyMake = UnityEngine.Object.Instantiate<GameObject>(this.keyMove, this.key.transform.position, Quaternion.identity);
			keyMake.AddComponent<Keys>();
			keyMake.GetComponent<Keys>().taget = this.txtCoins.transform.GetChild(2);
		}
		yield return new WaitForSeconds(1f);
		this.key.gameObject.SetActive(false);
		yield break;
	}

	public IEnumerator AddKeyEffEnd()
	{
		int dem = 0;
		while (dem < 10)
		{
			yield return new WaitForSeconds(0.01f);
			if (dem < 5)
			{
				this.txtCoins.transform.GetChild(2).localScale += new Vector3(0.01f, 0.01f, 0f);
			}
			else
			{
				this.txtCoins.transform.GetChild(2).localScale -= new Vector3(0.01f, 0.01f, 0f);
			}
			int num = dem;
			dem = num + 1;
		}
		this.txtCoins.transform.GetChild(2).localScale = new Vector3(1f, 1f, 1f);
		PlayerPrefs.SetInt("COIN", PlayerPrefs.GetInt("COIN") + 1);
		PlayerPrefs.Save();
		this.txtCoins.transform.GetChild(2).GetComponent<Text>().text = PlayerPrefs.GetInt("COIN").ToString();
		yield break;
	}

	/// <summary>
	/// Adds value to COIN and clamps the total at 0, so a −5 loss with 3 coins leaves 0. A gain
	/// plays the key animation. A loss adds a Rigidbody2D to the key, so physics drops it.
	/// </summary>
	private IEnumerator OnAddCoins(int value)
	{
		PlayerPrefs.SetInt("COIN", PlayerPrefs.GetInt("COIN") + value);
		PlayerPrefs.Save();
		if (PlayerPrefs.GetInt("COIN") < 0)
		{
			PlayerPrefs.SetInt("COIN", 0);
			PlayerPrefs.Save();
		}
		if (value >= 0)
		{
			this.key.gameObject.GetComponent<Animator>().enabled = true;
			yield return new WaitForSeconds(1.5f);
		}
		else
		{
			this.key.gameObject.AddComponent<Rigidbody2D>();
		}
		this.txtCoins.gameObject.transform.GetChild(1).gameObject.SetActive(true);
		// A negative value already carries its minus sign from ToString, so only gains get a "+".
		this.txtCoins.gameObject.transform.GetChild(1).GetComponent<Text>().text = ((value >= 0) ? "+" : string.Empty) + value.ToString();
		this.txtCoins.gameObject.transform.GetChild(1).GetComponent<Text>().color = ((value >= 0) ? Color.green : Color.red);
		// The text shrinks in 10 steps of 0.03 and grows back in 10 more, for no net change, and
		// the new total is shown at the end.
		for (int i = 0; i < 20; i++)
		{
			yield return new WaitForSeconds(0.005f);
			if (i < 10)
			{
				this.txtCoins.gameObject.transform.GetChild(2).gameObject.transform.localScale -= new Vector3(0.03f, 0.03f, 0.03f);
			}
			else
			{
				this.txtCoins.gameObject.transform.GetChild(2).gameObject.transform.localScale += new Vector3(0.03f, 0.03f, 0.03f);
			}
		}
		this.txtCoins.transform.GetChild(2).GetComponent<Text>().text = PlayerPrefs.GetInt("COIN").ToString();
		// The gain/loss label slides 40 × 0.02 = 0.8 units right before it hides.
		for (int i = 0; i < 40; i++)
		{
			yield return new WaitForSeconds(0.02f);
			this.txtCoins.gameObject.transform.GetChild(1).transform.Translate(0.02f, 0f, 0f);
		}
		yield return new WaitForSeconds(0.2f);
		this.txtCoins.gameObject.transform.GetChild(1).gameObject.SetActive(false);
		yield break;
	}

	public void OnOnCompleteStartStory()
	{
		// isChoose must be true before DelayEffctDelay's check after its first wait, or the
		// highlight cycle is skipped.
		this.isChoose = true;
		base.StartCoroutine(this.DelayEffctDelay());
		base.StartCoroutine(this.OnCompleteStart());
	}

	/// <summary>
	/// The reward starts at 10 and drops by 1 every 1 s in story mode, or every 1.5 s in other
	/// modes, after a 2.5 s or 3.5 s head start, down to 0. The time scale is forced to 1 so that
	/// an earlier Skip does not speed it up, then restored unless a Skip has changed it since.
	/// </summary>
	public IEnumerator OnCompleteStart()
	{
		this.key.SetActive(true);
		this.keyACount = 10;
		this.key.transform.GetChild(2).GetComponent<Text>().text = "+" + this.keyACount.ToString();
		float timeC = Time.timeScale;
		Time.timeScale = 1f;
		if (Managerlv.instance.AdModStyle == Mod.story)
		{
			yield return new WaitForSeconds(2.5f);
		}
		else
		{
			yield return new WaitForSeconds(3.5f);
		}
		for (int i = 0; i < 10; i++)
		{
			// exitDelay is checked both before and after each wait, so a start pressed mid-wait
			// stops the decrement. For example, a story start at 5.7 s sees drops at 3.5, 4.5 and
			// 5.5 s, leaving 7.
			if (this.exitDelay)
			{
				break;
			}
			if (Managerlv.instance.AdModStyle == Mod.story)
			{
				yield return new WaitForSeconds(1f);
			}
			else
			{
				yield return new WaitForSeconds(1.5f);
			}
			if (this.exitDelay)
			{
				break;
			}
			this.keyACount--;
			this.key.transform.GetChild(2).GetComponent<Text>().text = "+" + this.keyACount.ToString();
		}
		// The old scale is restored only if nothing changed it to another value during the
		// countdown.
		if (Time.timeScale == 1f)
		{
			Time.timeScale = timeC;
		}
		yield break;
	}

	public void OnReplay()
	{
		if (AdmodADS.instance)
		{
			AdmodADS.instance.Hidebaner();
		}
		// Each replay resets HEART to 2.
		PlayerPrefs.SetInt("HEART", 2);
		Mod adModStyle = Managerlv.instance.AdModStyle;
		if (adModStyle != Mod.story)
		{
			if (adModStyle != Mod.troll)
			{
				if (adModStyle == Mod.domino)
				{
					int k;
					// First play takes lvStory[0], the next level in the fixed order, since
					// CheckSame has already removed the current one. Otherwise a random level is
					// picked; Random.Range with ints excludes the upper bound.
					if (this.isNew)
					{
						k = Uimanager.lvStory[0];
					}
					else
					{
						if (Uimanager.lvStory.Count == 0)
						{
							this.AddLevelAgain();
						}
						k = Uimanager.lvStory[UnityEngine.Random.Range(0, Uimanager.lvStory.Count)];
					}
					SceneManager.LoadScene("Level" + k.ToString());
				}
			}
			else
			{
				Uimanager.lvStory.Clear();
				// Troll candidates come from levels 1 to 11, skipping the current ValueLevel. The
				// list is rebuilt on every replay.
				for (int j = 0; j < 11; j++)
				{
					if (Managerlv.instance.ValueLevel != j + 1)
					{
						Uimanager.lvStory.Add(j + 1);
					}
				}
				int l;
				if (this.isNew)
				{
					// First play takes level 1, or level 2 when the current level is 1.
					l = Uimanager.lvStory[0];
				}
				else
				{
					l = Uimanager.lvStory[UnityEngine.Random.Range(0, Uimanager.lvStory.Count)];
				}
				SceneManager.LoadScene("TrollLv" + l.ToString());
			}
		}
		else
		{
			int i;
			if (this.isNew)
			{
				i = Uimanager.lvStory[0];
			}
			else
			{
				if (Uimanager.lvStory.Count == 0)
				{
					this.AddLevelAgain();
				}
				i = Uimanager.lvStory[UnityEngine.Random.Range(0, Uimanager.lvStory.Count)];
			}
			SceneManager.LoadScene("StoryLv" + i.ToString());
		}
	}

	/// <summary>
	/// Skipping costs 5 coins. With fewer, the shop opens instead and nothing is deducted.
	/// </summary>
	public void OnNeckLevel()
	{
		if (PlayerPrefs.GetInt("COIN") >= 5)
		{
			PlayerPrefs.SetInt("COIN", PlayerPrefs.GetInt("COIN") - 5);
			PlayerPrefs.Save();
			this.UpdatValue();
			this.OnNext();
		}
		else
		{
			this.shop.SetActive(true);
		}
	}

	/// <summary>
	/// The level choice follows the same rules as OnReplay, while troll mode hands off to OnReplay
	/// entirely.
	/// </summary>
	public void OnNext()
	{
		Adunion4Unity.Instance.ShowFullScreenAd("13");
		if (Managerlv.instance.AdModStyle == Mod.story)
		{
			int k;
			if (this.isNew)
			{
				k = Uimanager.lvStory[0];
			}
			else if (Uimanager.lvStory.Count != 0)
			{
				k = Uimanager.lvStory[UnityEngine.Random.Range(0, Uimanager.lvStory.Count)];
			}
			else
			{
				this.AddLevelAgain();
				k = Uimanager.lvStory[UnityEngine.Random.Range(0, Uimanager.lvStory.Count)];
			}
			SceneManager.LoadScene("StoryLv" + k.ToString());
		}
		else if (Managerlv.instance.AdModStyle == Mod.domino)
		{
			int j;
			if (this.isNew)
			{
				j = Uimanager.lvStory[0];
			}
			else if (Uimanager.lvStory.Count != 0)
			{
				j = Uimanager.lvStory[UnityEngine.Random.Range(0, Uimanager.lvStory.Count)];
			}
			else
			{
				this.AddLevelAgain();
				j = Uimanager.lvStory[UnityEngine.Random.Range(0, Uimanager.lvStory.Count)];
			}
			SceneManager.LoadScene("Level" + j.ToString());
		}
		else if (Managerlv.instance.AdModStyle == Mod.troll)
		{
			this.OnReplay();
		}
	}

	public void OnNextADS()
	{
	}

	public void OnRating()
	{
	}

	public IEnumerator OnHowToPlay()
	{
		this.howPlay.SetActive(true);
		this.howPlay.transform.GetChild(0).GetComponent<Text>().text = "Watch the story.";
		yield return new WaitForSeconds(5f);
		this.howPlay.SetActive(false);
		yield break;
	}

	/// <summary>
	/// Reloads the current level's scene for domino and story. Troll has no branch, so the call
	/// does nothing there.
	/// </summary>
	public void ReplayPratice()
	{
		if (Managerlv.instance.AdModStyle == Mod.domino)
		{
			SceneManager.LoadScene("Level" + Managerlv.instance.ValueLevel.ToString());
		}
		else if (Managerlv.instance.AdModStyle == Mod.story)
		{
			SceneManager.LoadScene("StoryLv" + Managerlv.instance.ValueLevel.ToString());
		}
	}

	/// <summary>
	/// A full-screen ad shows only when the scale is exactly 1, so not while paused or skipped.
	/// Either argument resets the scale to 0 or 1, which cancels a Skip.
	/// </summary>
	public void Pause(bool pause)
	{
		if (Time.timeScale == 1f)
		{
			Adunion4Unity.Instance.ShowFullScreenAd("11");
		}
		float timeScale;
		if (pause)
		{
			timeScale = 0f;
		}
		else
		{
			timeScale = 1f;
		}
		Time.timeScale = timeScale;
	}

	public void OnShare()
	{
		MainMenuShare.instance.OnClickShare();
	}

	public void ADStime(bool isTime)
	{
		Time.timeScale = ((!isTime) ? 0 : 1);
	}

	public void OpenShop()
	{
		if (Purchaser.instance)
		{
			Adunion4Unity.Instance.ShowFullScreenAd("10");
			Purchaser.instance.gameObject.transform.GetChild(0).gameObject.SetActive(true);
			Purchaser.instance.gameObject.transform.GetChild(0).GetChild(0).gameObject.SetActive(true);
			Purchaser.instance.OnValueUpdat();
		}
	}

	public void BuyRemoveADS()
	{
		if (Purchaser.instance)
		{
			Purchaser.instance.BuyNonConsumable();
		}
	}

	/// <summary>
	/// Shows child 2 of the shop panel. Set 1 shows its first child and set 2 its second. Any other
	/// value leaves those children as they were.
	/// </summary>
	public void ShopSetting(int set)
	{
		this.shopSet = Purchaser.instance.gameObject.transform.GetChild(0).GetChild(0).gameObject;
		this.shopSet.transform.GetChild(2).gameObject.SetActive(true);
		if (set == 1)
		{
			this.shopSet.transform.GetChild(2).GetChild(0).gameObject.SetActive(true);
			this.shopSet.transform.GetChild(2).GetChild(1).gameObject.SetActive(false);
		}
		if (set == 2)
		{
			this.shopSet.transform.GetChild(2).GetChild(0).gameObject.SetActive(false);
			this.shopSet.transform.GetChild(2).GetChild(1).gameObject.SetActive(true);
		}
	}

	/// <summary>
	/// Coins are added with no clamp, so a negative amount can push COIN below 0.
	/// </summary>
	public void AddKey(int coins)
	{
		PlayerPrefs.SetInt("COIN", PlayerPrefs.GetInt("COIN") + coins);
		PlayerPrefs.Save();
		this.UpdatValue();
	}

	public void WatchADStoNext()
	{
		UnityAds.instance.NextLevel();
	}

	/// <summary>
	/// Every 0.06 s, this scans all child texts for an exact "Who die first ?" and lowers each
	/// match by 1 unit in domino mode or 0.75 otherwise. It stops after the first pass that finds
	/// one, and since flag is never reset, the move happens once per instance.
	/// </summary>
	private IEnumerator CheckText()
	{
		for (;;)
		{
			yield return new WaitForSeconds(0.06f);
	
			foreach(var text in base.GetComponentsInChildren<Text>())
			{
				if(text.text.Equals("Who die first ?"))
				{
					if(Managerlv.instance.AdModStyle == Mod.domino)
					{
						var pointX = text.GetComponent<RectTransform>().transform.position;
						text.GetComponent<RectTransform>().position = new Vector3(pointX.x,pointX.y-1f,pointX.z);
						this.flag = 1;
					}
					else
					{
						var pointX = text.GetComponent<RectTransform>().transform.position;	
						text.GetComponent<RectTransform>().position = new Vector3(pointX.x,pointX.y-0.75f,pointX.z);
						this.flag = 1;
					}
				}
			}
			
			if(this.flag != 0)
			{
				break;
			}
		}
		yield break;
	}

	public GameObject panelResult;

	public GameObject playBtn;

	public GameObject skipBtn;

	public static Uimanager instance;

	public GameObject chosedObject;

	public GameObject dieObject;

	public List<GameObject> lisUiChoose;

	public GameObject notSeleted;

	/// <summary>
	/// While true, DelayEffctDelay runs its highlight cycle. OnClickStart clears it.
	/// </summary>
	public bool isChoose = true;

	/// <summary>
	/// Delay in scaled seconds from dieObject being set to OnResult.
	/// </summary>
	public float timedelay = 7f;

	public GameObject mainmenuPanel;

	/// <summary>
	/// Static so a win streak carries across level loads. It resets on a loss or on return to the
	/// main menu.
	/// </summary>
	public static int combo;

	public int maxcombo;

	public GameObject sound;

	public GameObject txtCoins;

	public Text txtMaxCombo;

	/// <summary>
	/// Prefix for the per-mode queue slots (keyMod+index) and the best-combo key.
	/// </summary>
	private string keyMod = string.Empty;

	public GameObject heart;

	private string Data = string.Empty;

	private bool isPractice;

	private bool callResult = true;

	/// <summary>
	/// Queue of levels left in the current round. Static, so it outlives scene loads until cleared.
	/// </summary>
	public static List<int> lvStory = new List<int>();

	public GameObject key;

	public GameObject shop;

	/// <summary>
	/// Reward counted down by OnCompleteStart from 10 and paid out as keys on a win.
	/// </summary>
	public int keyACount;

	public GameObject showStoryInfo;

	/// <summary>
	/// isNew holds whether this is the mode's first play, while isnew holds the PlayerPrefs key
	/// that flag is read from and cleared through.
	/// </summary>
	public bool isNew;

	private string isnew;

	/// <summary>
	/// Number of levels in the mode: 60 for story, 40 for domino, 0 for troll.
	/// </summary>
	private int maxLv;

	public GameObject btnAds;

	public GameObject btnAdsFalse;

	public GameObject btnAdsNeck;

	public GameObject btnAdsWatch;

	public GameObject panelAds;

	private GameObject makeDeth;

	public GameObject dieth;

	/// <summary>
	/// When set, the current highlight pass in DelayEffctDelay ends early.
	/// </summary>
	public bool isStopDiethEffct;

	public GameObject bntFall;

	public GameObject bntWin;

	public GameObject bntFallReplay;

	public GameObject keyMove;

	/// <summary>
	/// Set by OnClickStart to end the reward countdown.
	/// </summary>
	private bool exitDelay;

	public int checkValueLevel;

	public static List<int> levesave = new List<int>();

	public static List<int> levelToPlay = new List<int>();

	public GameObject howPlay;

	public GameObject shopSet;

	private int flag;

	/// <summary>
	/// Home button position from the result panel, used to place Shop below it.
	/// </summary>
	private Vector3 shopPosition;
}
