/// <summary>
/// Pairs an event name with one untyped parameter object.
/// </summary>
public class NotiData
{
	public string evName;

	public object evParam;

	public NotiData(string name, object param)
	{
		this.evName = name;
		this.evParam = param;
	}
}
