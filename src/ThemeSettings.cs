using System.Text.Json.Serialization;
using GrapeCity.ActiveReports.Blazor.Viewer.Internal;

namespace GrapeCity.ActiveReports.Blazor.Viewer;

/// <summary>
/// Represents the color theme settings for the viewer.
/// </summary>
public class ThemeSettings
{
    /// <summary>
    /// Gets or sets the initial color theme to be applied when the viewer is loaded.
    /// Can be set to a color theme name or a JSON object with custom color values.
    /// </summary>
    /// <value>
    /// The initial color theme.
    /// </value>
    public string? InitialTheme { get; set; }
    
    /// <summary>
    /// Gets or sets the color theme selector settings.
    /// </summary>
    /// <value>
    /// The color theme selector settings that control theme availability and UI behavior.
    /// </value>
    public ThemeSelector? ThemeSelector { get; set; }
}

/// <summary>
/// Represents the color theme selector settings.
/// </summary>
public class ThemeSelector
{
    /// <summary>
    /// Gets or sets whether theme selection is enabled.
    /// </summary>
    /// <value>
    /// <c>true</c> if theme selection is enabled; otherwise, <c>false</c>. Default value is <c>true</c>.
    /// </value>
    public bool Enabled { get; set; } = true;
    
    /// <summary>
    /// Gets or sets the array of available color themes for selection.
    /// </summary>
    /// <value>
    /// An array of <see cref="ColorTheme"/> objects representing the themes available for user selection.
    /// Can contain theme names (predefined themes) or theme objects with custom color values.
    /// </value>
    public ColorTheme[]? AvailableThemes { get; set; }
}

/// <summary>
/// Represents a color item that can be either a single color or a shades collection.
/// </summary>
public abstract class ColorThemeItem
{
    /// <summary>
    /// Implicitly converts a string value to a <see cref="ColorThemeItem"/>.
    /// </summary>
    /// <param name="color">The color value as a string.</param>
    /// <returns>A new instance of <see cref="SingleColorItem"/> with the specified color.</returns>
    public static implicit operator ColorThemeItem?(string color) => new SingleColorItem { Color = color };
}

/// <summary>
/// Represents a single color for a color theme item.
/// </summary>
public class SingleColorItem : ColorThemeItem
{
    /// <summary>
    /// Gets or sets the color value.
    /// </summary>
    /// <value>
    /// The color in any valid CSS color format (hex, rgb, rgba, hsl, hsla, named colors).
    /// </value>
    public string? Color { get; set; }
}

/// <summary>
/// Represents a collection of color shades for a color theme item.
/// </summary>
public class ShadesColorItem : ColorThemeItem
{
    /// <summary>
    /// Gets or sets the very light shade color value.
    /// </summary>
    /// <value>
    /// The very light shade color in any valid CSS color format.
    /// </value>
    public string? VeryLight { get; set; }
    
    /// <summary>
    /// Gets or sets the light shade color value.
    /// </summary>
    /// <value>
    /// The light shade color in any valid CSS color format.
    /// </value>
    public string? Light { get; set; }
    
    /// <summary>
    /// Gets or sets the lighter shade color value.
    /// </summary>
    /// <value>
    /// The lighter shade color in any valid CSS color format.
    /// </value>
    public string? Lighter { get; set; }
    
    /// <summary>
    /// Gets or sets the light-medium shade color value.
    /// </summary>
    /// <value>
    /// The light-medium shade color in any valid CSS color format.
    /// </value>
    public string? LightMedium { get; set; }
    
    /// <summary>
    /// Gets or sets the medium shade color value.
    /// </summary>
    /// <value>
    /// The medium shade color in any valid CSS color format.
    /// </value>
    public string? Medium { get; set; }
    
    /// <summary>
    /// Gets or sets the base shade color value.
    /// </summary>
    /// <value>
    /// The base/primary shade color in any valid CSS color format.
    /// </value>
    public string? Base { get; set; }
    
    /// <summary>
    /// Gets or sets the dark-medium shade color value.
    /// </summary>
    /// <value>
    /// The dark-medium shade color in any valid CSS color format.
    /// </value>
    public string? DarkMedium { get; set; }
    
    /// <summary>
    /// Gets or sets the darker shade color value.
    /// </summary>
    /// <value>
    /// The darker shade color in any valid CSS color format.
    /// </value>
    public string? Darker { get; set; }
    
