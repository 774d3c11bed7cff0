/// <summary>
/// The tank levels use the same static hub as the warp level.
/// </summary>
public class TankGameManager : WarpGameManager {
}
