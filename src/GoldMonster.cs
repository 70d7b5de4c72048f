
/*
 * Defines a gold-carrying monster that wanders at random while idle. Each HP loss drops a share of
 * its gold proportional to the damage, and death drops whatever is left.
 */
using System;

using UnityEngine;

public class GoldMonster : Monster
{
	private int thinkTick;
    public GoldMonster(long _UID, int iMonstetid)
        : base(_UID, iMonstetid)
    {
        UnitType = EUnitType.GoldMonster;
		monsterType = EMonsterType.EMonster_GoldMonster;
    }

	public override void Instance()
	{
		base.Instance ();
		Idle_timemax = 1f;

		// The gold total is fixed when the monster is instanced.
		gold = Singleton<BattleLogic>.Instance.GetGoldMonsterGold ();
	}

	private int gold;
	private int goldPaid;

	public override void updateThink(float fCurrtime)
	{
		base.updateThink (fCurrtime);
		// thinkTick parity makes a new wander decision only on every other think tick.
		if (m_currentAIBeahvior == EAIBehavior.Idle && thinkTick % 2 == 0 && getLifeState () != ELifeState.Move)
		{
			Idle_timemax = BattleFuncion.GetRandom (1, 4);
			Rotation = Quaternion.Euler (new Vector3 (0, BattleFuncion.GetRandom (-180, 180), 0));
			// The target is 4 units ahead; if that is over 10 from tempPosition it steps 4 units
			// back toward tempPosition instead, keeping the wander near it.
			Vector3 pos = RootTrans.TransformPoint (Vector3.forward * 4);
			if (Vector3.Distance (tempPosition, pos) > 10) {
				Vector3 v1 = Vector3.Normalize (tempPosition - pos);
				pos = Position + v1 * 4;
			}


			ChangeAIBehavior (EAIBehavior.Move);
			AIMoveTo (pos);
		}
		thinkTick++;
	}

	public override void OnDie ()
	{
		base.OnDie ();
		int value = gold - goldPaid;
		Singleton<BattleLogic>.Instance.CreateDropGold (value, VBodyPoint.position);
	}

	public override void OnDecHp (int value)
	{
		// Example: gold 1000, MaxHP 500 and 30 damage gives 60 gold; amounts lost to truncation
		// stay in gold minus goldPaid and drop at death.
		int goldShare = (int)(gold * value * 1f / MaxHP);
		goldPaid += goldShare;
		Singleton<BattleLogic>.Instance.CreateDropGold (goldShare, VBodyPoint.position);
	}
}
