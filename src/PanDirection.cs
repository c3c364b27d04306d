/// <summary>
/// Four directions a pan can move: up, down, left, right.
/// </summary>
public enum PanDirection

{

    Up,

    Down,

    Left,

    Right

}
