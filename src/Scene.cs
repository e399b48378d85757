/// <summary>
/// Numbers each game screen, from None at 0 to LevelComplete at 9.
/// </summary>
public enum Scene
{
	None = 0,
	Title = 1,
	Parent = 2,
	Garage = 3,
	GarageNewCar = 4,
	GarageGameplay = 5,
	ModeSelection = 6,
	LevelSelection = 7,
	Gameplay = 8,
	LevelComplete = 9,
}
