/// <summary>
/// 工会战可操作的机关类型，1 到 3 对应机关位置的 1 到 3 号
/// </summary>
public enum MachineType
{
    Battery = 1,            //炮台
    Bell = 2,               //钟
    Drum = 3,               //鼓
    IndependentGate = 4,    //独立门
}
