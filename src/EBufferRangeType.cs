/// <summary>
/// Area shapes for a buffer's effect: single, round, sector or rectangle.
/// </summary>
public enum EBufferRangeType
{
    EBRT_Single,
    EBRT_Round,
    EBRT_Sector,
    EBRT_Rect
};
