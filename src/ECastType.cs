/// <summary>
/// Lists five cast kinds, numbered 0 to 4 in declaration order.
/// </summary>
public enum ECastType
{
    /// <summary>
    /// Value 0, so default(ECastType) and unset fields read as this.
    /// </summary>
    ECast_Normal,
    ECast_Active,
    ECast_Passive,
    ECast_People,
    ECast_Spider,
};
