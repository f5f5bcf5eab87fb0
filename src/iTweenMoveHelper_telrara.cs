/// <summary>
/// The kitchen scenes' move helper; it moves the same way.
/// </summary>
public class iTweenMoveHelper_telrara : iTweenMoveHelper {
}