    /// <summary>
    /// Gets or sets the dark shade color value.
    /// </summary>
    /// <value>
    /// The dark shade color in any valid CSS color format.
    /// </value>
    public string? Dark { get; set; }
    
    /// <summary>
    /// Gets or sets the very dark shade color value.
    /// </summary>
    /// <value>
    /// The very dark shade color in any valid CSS color format.
    /// </value>
    public string? VeryDark { get; set; }
}

/// <summary>
/// Represents a color theme configuration.
/// </summary>
[JsonConverter(typeof(ColorThemeJsonConverter))]
public class ColorTheme
{
    /// <summary>
    /// Gets or sets the unique name identifier for this color theme.
    /// </summary>
    /// <value>
    /// The theme name that uniquely identifies this color theme.
    /// </value>
    public string? Name { get; set; }
    
    /// <summary>
    /// Gets or sets the type of the color theme (light or dark).
    /// </summary>
    /// <value>
    /// The <see cref="ColorThemeType"/> indicating whether this is a light or dark theme.
    /// </value>
    public ColorThemeType Type { get; set; }
    
    /// <summary>
    /// Gets or sets the color value for the background of the main viewer content area.
    /// </summary>
    /// <value>
    /// The background color of the main viewer content area in any valid CSS color format.
    /// </value>
    public string? BackgroundMain { get; set; }
    
    /// <summary>
    /// Gets or sets the color value for the background of toolbars, sidebars, and other panels.
    /// </summary>
    /// <value>
    /// The background color of panels and toolbars in any valid CSS color format.
    /// </value>
    public string? BackgroundPanels { get; set; }
    
    /// <summary>
    /// Gets or sets the primary color theme item.
    /// </summary>
    /// <value>
    /// The primary <see cref="ColorThemeItem"/> representing the primary color and its shades.
    /// </value>
    public ColorThemeItem? Primary { get; set; }
    
    /// <summary>
    /// Gets or sets the secondary color theme item.
    /// </summary>
    /// <value>
    /// The secondary <see cref="ColorThemeItem"/> representing the secondary color and its shades.
    /// </value>
    public ColorThemeItem? Secondary { get; set; }
    
    /// <summary>
    /// Gets or sets the neutral color theme item.
    /// </summary>
    /// <value>
    /// The neutral <see cref="ColorThemeItem"/> representing the neutral color and its shades.
    /// </value>
    public ColorThemeItem? Neutral { get; set; }
    
    /// <summary>
    /// Gets or sets the error color theme item.
    /// </summary>
    /// <value>
    /// The error <see cref="ColorThemeItem"/> representing the error state color and its shades.
    /// </value>
    public ColorThemeItem? Error { get; set; }
    
    /// <summary>
    /// Gets or sets the warning color theme item.
    /// </summary>
    /// <value>
    /// The warning <see cref="ColorThemeItem"/> representing the warning state color and its shades.
    /// </value>
    public ColorThemeItem? Warning { get; set; }
    
    /// <summary>
    /// Gets or sets the font family for the viewer.
    /// </summary>
    /// <value>
    /// The font family string to be applied to the viewer interface text.
    /// </value>
    public string? FontFamily { get; set; }
    
    /// <summary>
    /// Implicitly converts a string value to a <see cref="ColorTheme"/>.
    /// </summary>
    /// <param name="name">The theme name.</param>
    /// <returns>A new instance of <see cref="ColorTheme"/> with the specified name.</returns>
    public static implicit operator ColorTheme?(string? name) => new ColorTheme { Name = name };
}

