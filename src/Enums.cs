/// <summary>
/// Groups two nested enums, game states and difficulty levels, numbered from zero.
/// </summary>
public class Enums
{

	public enum GAME_STATE
	{
		MENU,
		WAITING_FOR_STARTING,
		STARTED,
		GAME_OVER
	}

	public enum Dificulty
	{
		EASY,
		NORMAL,
		HARD
	}

}
