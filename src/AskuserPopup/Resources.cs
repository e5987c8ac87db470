/*
 * Collects shared colors, sizes and styles for consent buttons and privacy labels: an allow style
 * on a light green background, a deny style on indian red, and a wrapping blue label style. Static
 * fields are initialized in declaration order, so each color must be declared above the styles
 * that use it. Otherwise a style would read a null color.
 */
using Tizen.NUI;
using Tizen.NUI.BaseComponents;
using Tizen.NUI.Components;

namespace AskuserPopup;

internal static class Resources
{
    // Colors
    public static readonly Color IndianRed = new Color(0.8039f, 0.3608f, 0.3608f, 1.0f);
    public static readonly Color LightGreen = new Color(0.5647f, 0.9333f, 0.5647f, 1.0f);
    public static readonly Color Black = Color.Black;
    public static readonly Color White = Color.White;
    public static readonly Color Blue = Color.Blue;
    
    // Sizes and Styles
    public const int ButtonWidth = 200;
    public const int ButtonHeight = 60;
    public const int Spacing = 10;
    /// <summary>
    /// Padding sets the left and right padding of both button styles, while top and bottom use 15
    /// directly.
    /// </summary>
    public const int Padding = 20;

    // Button Styles
    public static readonly ButtonStyle AllowButtonStyle = new ButtonStyle()
    {
        BackgroundColor = new Selector<Color>()
        {
            Normal = LightGreen,
            Pressed = new Color(0.4647f, 0.8333f, 0.4647f, 1.0f),
            Disabled = new Color(0.9f, 0.9f, 0.9f, 1.0f)
        },
        Text = new TextLabelStyle()
        {
            TextColor = Black,
            PixelSize = 16,
            HorizontalAlignment = Tizen.NUI.HorizontalAlignment.Center,
            VerticalAlignment = Tizen.NUI.VerticalAlignment.Center
        },
        CornerRadius = new Vector4(8, 8, 8, 8),
        Padding = new Extents(Padding, Padding, 15, 15)
    };

    /// <summary>
    /// Mirrors AllowButtonStyle with a red background and white text. Each pressed color takes 0.1
    /// off every channel of its normal color, for example 0.8039 to 0.7039 here and 0.5647 to
    /// 0.4647 in the allow style.
    /// </summary>
    public static readonly ButtonStyle DenyButtonStyle = new ButtonStyle()
    {
        BackgroundColor = new Selector<Color>()
        {
            Normal = IndianRed,
            Pressed = new Color(0.7039f, 0.2608f, 0.2608f, 1.0f),
            Disabled = new Color(0.9f, 0.9f, 0.9f, 1.0f)
        },
        Text = new TextLabelStyle()
        {
            TextColor = White,
            PixelSize = 16,
            HorizontalAlignment = Tizen.NUI.HorizontalAlignment.Center,
            VerticalAlignment = Tizen.NUI.VerticalAlignment.Center
        },
        CornerRadius = new Vector4(8, 8, 8, 8),
        Padding = new Extents(Padding, Padding, 15, 15)
    };

    /// <summary>
    /// Draws blue 15-pixel text aligned to the start, wrapping onto as many lines as needed.
    /// </summary>
    public static readonly TextLabelStyle PrivilegeLabelStyle = new TextLabelStyle()
    {
        TextColor = Blue,
        PixelSize = 15,
        HorizontalAlignment = Tizen.NUI.HorizontalAlignment.Begin,
        VerticalAlignment = Tizen.NUI.VerticalAlignment.Center,
        MultiLine = true
    };
}