/// <summary>
/// Provides the predefined color themes of the viewer.
/// </summary>
public static class ColorThemes
{
    /// <summary>
    /// The default light color theme.
    /// </summary>
    public static readonly ColorTheme Default = new ColorTheme
    {
        Name = "default",
        Type = ColorThemeType.light,
        BackgroundMain = "#ffffff",
        BackgroundPanels = "#f9fafa",
        FontFamily = "\"Open Sans\", \"Segoe UI\", Tahoma, Geneva, Verdana, sans-serif",
        Primary = new ShadesColorItem { VeryLight = "#f0f3f5", Light = "#e3ebed", Lighter = "#cddadf", LightMedium = "#b7cbd2", Medium = "#8cadba", Base = "#206079", DarkMedium = "#1d566d", Darker = "#1a4d61", Dark = "#153f51", VeryDark = "#10303c" },
        Secondary = new ShadesColorItem { VeryLight = "#fff7e9", Light = "#fee6bc", Lighter = "#fdd68f", LightMedium = "#fcca6d", Medium = "#fbb940", Base = "#faad1e", DarkMedium = "#c88a18", Darker = "#966812", Dark = "#64450c", VeryDark = "#4b3409" },
        Neutral = new ShadesColorItem { VeryLight = "#f1f3f3", Light = "#e6eaea", Lighter = "#d6dadb", LightMedium = "#c4c8ca", Medium = "#a0a9ab", Base = "#47575c", DarkMedium = "#404e54", Darker = "#3a474b", Dark = "#2f393d", VeryDark = "#242c2e" },
        Error = new ShadesColorItem { VeryLight = "#f5f0f0", Light = "#f1e4e4", Lighter = "#e8cece", LightMedium = "#e0bdbd", Medium = "#d09090", Base = "#a72a2a", DarkMedium = "#972626", Darker = "#872222", Dark = "#6e1c1c", VeryDark = "#561515" },
        Warning = new ShadesColorItem { VeryLight = "#f6f4ee", Light = "#f3eee2", Lighter = "#eee2c9", LightMedium = "#e8d6b0", Medium = "#dbbb7b", Base = "#bd7e00", DarkMedium = "#a87000", Darker = "#996600", Dark = "#7a5200", VeryDark = "#614100" }
    };

    /// <summary>
    /// The default dark color theme.
    /// </summary>
    public static readonly ColorTheme DefaultDark = new ColorTheme
    {
        Name = "defaultDark",
        Type = ColorThemeType.dark,
        BackgroundMain = "#171d1c",
        BackgroundPanels = "#303635",
        FontFamily = "\"Open Sans\", \"Segoe UI\", Tahoma, Geneva, Verdana, sans-serif",
        Primary = new ShadesColorItem { VeryLight = "#2d4449", Light = "#2c4e58", Lighter = "#2b525e", LightMedium = "#285f71", Medium = "#266c87", Base = "#1f90bd", DarkMedium = "#369cc4", Darker = "#4ea7ca", Dark = "#6eb7d4", VeryDark = "#91c8de" },
        Secondary = new ShadesColorItem { VeryLight = "#191103", Light = "#322306", Lighter = "#4b3409", LightMedium = "#7d570f", Medium = "#af7915", Base = "#faad1e", DarkMedium = "#fcce78", Darker = "#fee6bc", Dark = "#feefd2", VeryDark = "#fff7e9" },
        Neutral = new ShadesColorItem { VeryLight = "#3a4545", Light = "#404d4f", Lighter = "#49585b", LightMedium = "#53666a", Medium = "#607a80", Base = "#75959f", DarkMedium = "#84a0a9", Darker = "#90a9b2", Dark = "#a5b9c0", VeryDark = "#bacacf" },
        Error = new ShadesColorItem { VeryLight = "#4b3635", Light = "#503434", Lighter = "#5b3433", LightMedium = "#673332", Medium = "#813131", Base = "#ac2f2f", DarkMedium = "#b54545", Darker = "#be5b5b", Dark = "#c97878", VeryDark = "#d69999" },
        Warning = new ShadesColorItem { VeryLight = "#494532", Light = "#574d2e", Lighter = "#5e512b", LightMedium = "#775f28", Medium = "#8f6d24", Base = "#cd9118", DarkMedium = "#d19b2e", Darker = "#d7a747", Dark = "#dfb768", VeryDark = "#e6c98e" }
    };

