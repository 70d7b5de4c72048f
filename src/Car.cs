


/// <summary>
/// A monster that drops loot as it is damaged and leaves the battle when HP hits zero. Every 2% of
/// HP lost gives a small drop and every 10% gives a big drop. Drops come from two loot ids in the
/// scene's reward config, and the stage's difficulty digit sets the chance of the second id. It
/// also swaps its model below 60% and 30% HP.
/// </summary>
public class Car : Monster
{
	private int lootID1;
	private int lootID2;
	private int DifficultyType = 1;
	private int modelType;
	private float smallDropSteps;
	private float bigDropSteps;
    public Car(long _UID, int iMonstetid)
        : base(_UID, iMonstetid)
    {
        UnitType = EUnitType.Car;

		buffManager.bUse = false;

		int[] ids = Singleton<GameToLuaInterface>.Instance.GetLootConfigDataID (Singleton<BattleLogic>.Instance.sceneConfig.Reward_loot_id2);

		if(ids.Length < 2){
			UnityEngine.Debug.LogError("@@@  打手玩法掉落配置错误");
		}else{
			lootID1 = ids[0];
			lootID2 = ids[1];
		}

		modelType = 0;


		// Difficulty is the last digit of the stage id; stage 1023 gives 3.
		DifficultyType = LogicBattleScene.StageID%10;

    }

	public override void updateThink(float fCurrtime)
	{
		if (HP <= 0) {
			Singleton<BattleLogic>.Instance.RemoveBattleUnit (this);
		}
	}

	public override void OnDecHp (int value)
	{
		float dlt = MaxHP - HP;
		int percent = (int)(dlt * 100f / MaxHP);
		// Example: MaxHP 100 falling to 93 gives percent 7 and 7/2 = 3, so one small drop is made
		// and the recursive call repeats it until smallDropSteps reaches 3; 7/10 = 0 gives no big
		// drop yet.
		if (percent / 2 > smallDropSteps) {
			smallDropSteps ++;
			CreateDrop (0);
			if (percent / 2 > smallDropSteps)
				OnDecHp (0);
		}
		if(percent/10 > bigDropSteps){
			bigDropSteps ++;
			CreateDrop (1);
		}


		if (modelType == 0) {
			if (HP * 1f / MaxHP < 0.6f) {
				modelType = 1;
				Shapeshift (6010130, 0, 0);
			}
		} else if (modelType == 1) {
			if (HP * 1f / MaxHP < 0.3f) {
				modelType = 2;
				IsShapeShift = false;
				Shapeshift (6010131, 0, 0);
			}
		}
	}

	void CreateDrop(int type){
		int num = 0;
		if(type == 0){
			num = BattleFuncion.GetRandom(0,2);
		}else{
			num = BattleFuncion.GetRandom(1,3);
		}
		for(int i=0;i<num;i++){
			int id = lootID1;

			// A roll at or above the difficulty's threshold picks lootID2; difficulty 1 needs 80
			// or more, digits without their own branch use 50.
			int pct = BattleFuncion.GetRandomPCT();
			if(DifficultyType == 1){
				if(pct >= 80){
					id = lootID2;
				}
			}else if(DifficultyType == 2){
				if(pct >= 40){
					id = lootID2;
				}
			}else if(DifficultyType == 3){
				if(pct >= 70){
					id = lootID2;
				}
			}else if(DifficultyType == 4){
				if(pct >= 40){
					id = lootID2;
				}
			}else{
				if(pct >= 50){
					id = lootID2;
				}
			}



			Singleton<GoldDropManager>.Instance.CreateDropItemExp (id, VBodyPoint.position);
		}
	}
}
