/// <summary>
/// The tank level's runner, which TankGameScript finds by type to read its position.
/// </summary>
public class TankRunner : BaseRunner
{
}
