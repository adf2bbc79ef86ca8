/// <summary>
/// Declares the shared enumerations for ball colors, boosts, game states, limits, missions, game
/// modes and aim targets; BallColor and ModeGame fix explicit integer values, and the others number
/// from zero.
/// </summary>
public enum BallColor
{
    blue = 1,
    green = 2,
    red = 3,
    violet = 4,
    yellow = 5,
    random = 6,
    chicken = 7
}

public enum BoostType
{
    FiveBallsBoost,
    ColorBallBoost,
    FireBallBoost
}

public enum GameState
{
    Playing,
    Highscore,
    GameOver,
    Pause,
    Win,
    WaitForPopup,
    WaitAfterClose,
    BlockedGame,
    Tutorial,
    PreTutorial,
    WaitForChicken,
    Ready
}

public enum LIMIT
{
    MOVES
}

public enum MissionType
{
    Stars,
    CircleEntity,
    Entity
}

public enum ModeGame
{
    Vertical = 0,
    Rounded = 1,
    Animals = 2
}

public enum Target
{
    Top,
    Chicken
}
