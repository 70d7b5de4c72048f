/*
 * Opens, shows, hides and destroys UI panels under a parent transform found in the scene, loading
 * each panel's "<name>_uipkg" resource asynchronously and instantiating it with a LuaBehaviour.
 * The name list openListPanel records panels that should be open once their load finishes. When
 * the load completes, StartCreatePanel leaves the panel active only if its name is still in that
 * list, so a close or hide during loading leaves it inactive. Panels named in EffectList get a
 * scale tween on open and close, copied from template TweenScale components. ClosePanel then
 * destroys them after a delay through a coroutine kept in closingPanels, which CreatePanel cancels
 * if the panel is reopened first.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using LuaInterface;

namespace LuaFramework
{
	public class PanelManager : Manager
	{
		/// <summary>
		/// Cached by the Parent property; stays null until the scene object is found.
		/// </summary>
		private Transform parent;

		/// <summary>
		/// Template for the opening scale tween: the tweenGroup 0 component on normalUIEffect.
		/// </summary>
		private TweenScale normalUIScaleOpen;

		/// <summary>
		/// Template for the closing scale tween: the tweenGroup 1 component on normalUIEffect.
		/// </summary>
		private TweenScale normalUIScaleClose;

		/// <summary>
		/// Names whose loads should end with an active panel; CreatePanel adds one entry per load
		/// request, and each Remove takes out only the first match.
		/// </summary>
		private List<string> openListPanel;

		/// <summary>
		/// Pending delayed destroys started by ClosePanel, by panel name.
		/// </summary>
		private Dictionary<string, Coroutine> closingPanels = new Dictionary<string, Coroutine>();

		/// <summary>
		/// Panels that play the template scale tween when opened by StartCreatePanel and closed by
		/// ClosePanel.
		/// </summary>
		private List<string> EffectList;
		public PanelManager()
		{
			this.openListPanel = new List<string>();
			List<string> list = new List<string>();
			list.Add("AbilityNoteUI");
			list.Add("ArenaCombatResultsUI");
			list.Add("ArenaHeroInfoUI");
			list.Add("ArenaRankUI");
			list.Add("ArenaRecordUI");
			list.Add("ArenaRuleUI");
			list.Add("AutographUI");
			list.Add("BattleDataUI");
			list.Add("BattlePauseUI");
			list.Add("BattleSetModel");
			list.Add("BossStageCreateRoomUI");
			list.Add("BossStageInfoUI");
			list.Add("BossStageUI");
			list.Add("BuyArenaChallengeTimesUI");
			list.Add("BuyItemUI");
			list.Add("EmailDetailUI");
			list.Add("EmailDetailUI");
			list.Add("EmailUI");
			list.Add("EquipdetailinfomationUI");
			list.Add("GetIntelligenceUI");
			list.Add("GetItemPopUI");
			list.Add("HeroAttInfoUI");
			list.Add("HeroInfoUI");
			list.Add("HeroStoryUI");
			list.Add("JingjichangFightUI");
			list.Add("LearnIntelligenceUI");
			list.Add("MainLinePlotUI");
			list.Add("MapRewardUI");
			list.Add("MessageBoxUI");
			list.Add("NpcSay");
			list.Add("SelectHeadUI");
			list.Add("SettingUI");
			list.Add("ShowLootItemUI");
			list.Add("SpecialequipmentforgingUI");
			list.Add("SpecialequipmentgettingUI");
			list.Add("StageInfoUI");
			list.Add("StageMapUI");
			list.Add("SupplementPyValueUI");
			list.Add("SwitchequipUI");
			list.Add("SystemSettingUI");
			list.Add("TalkUI");
			list.Add("WeChatUI");
			list.Add("ObtainsourceUI");
			list.Add("OpenSceneMapUI");
			list.Add("FieldRuleUI");
			list.Add("OpenSceneRecoveryofbloodUI");
			list.Add("RedName");
			list.Add("ResurrectionUI");
			list.Add("LibraryEquipmentDetail");
			list.Add("SkillCultivationUI");
			list.Add("SkillUpgradeUI");
			list.Add("OpenScenePlayerInfoUI");
			list.Add("OpenSceneChangeLineUI");
			list.Add("ClearRedNameUI");
			list.Add("TipsUI");
			list.Add("MakeChipUI");
			list.Add("ChoiceChipUI");
			list.Add("PleaseChoiceCardRuleUI");
			list.Add("ChipintensifyUI");
			list.Add("ChipOffUI");
			list.Add("BadgeUI");
			list.Add("BadgeupgradeUI");
			list.Add("LibraryAbilityNoteUI");
			list.Add("ActivityUI");
			list.Add("FirstRechargeUI");
			list.Add("NewFuncOpenUI");
			list.Add("ArenaHighGetUI");
			list.Add("RankUI");
			list.Add("ProfessionSkillRuleUI");
			list.Add("ProfessionAbilityRuleUI");
			list.Add("ProfessionChipRuleUI");
			list.Add("ClimpTowerRuleUI");
			list.Add("ClimpTowerAttAddUI");
			list.Add("ClimpTowerRankUI");
			list.Add("ClimpTowerChoiceDifficultyUI");
			list.Add("ClimpTowerOneChestUI");
			list.Add("StealShowUI");
			list.Add("AssassinDiscussUI");
			list.Add("AwardPreviewUI");
			list.Add("WelfareGiftBagUI");
			list.Add("StageInfoRankUI");
			list.Add("ThiefProfessionTipUI");
			list.Add("PreopenUI");
			list.Add("MysteryMerchantUI");
			list.Add("GuildManagerMoneyUI");
			list.Add("HonoraryTitleAttributeUI");
			list.Add("ExpeditonRuleUI");
			list.Add("ExpeditonDetailUI");
			list.Add("ExpeditonPreviewUI");
			list.Add("ExpeditonFightUI");
			list.Add("ExpeditonBusinessmanUI");
			list.Add("ExpeditonDoctorFinishUI");
			list.Add("ExpeditonDoctorUI");
			list.Add("SubRegisterUI");
			list.Add("RegisterPromoteUI");
			list.Add("FieldBossUI");
			this.EffectList = list;
		}
		/// <summary>
		/// Looks up the parent and both tween templates lazily. While UIParent is missing, the
		/// lookup repeats on every access. If several components share a tweenGroup, the last one
		/// wins.
		/// </summary>
		private Transform Parent
		{
			get
			{
				if (this.parent == null)
				{
					GameObject gameObject = GameObject.Find("UIRoot_uipkg/Camera/UIParent");
					if (gameObject != null)
					{
						this.parent = gameObject.transform;
					}

					GameObject effectTemplateObj = GameObject.Find("UIRoot_uipkg/Camera/normalUIEffect");
					TweenScale[] components = effectTemplateObj.GetComponents<TweenScale>();
					for (int i = 0; i < components.Length; i++)
					{
						if (components[i].tweenGroup == 0)
						{
							this.normalUIScaleOpen = components[i];
						}
						if (components[i].tweenGroup == 1)
						{
							this.normalUIScaleClose = components[i];
						}
					}
					if (this.normalUIScaleOpen == null)
					{
						UnityEngine.Debug.LogError("PanelManager normalUIScale ==null ");
					}
				}
				return this.parent;
			}
		}
		/// <summary>
		/// An existing child is reused and reactivated right away. Otherwise the name is marked as
		/// wanted and the resource is loaded, after which StartCreatePanel builds the panel.
		/// Exceptions from activation or the callback are logged, not rethrown.
		/// </summary>
		public void CreatePanel(string name, LuaFunction func = null)
		{
			Transform transform = this.Parent.FindChild(name);
			if (transform != null)
			{
				Coroutine pendingDestroy;
				if (this.closingPanels.TryGetValue(name, out pendingDestroy))
				{
					// Stopping the pending destroyDelay keeps a panel reopened during its close
					// tween from being destroyed moments later.
					base.StopCoroutine(pendingDestroy);
					this.closingPanels.Remove(name);
					// The close tween is wound back and stopped, so the panel shows at full scale.
					TweenScale closing = transform.GetComponent<TweenScale>();
					closing.ResetToBeginning();
					closing.enabled = false;
				}
				try
				{
					transform.gameObject.SetActive(true);
					if (func != null)
					{
						func.Call();
					}
				}
				catch(Exception ex)
				{
					Debug.LogError(ex);
				}
				return;
			}
			string resourceName = name + "_uipkg";
			// Added before loading starts, so a ClosePanel or HidePanel issued during the load
			// removes it and the finished panel comes up inactive.
			this.openListPanel.Add(name);
			Singleton<DependResourceManager>.Instance.CreateResource(resourceName, delegate
			{
				GameObject gameObject = Singleton<ResourceManager>.Instance.GetResource(resourceName) as GameObject;
				if (null != gameObject)
				{
					base.StartCoroutine(this.StartCreatePanel(name, gameObject, func));
				}
			});
		}
		/// <summary>
		/// Tip panels live under UITips and are not tracked in openListPanel, and they get no
		/// tween. When the panel already exists, only func runs; the panel is not activated.
		/// </summary>
		public void CreateTipPanel(string name, LuaFunction func = null)
		{
			GameObject newParnt = GameObject.Find("UIRoot_uipkg/Camera/UITips");
			Transform transform = newParnt.transform.FindChild(name);
			if (transform != null)
			{
				if (func != null)
				{
					func.Call();
				}
			}
			else
			{
				string resourceName = name + "_uipkg";
				Singleton<DependResourceManager>.Instance.CreateResource(resourceName, delegate
				{
					GameObject prefab = Singleton<ResourceManager>.Instance.GetResource(resourceName) as GameObject;
					if (null != prefab)
					{
						// Checked again because another request may have created the panel while
						// this one was loading; in that case func is not called.
						if (newParnt.transform.FindChild(name) != null)
						{
							this.ShowPanel(name);
						}
						else
						{
							GameObject panel = UnityEngine.Object.Instantiate(prefab) as GameObject;
							panel.name = name;
							panel.layer = LayerMask.NameToLayer("UI");
							panel.transform.parent = newParnt.transform;
							panel.transform.localScale = Vector3.one;
							panel.transform.localPosition = Vector3.zero;
							panel.AddComponent<LuaBehaviour>().OnInit();
							if (func != null)
							{
								func.Call();
							}
						}
					}
				});
			}
		}
		/// <summary>
		/// The object is searched for by name anywhere in the scene. A newly created one is left
		/// unparented, keeping its name so the next GameObject.Find can locate it.
		/// </summary>
		public void CreateCameraRender(string name, LuaFunction func = null)
		{
			GameObject gameObject = GameObject.Find(name);
			if (gameObject != null)
			{
				gameObject.SetActive(true);
				if (func != null)
				{
					func.Call();
				}
			}
			else
			{
				string resourceName = name + "_uipkg";
				Singleton<DependResourceManager>.Instance.CreateResource(resourceName, delegate
				{
					GameObject prefab = Singleton<ResourceManager>.Instance.GetResource(resourceName) as GameObject;
					if (null != prefab)
					{
						if (this.Parent.FindChild(name) != null)
						{
							this.ShowPanel(name);
						}
						else
						{
							GameObject panel = UnityEngine.Object.Instantiate(prefab) as GameObject;
							panel.name = name;
							panel.transform.localScale = Vector3.one;
							panel.AddComponent<LuaBehaviour>().OnInit();
							if (func != null)
							{
								func.Call();
							}
						}
					}
				});
			}
		}
		/// <summary>
		/// Destroys the first object GameObject.Find returns for this name, wherever it sits in the
		/// scene.
		/// </summary>
		public void CloseOther(string name)
		{
			GameObject gameObject = GameObject.Find(name);
			if (gameObject != null)
			{
				UnityEngine.Object.Destroy(gameObject);
			}
		}
		/// <summary>
		/// Runs all its work in the coroutine's first step, then ends. A panel that appeared under
		/// Parent during loading is shown instead of duplicated.
		/// </summary>
		private IEnumerator StartCreatePanel(string name, GameObject prefab, LuaFunction func = null)
		{
			if (this.Parent.FindChild(name) != null)
			{
				this.ShowPanel(name);
				if (func != null)
				{
					func.Call();
				}
			}
			else
			{
				if (prefab == null)
				{

					Debug.LogError("PanelManger StartCreatePanel  name=" + name + "  prefab=null");
				}
				else
				{
					GameObject go = UnityEngine.Object.Instantiate(prefab) as GameObject;
					go.SetActive(true);
					go.name = name;
					go.layer = LayerMask.NameToLayer("UI");
					go.transform.parent = this.Parent;
					go.transform.localScale = Vector3.one;
					go.transform.localPosition = Vector3.zero;
					// func runs before the openListPanel check below, so it runs even for a panel
					// that ends up deactivated.
					go.AddComponent<LuaBehaviour>().OnInit();
					if (func != null)
					{
						func.Call();
					}
					if (this.EffectList.Contains(name) && this.normalUIScaleOpen != null)
					{
						TweenScale tween = go.AddComponent<TweenScale>();
						tween.from = this.normalUIScaleOpen.from;
						// 480/640 is exactly 0.75, so this branch applies only when GetScreenScale
						// returns exactly that value. A panel with PadScaleSize 0.9 then targets
						// (0.9, 0.9, 1) instead of one.
						if (GlobalScripts.GetScreenScale() == 480f / 640f)
						{
							UIScaleSizeForPad scalepad = go.GetComponent<UIScaleSizeForPad>();
							if (scalepad != null)
							{
								tween.to = new Vector3(scalepad.PadScaleSize, scalepad.PadScaleSize, 1f);
							}
							else
							{
								tween.to = Vector3.one;
							}
						}
						else
						{
							tween.to = Vector3.one;
						}
						// Only the start scale, duration and curve come from the template; the
						// target is set above.
						tween.duration = this.normalUIScaleOpen.duration;
						tween.animationCurve = this.normalUIScaleOpen.animationCurve;
						tween.PlayForward();
					}
					else if (GlobalScripts.GetScreenScale() == 480f / 640f)
					{
						UIScaleSizeForPad scalepad = go.GetComponent<UIScaleSizeForPad>();
						if (scalepad != null)
						{
							go.transform.localScale = new Vector3(scalepad.PadScaleSize, scalepad.PadScaleSize, 1f);
						}
					}
					// A missing name means the panel was closed, hidden or cleared while loading,
					// so it is kept but deactivated.
					if (this.openListPanel.Contains(name))
					{
						this.openListPanel.Remove(name);
					}
					else
					{
						go.SetActive(false);
					}
				}
			}
			yield break;
		}
		/// <summary>
		/// Destroys at once with no tween. A destroyDelay still pending for this name later finds
		/// nothing and does nothing.
		/// </summary>
		public void ForceCLosePanel(string name)
		{
			Transform transform = this.Parent.FindChild(name);
			if (this.openListPanel.Contains(name))
			{
				this.openListPanel.Remove(name);
			}
			if (transform != null)
			{
				UnityEngine.Object.Destroy(transform.gameObject);
			}
		}
		/// <summary>
		/// Effect panels play the close tween and are destroyed after it ends. WaitLoadingUI is
		/// only deactivated. Every other panel is destroyed immediately.
		/// </summary>
		public void ClosePanel(string name)
		{
			Transform transform = this.Parent.FindChild(name);
			if (this.openListPanel.Contains(name))
			{
				this.openListPanel.Remove(name);
			}
			if (transform != null && this.EffectList.Contains(name) && this.normalUIScaleClose != null)
			{
				// Reuses the opening tween component added by StartCreatePanel, if any, so a panel
				// holds one TweenScale.
				TweenScale tweenScale = transform.gameObject.GetComponent<TweenScale>();
				if (tweenScale == null)
				{
					tweenScale = transform.gameObject.AddComponent<TweenScale>();
				}
				tweenScale.from = Vector3.one;
				tweenScale.to = this.normalUIScaleClose.to;
				tweenScale.duration = this.normalUIScaleClose.duration;
				tweenScale.animationCurve = this.normalUIScaleClose.animationCurve;
				// Rewinds first so a component that already played its opening tween starts again
				// from full scale.
				tweenScale.ResetToBeginning();
				tweenScale.PlayForward();
				this.HideEffectObj(transform);
				Coroutine pendingDestroy;
				if (this.closingPanels.TryGetValue(name, out pendingDestroy))
				{
					// At most one delayed destroy stays pending per name; a repeated close
					// restarts the timer.
					base.StopCoroutine(pendingDestroy);
				}
				// The extra 0.1 s lets the tween finish first: a 0.3 s tween is destroyed after
				// 0.4 s.
				this.closingPanels[name] = base.StartCoroutine(this.destroyDelay(name, tweenScale.duration + 0.1f));
			}
			else if (name.Equals("WaitLoadingUI") && transform != null)
			{
				transform.gameObject.SetActive(false);
			}
			else if (transform != null)
			{
				UnityEngine.Object.Destroy(transform.gameObject);
			}
		}
		/// <summary>
		/// Walks the hierarchy depth-first. When a child named effectQuality is found, trans itself
		/// (the object holding it) is deactivated, not the child; if the panel root holds it
		/// directly, the whole panel is hidden.
		/// </summary>
		public void HideEffectObj(Transform trans)
		{
			if (trans == null)
			{
				return;
			}
			for (int i = 0; i < trans.childCount; i++)
			{
				if (trans.GetChild(i).name == "effectQuality")
				{
					trans.gameObject.SetActive(false);
				}
				else
				{
					this.HideEffectObj(trans.GetChild(i));
				}
			}
		}
		/// <summary>
		/// Removes its own entry before destroying. The panel is looked up again by name, so one
		/// destroyed meanwhile is skipped.
		/// </summary>
		private IEnumerator destroyDelay(string name, float time)
		{
			yield return new WaitForSeconds(time);
			this.closingPanels.Remove(name);
			Transform panel = this.Parent.FindChild(name);
			if (panel != null)
			{
				UnityEngine.Object.Destroy(panel.gameObject);
			}
			yield break;
		}
		/// <summary>
		/// Deactivates without destroying, and drops the name so a load still in progress finishes
		/// with the panel inactive.
		/// </summary>
		public void HidePanel(string name)
		{
			Transform transform = this.Parent.FindChild(name);
			if (transform != null)
			{
				transform.gameObject.SetActive(false);
			}
			if (this.openListPanel.Contains(name))
			{
				this.openListPanel.Remove(name);
			}
		}
		/// <summary>
		/// Only reactivates an existing child; it neither loads anything nor plays the open tween.
		/// </summary>
		public void ShowPanel(string name)
		{
			Transform transform = this.Parent.FindChild(name);
			if (transform != null)
			{
				transform.gameObject.SetActive(true);
			}
		}
		/// <summary>
		/// ForceGuidUI survives as an inactive child; every other child is destroyed and every
		/// pending load will end inactive.
		/// </summary>
		public void CloseAllPanel()
		{
			this.openListPanel.Clear();
			for (int i = this.Parent.childCount - 1; i >= 0; i--)
			{
				if (this.Parent.GetChild(i).name == "ForceGuidUI")
				{
					this.Parent.GetChild(i).gameObject.SetActive(false);
				}
				else
				{
					UnityEngine.Object.Destroy(this.Parent.GetChild(i).gameObject);
				}
			}
		}
		/// <summary>
		/// Keeps LoadingUI and Loading2UI in place, while ForceGuidUI is hidden and all other
		/// children are destroyed.
		/// </summary>
		public void CloseAllPanelNotLoading()
		{
			for (int i = this.Parent.childCount - 1; i >= 0; i--)
			{
				if (this.Parent.GetChild(i).name == "ForceGuidUI")
				{
					this.Parent.GetChild(i).gameObject.SetActive(false);
				}
				else
				{
					if (this.Parent.GetChild(i).name != "LoadingUI" && this.Parent.GetChild(i).name != "Loading2UI")
					{
						UnityEngine.Object.Destroy(this.Parent.GetChild(i).gameObject);
					}
				}
			}
			// Only the loading panels keep their pending-open entries, one each, however many they
			// had. Any other load in progress will finish inactive.
			bool keepLoadingUI = false;
			bool keepLoading2UI = false;
			if (this.openListPanel.Contains("LoadingUI"))
			{
				keepLoadingUI = true;
			}
			if (this.openListPanel.Contains("Loading2UI"))
			{
				keepLoading2UI = true;
			}
			this.openListPanel.Clear();
			if (keepLoadingUI)
			{
				this.openListPanel.Add("LoadingUI");
			}
			if (keepLoading2UI)
			{
				this.openListPanel.Add("Loading2UI");
			}
		}
		/// <summary>
		/// Uses activeSelf, the panel's own flag, so an inactive Parent does not make this false.
		/// </summary>
		public bool GetPanelState(string panelName)
		{
			Transform transform = this.Parent.FindChild(panelName);
			return transform != null && transform.gameObject.activeSelf;
		}
	}
}
