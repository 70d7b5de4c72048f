public enum EPayType
{
    /// <summary>
    /// Explicit values 0 to 3.
    /// </summary>
    EPay_Diamond = 0,       // 充钻石
    EPay_Week = 1,          // 礼包类型7天
    EPay_Month = 2,         // 礼包难度30天
    EPay_Super = 3,         // 至尊卡
}
