/*
 * Enumerations for how a trigger effect disappears and for profession types.
 */
namespace TerrainEditor
{
	public enum EEffectDisappearType
	{
		General = 0,
		Time = 1,
		Leave = 2,
	}

	/// <summary>
	/// 职业类型
	/// </summary>
	public enum ETriggerProfessionType
    {
        EPro_None = 0,
        /// <summary>
        /// Implicit values continue from EPro_None, so EPro_Thief is 1 and so on up to EPro_Fighter
        /// at 8.
        /// </summary>
        EPro_Thief,                                     //流氓
        EPro_Gunner,                                    //枪手
        EPro_Machine,                                   //机械
        EPro_Ninja,                                     //忍者
        EPro_Muscle,                                    //蛮汉
        EPro_Actor,                                     //演员
        EPro_Pharmacist,                                //药剂师
        EPro_Fighter,                                   //斗士

        /// <summary>
        /// EPro_Max follows at 9, one past the last profession.
        /// </summary>
        EPro_Max,
    }
}
