using System;
using UnityEngine;

/// <summary>
///  全局变量
/// </summary>
public static class GlobalVariable
{
    /// <summary>
    /// 两个英雄武器索引
    /// </summary>
    public static int UNIT_WEAPON_INDEX = 0;
    /// <summary>
    /// 空闲资源保持时间
    /// </summary>
    public static float g_fAssetKeepTime = 30;

    /// <summary>
    /// 是否读取原文件 否则读取bundle
    /// </summary>
    public static bool isResourcePath = true;

    //震动开关
    public static bool BShake = true;
    /// <summary>
    /// PlayerPrefs key that InitSetting reads with GetString for BShake. Fields here are static but
    /// neither const nor readonly, so reassigning this before InitSetting runs changes which key is
    /// read.
    /// </summary>
    public static string key_shake = "shake";

    //怪物震动开关
    public static bool BBloom = true;
    /// <summary>
    /// Read the same way for BBloom. Only when the key holds a value does InitSetting also pass the
    /// result to the game camera.
    /// </summary>
    public static string key_bloom = "bloom";

    /// <summary>
    /// 十六进制加密的秘钥 十进制对应16843009
    /// </summary>
    public static int enCrype = 16843009;

    #region 字符串变量

    /// <summary>
    /// GetAssetType reads the text after the last underscore, so this resolves to
    /// EAssetType.Effect. Adding an underscore inside "effectpkg" would change the type and folder.
    /// </summary>
    public static string HudTextName = "eff_ui_HudText_effectpkg";

    /// <summary>
    /// Any code can assign these tuning values at runtime, and every later reader sees the new
    /// value.
    /// </summary>
    public static float ANIM_CROSS_TIME = 0.1f;
    public static int TIMER_GROUP_LOOPPARTICLE = 501;

    /// <summary>
    /// 触发器的基资源名称
    /// </summary>
    public static string TRIGGER_BASE = "eff_terrain_trigger_effectpkg";
    /// <summary>
    /// 基特效资源
    /// </summary>
    public static string UNIT_COMMON_BASE = "modelbase_modelpkg";

    /// <summary>
    /// 特效挂点基点资源
    /// </summary>
    public static string UNIT_POINT = "point_modelpkg";
    /// <summary>
    /// 文字挂点
    /// </summary>
    public static string UNIT_HEAD_TEXT = "Text";
    /// <summary>
    /// 血条挂点
    /// </summary>
    public static string UNIT_HEAD_BLOODBAR = "BloodBar";
    /// <summary>
    /// 称号挂点
    /// </summary>
    public static string UNIT_HEAD_TITLE = "Title";
    /// <summary>
    /// 名字挂点
    /// </summary>
    public static string UNIT_HEAD_NAME = "Name";
    /// <summary>
    /// 名字底图挂点
    /// </summary>
    public static string UNIT_HEAD_NAME_BG = "BG";
    /// <summary>
    /// 追踪挂点
    /// </summary>
    public static string UNIT_HEAD_GUIDICON = "GuidIcon";

    /// <summary>
    /// 头顶贴图
    /// </summary>
    public static string UNIT_HEAD_TAG = "Tag";

    /// <summary>
    /// 默认挂点
    /// </summary>
    public static string UNIT_DEFAULT_POINT = string.Empty;
    /// <summary>
    /// 头上挂点
    /// </summary>
    public static string UNIT_HEAD_POINT = "Head";
    /// <summary>
    /// 身体挂载点 
    /// </summary>
    public static string UNIT_BODY_POINT = "Spine1";

    /// <summary>
    /// 左手武器挂载点
    /// </summary>
    public static string UNIT_L_WEAPON_POINT = "W_Lhand";
    /// <summary>
    /// 右手武器挂载点
    /// </summary>
    public static string UNIT_R_WEAPON_POINT = "W_Rhand";

    /// <summary>
    /// 左手挂载点
    /// </summary>
    public static string UNIT_L_Hand_POINT = "L Hand";
    /// <summary>
    /// 右手手挂载点
    /// </summary>
    public static string UNIT_R_Hand_POINT = "R Hand";

