/// <summary>
/// 战斗中的 QTE 阶段，非 ENDQTE 时屏蔽操作
/// </summary>
public enum QTEModel
{
    QTEUP,      //向上
    QTEDOWN,    //向下
    QTEDOOR,    //开门
    ENDQTE,     //结束
}
