/// <summary>
/// Names the car animations: jump is 0 and shake is 1.
/// </summary>
public enum CarAnimation
{
	CAR_JUMP = 0,
	CAR_SHAKE = 1,
}
