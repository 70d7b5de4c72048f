
/*
 * Defines a boss that first runs to the point given by SetRunPos. It waits there until the nearest
 * enemy comes within 5 units, then raises the boss warning and hands control to the normal monster
 * think logic.
 */
using UnityEngine;

public class GunPlayBoss : Monster
{
    private Vector3 runPos;
    /// <summary>
    /// 0 while running to or waiting at runPos, 1 once triggered; nothing sets it back.
    /// </summary>
    private int state;
    public GunPlayBoss(long _UID, int iMonstetid)
        : base(_UID, iMonstetid)
    {
        UnitType = EUnitType.Monster;

        state = 0;
    }

    public void SetRunPos(Vector3 pos)
    {
        runPos = pos;
    }

    public override void updateThink(float fCurrtime)
    {
        if (HP <= 0)
        {
            base.updateThink(fCurrtime);
            return;
        }

        if (state == 0)
        {
            // Being within 1 unit of runPos counts as arrived.
            if (Vector3.Distance(runPos, Position) < 1)
            {
                var target = Singleton<BattleLogic>.Instance.SeekATarget(this, ETargetType.Enemy, ESeeKType.Nearest);
                if (Vector3.Distance(Position, target.Position) < 5)
                {
                    state = 1;

                    Singleton<BattleLogic>.Instance.ProfessionPlayResult = 1;
                    Singleton<GameToLuaInterface>.Instance.ShowBossWarning((int)UID);

                    Singleton<BattleLogic>.Instance.CheckGunPlayBoosSay2();
                }
                else
                {
                    ChangeAIBehavior(EAIBehavior.Idle);
                    return;
                }
            }
            else
            {

                // Until arrival each tick re-issues the move and returns before the base logic, so
                // the boss does not attack on the way.
                AIMoveTo(runPos);
                ChangeAIBehavior(EAIBehavior.contralMove);
                return;
            }
        }

        base.updateThink(fCurrtime);
    }
}
