/*
 * Collects profession skill charges during a boss fight and, while any are queued, casts one of
 * them at random every cd seconds. Init allocates the per-profession count array and must run
 * before AddSkillNum. AddSkillNum queues a type and adds to its count. Update waits out the
 * cooldown and asks GetASkill for a type, spending one charge. It then runs one of three
 * hard-coded effects through BattleLogic, anchored on the first living hero.
 */
using UnityEngine;
using System.Collections.Generic;
/// <summary>
/// Holds a time, a point and a count; the constructor and clear both reset all three to zero.
/// </summary>
public class ClickInfo
{
    public float time;    // 记录时间
    public Vector3 clickPoint = Vector3.zero;          // 记录坐标
    public int m_count;  // 点击次数
    public ClickInfo()
    {
          time = 0;
          clickPoint = Vector3.zero;
          m_count = 0;
    }

    public void clear()
    {
        time = 0.0f;
        clickPoint = Vector3.zero;
        m_count = 0;
    }
}

/// <summary>
/// 用于boss战 播放技能AI
/// </summary>
public class BossPlayProfessionSkillAI: Singleton<BossPlayProfessionSkillAI>
{
    /// <summary>
    /// Pending charges per profession, indexed by the EProfession value cast to int. It is null
    /// until Init, so AddSkillNum before Init throws, and a type of 6 or more is out of range.
    /// </summary>
    int[] skillNum = null;
    /// <summary>
    /// Types in the order they were added. A type added twice appears twice, which doubles its
    /// chance of being picked, and entries are pruned once their count reaches zero.
    /// </summary>
    List<int> skillType = new List<int>();
    /// <summary>
    /// Seconds accumulated toward the next cast; it only grows while skillType is non-empty.
    /// </summary>
    float time = 0;
    int cd = 5;
    public void Init() 
    {
        skillNum = new int[6];
        skillType.Clear();
    }

    public void AddSkillNum(int type,int num) 
    {
        // Thief and Gunner charges are dropped here, so this AI never casts those professions.
        if (type == (int)EProfession.EPro_Thief || type == (int)EProfession.EPro_Gunner) 
        {
            return;
        }
        skillType.Add(type);       
        skillNum[type] += num;
    }

    public void Update()
    {
        if (skillType.Count > 0)
        {
            time += Time.deltaTime;
            // With cd at 5, a skill fires on the first frame after more than 5 seconds have
            // accumulated, and the timer restarts from 0.
            if (time > cd)
            {
                time = 0;

                switch (GetASkill()) 
                {
                      //机械的技能
                    case (int)EProfession.EPro_Machine:
                        {
                            // Only the first living hero in MyHeroList is used: the break at the
                            // end of the body ends the loop after that hero, whether or not an
                            // enemy was in range.
                            for (int h = 0; h < Singleton<BattleLogic>.Instance.MyHeroList.Count; h++)
                            {
                                if (Singleton<BattleLogic>.Instance.MyHeroList[h].isDeath())
                                {
                                    continue;
                                }
                                Unit enemy = Singleton<BattleLogic>.Instance.SeekATarget(Singleton<BattleLogic>.Instance.MyHeroList[h], ETargetType.Enemy, ESeeKType.Nearest);
                                // The nearest enemy must be within 10 units. The machine unit
                                // appears at the enemy's position, and every enemy-faction unit
                                // within 2.5 of that point gets buff 45002003.
                                if (enemy != null && Vector3.Distance(Singleton<BattleLogic>.Instance.MyHeroList[h].Position, enemy.Position) < 10)
                                {
                                    Singleton<BattleLogic>.Instance.AddMachineUnit(Singleton<BattleLogic>.Instance.MyHeroList[h], 5010308, enemy.Position);
                                    List<Unit> units = Singleton<BattleLogic>.Instance.GetFactionUnitInRound(enemy.Position, 2.5f, EFactionType.Faction_enemy);
                                    for (int x = 0; x < units.Count; x++)
                                    {
                                        units[x].buffManager.AddBuff(45002003);
                                    }
                                }                          
                                break;
                            }
                        }
                        break;
                   //刺客的技能
                    case (int)EProfession.EPro_Ninja:
                        {
                            for (int h = 0; h < Singleton<BattleLogic>.Instance.MyHeroList.Count; h++) 
                            {
                                if (Singleton<BattleLogic>.Instance.MyHeroList[h].isDeath()) 
                                {
                                    continue;                                 
                                }
                                Unit enemy = Singleton<BattleLogic>.Instance.SeekATarget(Singleton<BattleLogic>.Instance.MyHeroList[h], ETargetType.Enemy, ESeeKType.Nearest);
                                // Drops map buff 45002002 at the enemy's position when it is
                                // within 10 units of the first living hero.
                                if (enemy != null && Vector3.Distance(Singleton<BattleLogic>.Instance.MyHeroList[h].Position, enemy.Position) < 10)
                                {                                   
                                    Singleton<BattleLogic>.Instance.mapBuffManager.AddBuff(45002002, enemy.Position);
                                }                                
                                break;
                            }
                        }
                        break;
                   //蛮子的技能
                    case (int)EProfession.EPro_Muscle:
                        {                            
                            for (int h = 0; h < Singleton<BattleLogic>.Instance.MyHeroList.Count; h++)
                            {
                                if (Singleton<BattleLogic>.Instance.MyHeroList[h].isDeath())
                                {
                                    continue;
                                }
                                // Gives effects and buff 45002001 to hero-faction units within 2.5
                                // of the first living hero; no enemy is needed for this case.
                                List<Unit> units = Singleton<BattleLogic>.Instance.GetFactionUnitInRound(Singleton<BattleLogic>.Instance.MyHeroList[h].Position, 2.5f, EFactionType.Faction_hero);
                                for (int x = 0; x < units.Count; x++)
                                {
                                    BattleFuncion.ShowEffect("st_005_toubu_effectpkg", units[x].VHeadPoint, true, 3.0f);
                                    BattleFuncion.ShowEffect("st_005_zishen_effectpkg", units[x].VFootPoint, false, 3.0f);
                                    units[x].buffManager.AddBuff(45002001);
                                }
                                break;
                            }
                        }
                        break;
                }
            }
        }    
    }

    void PlaySKill() 
    {
    
    }

    /// <summary>
    /// Picks a random entry. If its type still has charges, it spends one and returns the type;
    /// otherwise it removes that entry and tries again, returning 0 once the list is empty.
    /// Example: list [Ninja, Ninja] with count 1. The first call returns Ninja and leaves the count
    /// at 0. The next call removes both entries in turn and returns 0.
    /// </summary>
    int GetASkill() 
    {
        if (skillType.Count > 0)
        {
            int index = BattleFuncion.GetRandom(0, skillType.Count - 1);
            if (skillNum[skillType[index]] > 0)
            {
               skillNum[skillType[index]] = skillNum[skillType[index]] -1;
                return skillType[index];
            }
            else 
            {
                skillType.RemoveAt(index);
                return GetASkill();
            }            
        }
        return 0;
    }

}
