/// <summary>
/// The warp level's runner, which WarpGameScript finds by type to read its position.
/// </summary>
public class Runner : BaseRunner
{
}
