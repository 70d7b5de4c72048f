// Stand-in for the TalkingData Game Analytics account type (named only as a field type; no network).
public class TDGAAccount
{
}
