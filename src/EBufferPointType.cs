/// <summary>
/// Attachment points on a unit's body. EBPT_null is zero and the default.
/// </summary>
public enum EBufferPointType
{
    EBPT_null,
    EBPT_Head,
    EBRT_LeftHand,
    EBPT_RightHand,
    EBPT_Foot,
    EBPT_Body,
    EBPT_Head_Bone,
};
