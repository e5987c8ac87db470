// Stand-in for the Tizen NUI base views: a view holds its settings and its child views.
using System.Collections.Generic;

namespace Tizen.NUI.BaseComponents;

public class View
{
    private readonly List<View> children = new List<View>();

    public LayoutItem Layout { get; set; }

    public int WidthSpecification { get; set; }

    public int HeightSpecification { get; set; }

    /// <summary>
    /// The views shown inside this one, in the order they were added.
    /// </summary>
    internal virtual IEnumerable<View> Parts => children;

    public void Add(View child)
    {
        children.Add(child);
    }
}

public class TextLabel : View
{
    public string Text { get; set; }

    public bool MultiLine { get; set; }

    public VerticalAlignment VerticalAlignment { get; set; }

    public HorizontalAlignment HorizontalAlignment { get; set; }

    public float PixelSize { get; set; }
}

public class TextLabelStyle
{
    public Color TextColor { get; set; }

    public float PixelSize { get; set; }

    public HorizontalAlignment HorizontalAlignment { get; set; }

    public VerticalAlignment VerticalAlignment { get; set; }

    public bool MultiLine { get; set; }
}
