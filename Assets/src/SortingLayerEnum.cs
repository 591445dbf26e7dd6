/// <summary>
/// Numbers seven sorting layers from 0 to 6, with Back first and TopLevel last.
/// </summary>
public enum SortingLayerEnum
{
    Back = 0,
    Default = 1,
    TopElements = 2,
    UI = 3,
    Canvas = 4,
    TopCanvas = 5,
    TopLevel = 6
}
