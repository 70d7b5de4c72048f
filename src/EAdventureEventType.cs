/// <summary>
/// Adventure event kinds. None is zero and the default, followed by reward, revive and talk.
/// </summary>
public enum EAdventureEventType
{
    EAdventureEvent_None,
    EAdventureEvent_Reward,
    EAdventureEvent_Revive,
    EAdventureEvent_Talk,
};