    /// <summary>
    /// The dark color theme with a pure black background.
    /// </summary>
    public static readonly ColorTheme DarkOled = new ColorTheme
    {
        Name = "darkOled",
        Type = ColorThemeType.dark,
        BackgroundMain = "#000000",
        BackgroundPanels = "#000000",
        FontFamily = "\"Open Sans\", \"Segoe UI\", Tahoma, Geneva, Verdana, sans-serif",
        Primary = new ShadesColorItem { VeryLight = "#061e28", Light = "#0b3241", Lighter = "#104960", LightMedium = "#285f71", Medium = "#266c87", Base = "#1f90bd", DarkMedium = "#369cc4", Darker = "#4ea7ca", Dark = "#6eb7d4", VeryDark = "#91c8de" },
        Secondary = new ShadesColorItem { VeryLight = "#191103", Light = "#322306", Lighter = "#4b3409", LightMedium = "#7d570f", Medium = "#af7915", Base = "#faad1e", DarkMedium = "#fcce78", Darker = "#fee6bc", Dark = "#feefd2", VeryDark = "#fff7e9" },
        Neutral = new ShadesColorItem { VeryLight = "#181f21", Light = "#293438", Lighter = "#3b4a4f", LightMedium = "#4c6167", Medium = "#5d767e", Base = "#75959f", DarkMedium = "#84a0a9", Darker = "#90a9b2", Dark = "#a5b9c0", VeryDark = "#bacacf" },
        Error = new ShadesColorItem { VeryLight = "#2c0c0c", Light = "#441313", Lighter = "#581919", LightMedium = "#673332", Medium = "#813131", Base = "#ac2f2f", DarkMedium = "#b54545", Darker = "#be5b5b", Dark = "#c97878", VeryDark = "#d69999" },
        Warning = new ShadesColorItem { VeryLight = "#291d05", Light = "#493408", Lighter = "#5b400b", LightMedium = "#775f28", Medium = "#8f6d24", Base = "#cd9118", DarkMedium = "#d19b2e", Darker = "#d7a747", Dark = "#dfb768", VeryDark = "#e6c98e" }
    };

    /// <summary>
    /// The light high contrast color theme.
    /// </summary>
    public static readonly ColorTheme HighContrast = new ColorTheme
    {
        Name = "highContrast",
        Type = ColorThemeType.light,
        BackgroundMain = "#ffffff",
        BackgroundPanels = "#f9fafa",
        FontFamily = "\"Open Sans\", \"Segoe UI\", Tahoma, Geneva, Verdana, sans-serif",
        Primary = new ShadesColorItem { VeryLight = "#eee6f9", Light = "#e4d3f8", Lighter = "#d9bef8", LightMedium = "#cfabf7", Medium = "#b880f5", Base = "#8e31f2", DarkMedium = "#7a2acf", Darker = "#6422aa", Dark = "#551d91", VeryDark = "#48197b" },
        Secondary = new ShadesColorItem { VeryLight = "#f9edd7", Light = "#f9e3b9", Lighter = "#f9dba4", LightMedium = "#fad389", Medium = "#fac86b", Base = "#faad1e", DarkMedium = "#d5941a", Darker = "#ad7814", Dark = "#976812", VeryDark = "#7b550e" },
        Neutral = new ShadesColorItem { VeryLight = "#ecedee", Light = "#dfdfe1", Lighter = "#d2d2d5", LightMedium = "#c6c5c9", Medium = "#a5a2a9", Base = "#78737d", DarkMedium = "#6d6972", Darker = "#545158", Dark = "#545158", VeryDark = "#3d3b40" },
        Error = new ShadesColorItem { VeryLight = "#f5e1e1", Light = "#f1cbcb", Lighter = "#eeb4b4", LightMedium = "#ea9a9a", Medium = "#e47777", Base = "#d30d0d", DarkMedium = "#b10b0b", Darker = "#950909", Dark = "#7d0808", VeryDark = "#690707" },
        Warning = new ShadesColorItem { VeryLight = "#f7eed9", Light = "#f5e0b3", Lighter = "#f3d79b", LightMedium = "#f2cf87", Medium = "#f0c060", Base = "#eba20f", DarkMedium = "#c98b0d", Darker = "#a8730b", Dark = "#8b6009", VeryDark = "#775208" }
    };

