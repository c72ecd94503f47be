/// <summary>
/// What a block lays at one place in a lane.
/// </summary>
public enum ItemType
{
    None,
    Train,
    SlantTrain,
    Barigade
}
