/*
 * Adjust SDK environment choice, with Sandbox as 0 and Production as 1.
 */
namespace com.adjust.sdk
{
	public enum AdjustEnvironment
	{
		Sandbox,
		Production
	}
}