    /// <summary>
    /// The dark high contrast color theme.
    /// </summary>
    public static readonly ColorTheme HighContrastDark = new ColorTheme
    {
        Name = "highContrastDark",
        Type = ColorThemeType.dark,
        BackgroundMain = "#000000",
        BackgroundPanels = "#000000",
        FontFamily = "\"Open Sans\", \"Segoe UI\", Tahoma, Geneva, Verdana, sans-serif",
        Primary = new ShadesColorItem { VeryLight = "#230f40", Light = "#381866", Lighter = "#4e208c", LightMedium = "#5c26a6", Medium = "#7832d9", Base = "#8d3bff", DarkMedium = "#af76ff", Darker = "#d1b1ff", Dark = "#d1b1ff", VeryDark = "#ddc4ff" },
        Secondary = new ShadesColorItem { VeryLight = "#3f2b08", Light = "#64450c", Lighter = "#7d570f", LightMedium = "#a37014", Medium = "#d5931a", Base = "#faad1e", DarkMedium = "#fcc662", Darker = "#fddea5", Dark = "#fddea5", VeryDark = "#fee6bc" },
        Neutral = new ShadesColorItem { VeryLight = "#252327", Light = "#3b383e", Lighter = "#514c55", LightMedium = "#605a65", Medium = "#7d7684", Base = "#938b9b", DarkMedium = "#b3aeb9", Darker = "#d4d1d7", Dark = "#d4d1d7", VeryDark = "#dfdce1" },
        Error = new ShadesColorItem { VeryLight = "#340c0c", Light = "#521414", Lighter = "#711b1b", LightMedium = "#862020", Medium = "#af2a2a", Base = "#ce3131", DarkMedium = "#dd6f6f", Darker = "#ebadad", Dark = "#ebadad", VeryDark = "#f0c1c1" },
        Warning = new ShadesColorItem { VeryLight = "#3e2d0a", Light = "#634710", Lighter = "#886215", LightMedium = "#a17419", Medium = "#d29721", Base = "#f7b227", DarkMedium = "#f9c968", Darker = "#fce0a9", Dark = "#fce0a9", VeryDark = "#fde8be" }
    };

    /// <summary>
    /// The light product color theme.
    /// </summary>
    public static readonly ColorTheme ActiveReports = new ColorTheme
    {
        Name = "activeReports",
        Type = ColorThemeType.light,
        BackgroundMain = "rgba(248, 237, 227, 1)",
        BackgroundPanels = "rgba(253, 247, 241, 1)",
        FontFamily = "'Open Sans', 'Segoe UI', Tahoma, Geneva, Verdana, sans-serif",
        Primary = "rgba(234, 137, 57, 1)",
        Secondary = "rgba(254, 207, 0, 1)",
        Neutral = "rgba(191, 127, 74, 1)",
        Error = "rgba(191, 42, 42, 1)",
        Warning = "rgba(236, 133, 32, 1)"
    };

    /// <summary>
    /// The dark product color theme.
    /// </summary>
    public static readonly ColorTheme ActiveReportsDark = new ColorTheme
    {
        Name = "activeReportsDark",
        Type = ColorThemeType.dark,
        BackgroundMain = "#171d1c",
        BackgroundPanels = "#303635",
        FontFamily = "\"Open Sans\", \"Segoe UI\", Tahoma, Geneva, Verdana, sans-serif",
        Primary = new ShadesColorItem { VeryLight = "#453f36", Light = "#4b4135", Lighter = "#5f4b35", LightMedium = "#7b5837", Medium = "#a06637", Base = "#ea8839", DarkMedium = "#ec934b", Darker = "#efa162", Dark = "#f1b27e", VeryDark = "#f5c59e" },
        Secondary = new ShadesColorItem { VeryLight = "#fffae6", Light = "#fff1b3", Lighter = "#ffe780", LightMedium = "#fee059", Medium = "#fed626", Base = "#fecf00", DarkMedium = "#cba600", Darker = "#987c00", Dark = "#665300", VeryDark = "#4c3e00" },
        Neutral = new ShadesColorItem { VeryLight = "#3c3e3d", Light = "#414441", Lighter = "#4c4c48", LightMedium = "#5e5b55", Medium = "#766e65", Base = "#a49284", DarkMedium = "#ad9d90", Darker = "#b5a79b", Dark = "#c4b9b0", VeryDark = "#d1c8c1" },
        Error = new ShadesColorItem { VeryLight = "#423938", Light = "#493736", Lighter = "#5b3a39", LightMedium = "#773d3c", Medium = "#973f3f", Base = "#de4545", DarkMedium = "#e15656", Darker = "#e56c6c", Dark = "#ea8686", VeryDark = "#efa3a3" },
        Warning = new ShadesColorItem { VeryLight = "#454436", Light = "#4b4735", Lighter = "#5f5435", LightMedium = "#7b6737", Medium = "#a07e37", Base = "#eaaf39", DarkMedium = "#ecb64b", Darker = "#efc062", Dark = "#f1cb7e", VeryDark = "#f5d89e" }
    };
}
