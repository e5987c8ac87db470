// Stand-in for the Tizen NUI value types, layouts and styles: they only hold what is set on them.
namespace Tizen.NUI;

public record Size2D(int Width, int Height);

public record Position2D(int X, int Y);

public record Color(float R, float G, float B, float A)
{
    public static readonly Color Black = new Color(0, 0, 0, 1);
    public static readonly Color White = new Color(1, 1, 1, 1);
    public static readonly Color Blue = new Color(0, 0, 1, 1);
}

public record Vector4(float X, float Y, float Z, float W);

public record Extents(int Start, int End, int Top, int Bottom);

public class Selector<T>
{
    public T Normal { get; set; }

    public T Pressed { get; set; }

    public T Disabled { get; set; }
}

/// <summary>
/// Only the members used here are declared, whereas Tizen NUI also has End here, and Top and Bottom
/// for VerticalAlignment.
/// </summary>
public enum HorizontalAlignment
{
    Begin,
    Center
}

public enum VerticalAlignment
{
    Center
}

public static class LayoutParamPolicies
{
    public const int MatchParent = -1;
    public const int WrapContent = -2;
}

public class LayoutItem
{
}

public class FlexLayout : LayoutItem
{
    public enum FlexDirection
    {
        Column
    }

    public enum FlexJustification
    {
        SpaceBetween
    }

    public FlexDirection Direction { get; set; }

    public FlexJustification Justification { get; set; }
}

public class LinearLayout : LayoutItem
{
    public enum Orientation
    {
        Vertical
    }

    public Orientation LinearOrientation { get; set; }
}
