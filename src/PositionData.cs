/// <summary>
/// Holds a pair of integer X and Y position values.
/// </summary>
public class PositionData
{
    public int int_PosX;
    public int int_PosY;
}
