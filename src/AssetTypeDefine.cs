/// <summary>
/// Callback signatures for asset loading. Both take a resource id and the caller's parameter, and
/// progress also gets a float.
/// </summary>
public delegate void AssetLoadFinish(int resid, object param);
public delegate void AssetLoadProgress(int resid, object param, float progress);
