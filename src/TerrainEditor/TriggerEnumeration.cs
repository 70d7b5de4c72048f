/*
 * Enumerations for terrain editor triggers: activation condition, trigger kind, activation shape
 * and affected target, where the first and last sets give every member an explicit integer.
 */
namespace TerrainEditor
{
	/*
	 * 触发器常 触发条件
	 */
	public enum ETriggerActiveConditionType
	{
		Create = 0,						//出生
        KillMonster = 1,                //杀死怪物
        KillGroupMonster = 2,           //杀死某组怪物
        Trigger = 3,                    //通过其他触发器主动触发
    }
    //触发器触发类型
    public enum ETriggerType
    {
        /// <summary>
        /// With no explicit values, Aera is 0, Hit 1 and General 2, so reordering changes them.
        /// </summary>
        Aera,
        Hit,
		General, 
	}
	//触发器激活形状类型
	public enum ETriggerShapeType
    {
        Sphere,
        Cube,
	}
	public enum ETriggerAffectType
	{
		Buff = 0,
		Plot = 1,
		DropItem = 2,
		Door = 3,
		Trap = 4,
		QTE = 5,
        Effect = 6,
        Trigger = 7,
        BrushMonster = 8,
        Camera = 9,
		Event = 10, //事件触发器
		TriggerMonster = 11, //触发怪物出现
	}
}
