/// <summary>
/// Ids of the platform that the game is built for.
/// </summary>
public class CurrentPlatformSetting
{
	public static string tapjoyID = "TAPJOY_APP_ID";
}
