/// <summary>
/// Contract for objects that return an independent deep copy, typed as object, so callers must cast
/// it.
/// </summary>
public interface DeepClone
{
    object DeepCopy();
}
