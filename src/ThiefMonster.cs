/*
 * Runs a wandering monster that carries a box model and pays out gold as it is hurt. Instance
 * loads the box asynchronously onto the right weapon point, clears skills and sets the gold total.
 * OnDecHp drops a share of that gold for each hit and adds it to goldPaid, and OnDie drops
 * whatever is left. SetThief turns it into a normal monster and removes the box.
 */
using System;
using UnityEngine;
public class ThiefMonster : Monster
{
    /// <summary>
    /// Stays null until the load callback attaches the box, or for good if the bind point or
    /// resource is missing.
    /// </summary>
    GameObject boxObj = null;
    int thinkTick;
    /// <summary>
    /// Total gold this thief holds; goldPaid is the sum already dropped by hits.
    /// </summary>
    int gold;
    int goldPaid;
    string boxmodelStr = "gw016zs_modelpkg";
    public ThiefMonster( long _UID,int iMonstetid) : base( _UID,iMonstetid)
    {
        UnitType = EUnitType.Thief;
        monsterType = EMonsterType.EMonster_Thief;
    }
    public override void Instance() //偷钱
    {
        base.Instance();
        otherResourceList.Add(boxmodelStr);
        Idle_timemax = 1;

        //绑盒子
        Singleton<ResourceManager>.Instance.CreateResource(boxmodelStr, new AssetLoadFinish((int id, System.Object param) =>
        {
            // The bind point is looked up lazily here because the callback may run after Instance
            // returns.
            if (RightWeaponPoint == null)
            {
                RightWeaponPoint = GlobalFunction.FindChild(modelTransform, GlobalVariable.UNIT_R_WEAPON_POINT);
                if (RightWeaponPoint == null)
                {
                    Debug.LogError("初始化武器绑定点错误 right");
                    return;
                }
            }
            GameObject bomObj = Singleton<ResourceManager>.Instance.GetResource(boxmodelStr) as GameObject;
            if (bomObj == null)
            {
                return;
            }
            // The local transform is reset so the box sits exactly on the bind point at its own
            // scale.
            boxObj = GameObject.Instantiate(bomObj) as GameObject;
            boxObj.transform.parent = RightWeaponPoint;
            boxObj.transform.localPosition = Vector3.zero;
            boxObj.transform.localRotation = Quaternion.Euler(Vector3.zero);
            boxObj.transform.localScale = Vector3.one;

        }), null, null);

        //清空怪物技能,这个英雄特征为摸相同面板的数值.如果有技能会就攻击了
        skillBagManger.CleanSkill(); 
        // The gold-monster bonus is added only when the scene config has Type 8 and Sub_type 1.
        gold = Singleton<BattleLogic>.Instance.GetThiefMonsterGold();
		//gold monster
		if(Singleton<BattleLogic>.Instance.sceneConfig.Type == 8 
			&& Singleton<BattleLogic>.Instance.sceneConfig.Sub_type == 1){
			gold += Singleton<BattleLogic>.Instance.GetGoldMonsterGold();
		}
    }
    public override void updateThink(float fCurrtime)
    {
        base.updateThink(fCurrtime);
        // thinkTick is bumped after this test, so an idle, stopped thief picks a new wander target
        // on every other call.
        if (m_currentAIBeahvior == EAIBehavior.Idle && thinkTick % 2 == 0 && getLifeState() != ELifeState.Move)
        {
            Rotation = Quaternion.Euler(new Vector3(0, BattleFuncion.GetRandom(-180, 180), 0));
            Vector3 target = RootTrans.TransformPoint(Vector3.forward * 4);
            // A point more than 10 units from tempPosition is replaced by one 4 units from the
            // current position toward tempPosition. With tempPosition at the origin and the target
            // at (11,0,0), the unit heads 4 units along -x instead.
            if (Vector3.Distance(tempPosition, target) > 10f)
            {
                Vector3 dir = Vector3.Normalize(tempPosition - target);
                target = Position + dir * 4;
            }
            ChangeAIBehavior(EAIBehavior.Move);
            AIMoveTo(target);
        }
        thinkTick ++;
    }
    public override void SetThief() //摸到敌人.换个形象变成怪物.
    {
        monsterType = EMonsterType.EMonster_Normal;
        base.SetThief();
        if (boxObj != null)
        {
            GameObject.Destroy(boxObj);
            boxObj = null;
        }
    }
    public override void OnDie()
    {
        base.OnDie();
        // Paying out only gold minus goldPaid keeps the total drop equal to gold, including
        // amounts lost to truncation in OnDecHp.
        Singleton<BattleLogic>.Instance.CreateDropGold(gold - goldPaid, VBodyPoint.position);
        BattleFuncion.ShowEffect("gw016_die_effectpkg", Position, true, 1f);
    }
    public override void OnDecHp(int value)
    {
        // Each hit drops gold in proportion to the damage, truncated. With gold 1000, MaxHP 500
        // and a 50-point hit, 1000*50/500 gives 100.
        int tempvalue = (int)(gold * value * 1f / MaxHP);
        goldPaid += tempvalue;
        Singleton<BattleLogic>.Instance.CreateDropGold(tempvalue, VBodyPoint.position);
        BattleFuncion.ShowEffect("gw016_die_effectpkg", Position, true, 1f);
    }

}