    /// <summary>
    /// 左脚挂载点
    /// </summary>
    public static string UNIT_L_Foot_POINT = "L Foot";
    /// <summary>
    /// 右脚挂载点
    /// </summary>
    public static string UNIT_R_Foot_POINT = "R Foot";

    /// <summary>
    /// 武器挂点
    /// </summary>
    public static string V_WEAPON_POINT = "tag01";
    /// <summary>
    /// 头挂点
    /// </summary>
    public static string V_UNIT_HEAD_POINT = "point_tou";
    /// <summary>
    /// 脚挂点
    /// </summary>
    public static string V_UNIT_FOOT_POINT = "point_jiao";
    /// <summary>
    /// 身体挂载点 子弹不翻转
    /// </summary>
    public static string V_UNIT_BODY_POINT = "point_xiong";

    /// <summary>
    /// 攻击力或者防御力放大比比例当前服务端传回来的的值＊100 但当值是500 表示 500/10000等于百分之5
    /// </summary>
    public static float PCT_CHANGE_100 = 0.01f;
    /// <summary>
    /// 类似暴击PVP等当前服务端传回来的的值＊ 1 但当值是500 表示 500/10000等于百分之5
    /// </summary>
    public static float PCT_CHANGE_1 = 0.0001f;

    /// <summary>
    /// 时间换算毫米
    /// </summary>
    public static float TIME_CHANGE = 0.1f;
    /// <summary>
    /// 距离换算米
    /// </summary>
    public static float METRE_CHANGE = 0.1f;

    #endregion

    #region 字符串变量

    /// <summary>
    /// 移动点击
    /// </summary>
    public static string MapClik_Effect_Res1 = "st_007_mapclick1_effectpkg";

    /// <summary>
    /// Also ends in "_effectpkg". GetAssetType lowercases the suffix, so its case would not matter.
    /// </summary>
    public static string MapClik_Effect_Res2 = "st_007_mapclick2_effectpkg";

    /// <summary>
    /// 发现敌人
    /// </summary>
    public static string Enemy_Find_Enemy_Effect_res = "st_010_tanhao_effectpkg";


    /// <summary>
    /// 激活球buff id
    /// </summary>
    public static int JIHUO_Buff_ID = 200105;

    /// <summary>
    /// 队长脚下特效
    /// </summary>
    public static string Lader_Foot_effect = "st_008_duizhang_effectpkg";

    /// <summary>
    /// 友军脚下特效
    /// </summary>
    public static string firend_Foot_effect = "st_008_duiyou_effectpkg";

    /// <summary>
    /// 战斗导向特效
    /// </summary>
    public static string Battle_guid_effect = "st_011_daoxiang_effectpkg";

    /// <summary>
    ///  资源AssetBundle信息包名称与路径
    /// </summary>
    public static string Resource_AssetBundle_Info_Name = "Version/ResourceData.bytes";

    /// <summary>
    ///  依赖包名称与路径
    /// </summary>
    public static string Resource_AssetBundle_Depends_Name = "ResBundle/Depends.assetBundle";

    /// <summary>
    /// 中毒状态结束事件
    /// </summary>
    public static string Event_skill_unit_buffend_Poisoning = "EBuffType_PoisoningEndBigEffect";

    /// <summary>
    /// 冰冻状态结束事件
    /// </summary>
    public static string Event_skill_unit_buffend_Frozen = "Event_skill_unit_buffend_Frozen";

    /// <summary>
    /// 增加燃烧状态的效果
    /// </summary>
    public static string Event_skill_unit_BuffType_Burning_add = "Event_skill_unit_BuffType_Burning_add";

    /// <summary>
    /// 角色死亡
    /// </summary>
    public static string Event_unit_die = "UnitDie";

    /// <summary>
    /// 添加buff
    /// </summary>
    public static string Event_skill_buff_add = "buff_add";

    /// <summary>
    /// 暴击
    /// </summary>
    public static string Event_skill_Crit = "damage_crit";

    /// <summary>
    /// 闪避
    /// </summary>
    public static string Event_skill_miss = "missevent";

