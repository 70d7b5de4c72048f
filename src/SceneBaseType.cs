/// <summary>
/// 场景子类型
/// </summary>
public enum SceneBaseType
{
    Opensevice = 1,  //开服场景
}
