/// <summary>
/// 常量：配置表文件名，顺序与 ETXT_NAME 一致
/// </summary>
public static class ContantVariable
{
    /// <summary>
    /// There are twenty names. Because the order must follow ETXT_NAME, inserting or reordering a
    /// name shifts every later position, and the same change must be made in that enum.
    /// </summary>
    public static readonly string[] TXT_NAME_ARRAY = new string[]
    {
        "terrain_txtpkg",
        "anieditor_txtpkg",
        "buffconfig_txtpkg",
        "heroconfig_txtpkg",
        "modelbaseconfig_txtpkg",
        "professionconfig_txtpkg",
        "skillconfig_txtpkg",
        "bulletconfig_txtpkg",
        "scene_txtpkg",
        "itemconfig_txtpkg",
        "talentconfig_txtpkg",
        "limitconfig_txtpkg",
        "funcconfig_txtpkg",
        "plotconfig_txtpkg",
        "constconfig_txtpkg",
        "npcconfig_txtpkg",
        "sceneplotconfig_txtpkg",
        "sssconfig_txtpkg",
        "changelanguageconfig_txtpkg",
        "payconfig_txtpkg",
    };
}