    /// <summary>
    /// 对话结束事件
    /// </summary>
    public static string Event_Talk_end = "talk_End";

    /// <summary>
    /// 电影台词结束
    /// </summary>
    public static string Event_StartPlotMovie_end = "Movie_End";

    /// <summary>
    /// 返回大地图触发事件
    /// </summary>
    public static string Event_Show_stage = "worldmapshow";

    /// <summary>
    /// 触发提示
    /// </summary>
    public static int Event_LoadingUITip = 10001;

    /// <summary>
    /// 进度条
    /// </summary>
    public static int Event_LoadingProgressbar = 10002;

    /// <summary>
    /// 战斗结束
    /// </summary>
    public static int Event_BattleEnd = 10003;

    /// <summary>
    /// 服务器断开连接
    /// </summary>
    public static int Event_HttpError = 10004;

    /// <summary>
    /// 服务器断开连接
    /// </summary>
    public static int Event_SocketError = 10005;

    /// <summary>
    /// socket 连接成功
    /// </summary>
    public static int Event_ConnetOk = 10100;

    /// <summary>
    /// 关闭等待界面
    /// </summary>
    public static int Event_CloseWaitLoading = 10200;

    /// <summary>
    /// 战斗结束胜利
    /// </summary>
    public static int Event_battle_seccess = 10500;

    /// <summary>
    /// 战斗结束失败
    /// </summary>
    public static int Event_battle_fail = 10501;

    /// <summary>
    /// 团队副本
    /// </summary>
    public static int Event_battle_ProfessionDrop = 10502;

    /// <summary>
    /// 团队副本副本传送点进度减少性
    /// </summary>
    public static int Event_battle_ProfessionDropDec = 10503;

    /// <summary>
    /// 战斗显示倒计时
    /// </summary>
    public static int Event_Battle_Round = 11101;

    /// <summary>
    /// 战斗显示倒计时
    /// </summary>
    public static int Event_Battle_Round_Time = 11102;

    /// <summary>
    /// 战斗显示倒计时
    /// </summary>
    public static int Event_Battle_Progress = 11103;


    /// <summary>
    /// 开启宝箱事件
    /// </summary>
    public static string Event_openBox = "openBox";

    /// <summary>
    /// 解救事件
    /// </summary>
    public static string Event_saveunit = "saveunit";

    /// <summary>
    /// 高射力失控
    /// </summary>
    public static string Event_Machine_Dizzy = "Machine_Dizzy";

    /// <summary>
    /// 倒钩战
    /// </summary>
    public static string Event_stealItem = "stealitem";

    /// <summary>
    /// 巡逻 发现怪物
    /// </summary>
    public static string Event_patrol_find_monster = "patrol_find_monster";

    /// <summary>
    /// 副本单位创建成功
    /// </summary>
    public static string Event_Instance_Unit = "InstanceUnitok";

    /// <summary>
    /// Npc单位创建成功
    /// </summary>
    public static string Event_npc_create = "npc_create";
    
    /// <summary>
    /// 碰触出发地雷事件
    /// </summary>
    public static string Event_trigger_landMine = "trigger_land";

    /// <summary>
    /// 击杀生存指挥官
    /// </summary>
    public static string Event_profession_thief_kill_enemy = "thiefkill";

    /// <summary>
    /// 副本中玩家受伤触发事件
    /// </summary>
    public static string Event_profession_ninja_damage = "ninja_damage";

    /// <summary>
    /// 对开大爆发受伤单位事件
    /// </summary>
    public static string Event_profession_ninja_damage_unit = "ninja_damage_unit";

    /// <summary>
    /// 打开宝箱
    /// </summary>
    public static string Event_profession_skill_success = "profession_skill_success";

    /// <summary>
    /// Event values need not match their field names; Event_skill_unit_buffend_Poisoning, for one,
    /// holds "EBuffType_PoisoningEndBigEffect".
    /// </summary>
    public static string  Event_trigger_active = "trigger_active";
    public static string  Event_playSkill = "playskill";


    public static string talkingdata_event_name = "Client_evnet";
    public static string talkingdata_step_name = "login_step";
    #endregion

}
