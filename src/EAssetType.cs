/// <summary>
/// Scuess is 0, so default(EAssetCode) reads as success.
/// </summary>
public enum EAssetCode
{
    Scuess,
    Error,
}

/// <summary>
/// Txt through Icon are 0 to 9 and AssetDataEnd is 10. Kinds after it count on from Version at 11
/// to Atlas at 16, and Max is 17.
/// </summary>
public enum EAssetType
{
    Txt,            //配置文件
    Lua,
    UI,             //静态UI
    Music,          //背景音乐
    Sound,          //声效
    Effect,         //特效

    Model,          //物体模型
    Animation,      //动作
    Scene,          //场景
    Icon,           //图标
    /// <summary>
    /// Adding a kind above this line moves AssetDataEnd and every later value up by one, for
    /// example Version from 11 to 12.
    /// </summary>
    AssetDataEnd,   //用来标识结束，如果增加资源，请在此前增加
    Version,        //版本信息
    Texture,        //贴图
    Movie,          //视频
    Font,           //字体
    Other,
	Atlas,			//图集
    Max,
};
